namespace Calmebex.PosUI
{
    partial class StockQueryFrm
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
            this.chkAllStore = new ZalneVio.Controls.CheckBoxPos();
            this.lblShort = new ZalneVio.Controls.LabelPos();
            this.dgvStock = new ZalneVio.Controls.DataGridViewPos();
            this.pusercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnTransfer = new ZalneVio.Controls.ButtonPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStock)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(8, 36);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.TabIndex = 0;
            this.lblFilter.Text = "商品：";
            // 
            // txtFilter
            // 
            this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilter.WaterMarkText = "商品编号、条码或名称，回车查询";
            this.txtFilter.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtFilter.Location = new System.Drawing.Point(60, 32);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(220, 21);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // chkAllStore
            // 
            this.chkAllStore.AutoSize = true;
            this.chkAllStore.Location = new System.Drawing.Point(300, 34);
            this.chkAllStore.Name = "chkAllStore";
            this.chkAllStore.TabIndex = 2;
            this.chkAllStore.Text = "查询全部门店";
            // 
            // lblShort
            // 
            this.lblShort.AutoSize = true;
            this.lblShort.Location = new System.Drawing.Point(420, 36);
            this.lblShort.Name = "lblShort";
            this.lblShort.TabIndex = 3;
            this.lblShort.Text = "";
            // 
            // dgvStock
            // 
            this.dgvStock.AllowUserToAddRows = false;
            this.dgvStock.AllowUserToDeleteRows = false;
            this.dgvStock.AllowUserToResizeRows = false;
            this.dgvStock.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvStock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pusercode,
            this.pfullname,
            this.standard,
            this.unitname,
            this.kfullname,
            this.qty,
            this.kid,
            this.pid});
            this.dgvStock.IsSumColumns = false;
            this.dgvStock.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvStock.ReadOnly = true;
            this.dgvStock.RowHeadersVisible = false;
            this.dgvStock.RowTemplate.Height = 23;
            this.dgvStock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStock.MultiSelect = false;
            this.dgvStock.Location = new System.Drawing.Point(8, 60);
            this.dgvStock.Name = "dgvStock";
            this.dgvStock.Size = new System.Drawing.Size(684, 324);
            this.dgvStock.TabIndex = 4;
            // 
            // btnTransfer
            // 
            this.btnTransfer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransfer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Location = new System.Drawing.Point(490, 396);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(100, 28);
            this.btnTransfer.TabIndex = 5;
            this.btnTransfer.Text = "调货申请<F8>";
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Location = new System.Drawing.Point(602, 396);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pusercode
            // 
            this.pusercode.DataPropertyName = "pusercode";
            this.pusercode.HeaderText = "商品编号";
            this.pusercode.Name = "pusercode";
            this.pusercode.ReadOnly = true;
            this.pusercode.Width = 100;
            // 
            // pfullname
            // 
            this.pfullname.DataPropertyName = "pfullname";
            this.pfullname.HeaderText = "商品名称";
            this.pfullname.Name = "pfullname";
            this.pfullname.ReadOnly = true;
            this.pfullname.Width = 180;
            // 
            // standard
            // 
            this.standard.DataPropertyName = "standard";
            this.standard.HeaderText = "规格";
            this.standard.Name = "standard";
            this.standard.ReadOnly = true;
            this.standard.Width = 70;
            // 
            // unitname
            // 
            this.unitname.DataPropertyName = "unitname";
            this.unitname.HeaderText = "单位";
            this.unitname.Name = "unitname";
            this.unitname.ReadOnly = true;
            this.unitname.Width = 50;
            // 
            // kfullname
            // 
            this.kfullname.DataPropertyName = "kfullname";
            this.kfullname.HeaderText = "仓库";
            this.kfullname.Name = "kfullname";
            this.kfullname.ReadOnly = true;
            this.kfullname.Width = 130;
            // 
            // qty
            // 
            this.qty.DataPropertyName = "qty";
            this.qty.HeaderText = "库存数量";
            this.qty.Name = "qty";
            this.qty.ReadOnly = true;
            this.qty.Width = 90;
            // 
            // kid
            // 
            this.kid.DataPropertyName = "kid";
            this.kid.HeaderText = "仓库ID";
            this.kid.Name = "kid";
            this.kid.ReadOnly = true;
            this.kid.Visible = false;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "商品ID";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // StockQueryFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 440);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.dgvStock);
            this.Controls.Add(this.lblShort);
            this.Controls.Add(this.chkAllStore);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblFilter);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StockQueryFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "库存查询";
            this.Load += new System.EventHandler(this.StockQueryFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblFilter;
        private ZalneVio.Controls.TextBoxPos txtFilter;
        private ZalneVio.Controls.CheckBoxPos chkAllStore;
        private ZalneVio.Controls.LabelPos lblShort;
        private ZalneVio.Controls.DataGridViewPos dgvStock;
        private ZalneVio.Controls.ButtonPos btnTransfer;
        private ZalneVio.Controls.ButtonPos btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn pusercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn pfullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitname;
        private System.Windows.Forms.DataGridViewTextBoxColumn kfullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn kid;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
    }
}
