namespace Calmebex.PosUI
{
    partial class SwStock
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.txtFilter = new ZalneVio.Controls.TextBoxPos();
            this.dgvList = new ZalneVio.Controls.DataGridViewPos();
            this.colkid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colusercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(12, 46);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(65, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "查询条件：";
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(84, 42);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(388, 21);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.WaterMarkText = "编号或名称";
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AutoGenerateColumns = false;
            this.dgvList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colkid,
            this.colusercode,
            this.colfullname});
            this.dgvList.Location = new System.Drawing.Point(12, 72);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(460, 260);
            this.dgvList.TabIndex = 2;
            this.dgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
            // 
            // colkid
            // 
            this.colkid.DataPropertyName = "kid";
            this.colkid.HeaderText = "仓库ID";
            this.colkid.Name = "kid";
            this.colkid.ReadOnly = true;
            this.colkid.Visible = false;
            // 
            // colusercode
            // 
            this.colusercode.DataPropertyName = "usercode";
            this.colusercode.HeaderText = "仓库编号";
            this.colusercode.Name = "usercode";
            this.colusercode.ReadOnly = true;
            // 
            // colfullname
            // 
            this.colfullname.DataPropertyName = "fullname";
            this.colfullname.HeaderText = "仓库名称";
            this.colfullname.Name = "fullname";
            this.colfullname.ReadOnly = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(276, 342);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 32);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定<Enter>";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(380, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 32);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SwStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 386);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SwStock";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "切换仓库";
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos txtFilter;
        private ZalneVio.Controls.DataGridViewPos dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colkid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colusercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colfullname;
        private ZalneVio.Controls.ButtonPos btnOK;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
