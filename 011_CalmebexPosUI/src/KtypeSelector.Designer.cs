namespace Calmebex.PosUI
{
    partial class KtypeSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFilter = new ZalneVio.Controls.LabelPos();
            this.txtFilter = new ZalneVio.Controls.TextBoxPos();
            this.dataGridViewPos1 = new ZalneVio.Controls.DataGridViewPos();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.kid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ktypeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(8, 36);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.TabIndex = 0;
            this.lblFilter.Text = "查询条件：";
            // 
            // txtFilter
            // 
            this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilter.WaterMarkText = "输入编号、名称或拼音后回车查询";
            this.txtFilter.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtFilter.Location = new System.Drawing.Point(80, 32);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(300, 21);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // dataGridViewPos1
            // 
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            this.dataGridViewPos1.AllowUserToResizeRows = false;
            this.dataGridViewPos1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.kid,
            this.ktypeid,
            this.usercode,
            this.fullname});
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.RowHeadersVisible = false;
            this.dataGridViewPos1.RowTemplate.Height = 23;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.MultiSelect = false;
            this.dataGridViewPos1.Location = new System.Drawing.Point(8, 60);
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.Size = new System.Drawing.Size(444, 294);
            this.dataGridViewPos1.TabIndex = 2;
            this.dataGridViewPos1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPos1_CellDoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(260, 362);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定<Enter>";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(362, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // colSelected
            // 
            this.colSelected.HeaderText = "选择";
            this.colSelected.Name = "colSelected";
            this.colSelected.Width = 50;
            // 
            // kid
            // 
            this.kid.DataPropertyName = "kid";
            this.kid.HeaderText = "仓库ID";
            this.kid.Name = "kid";
            this.kid.ReadOnly = true;
            this.kid.Visible = false;
            // 
            // ktypeid
            // 
            this.ktypeid.DataPropertyName = "ktypeid";
            this.ktypeid.HeaderText = "仓库编码ID";
            this.ktypeid.Name = "ktypeid";
            this.ktypeid.ReadOnly = true;
            this.ktypeid.Visible = false;
            // 
            // usercode
            // 
            this.usercode.DataPropertyName = "usercode";
            this.usercode.HeaderText = "仓库编号";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            this.usercode.Width = 120;
            // 
            // fullname
            // 
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "仓库名称";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            this.fullname.Width = 250;
            // 
            // KtypeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dataGridViewPos1);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblFilter);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KtypeSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "仓库选择";
            this.Load += new System.EventHandler(this.KtypeSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblFilter;
        private ZalneVio.Controls.TextBoxPos txtFilter;
        private ZalneVio.Controls.DataGridViewPos dataGridViewPos1;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn kid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ktypeid;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
    }
}
