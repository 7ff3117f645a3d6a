namespace Calmebex.PosUI
{
    partial class PtypeDeliveryStatForm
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
            this.lblStart = new ZalneVio.Controls.LabelPos();
            this.dtpStart = new ZalneVio.Controls.DateTimePickerPos();
            this.lblEnd = new ZalneVio.Controls.LabelPos();
            this.dtpEnd = new ZalneVio.Controls.DateTimePickerPos();
            this.lblFilter = new ZalneVio.Controls.LabelPos();
            this.txtFilter = new ZalneVio.Controls.TextBoxPos();
            this.btnQuery = new ZalneVio.Controls.ButtonPos();
            this.dgvStat = new ZalneVio.Controls.DataGridViewPos();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSum = new ZalneVio.Controls.LabelPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStat)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(8, 40);
            this.lblStart.Name = "lblStart";
            this.lblStart.TabIndex = 0;
            this.lblStart.Text = "开始日期：";
            // 
            // dtpStart
            // 
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.CustomFormat = "yyyy-MM-dd";
            this.dtpStart.Location = new System.Drawing.Point(80, 36);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(110, 21);
            this.dtpStart.TabIndex = 1;
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(200, 40);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.TabIndex = 2;
            this.lblEnd.Text = "结束日期：";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.CustomFormat = "yyyy-MM-dd";
            this.dtpEnd.Location = new System.Drawing.Point(272, 36);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(110, 21);
            this.dtpEnd.TabIndex = 3;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(392, 40);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.TabIndex = 4;
            this.lblFilter.Text = "商品：";
            // 
            // txtFilter
            // 
            this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilter.WaterMarkText = null;
            this.txtFilter.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtFilter.Location = new System.Drawing.Point(436, 36);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(150, 21);
            this.txtFilter.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Location = new System.Drawing.Point(600, 34);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(70, 25);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.Text = "查询<F5>";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvStat
            // 
            this.dgvStat.AllowUserToAddRows = false;
            this.dgvStat.AllowUserToDeleteRows = false;
            this.dgvStat.AllowUserToResizeRows = false;
            this.dgvStat.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvStat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.usercode,
            this.fullname,
            this.standard,
            this.type,
            this.unitname,
            this.qty,
            this.total});
            this.dgvStat.IsSumColumns = false;
            this.dgvStat.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvStat.ReadOnly = true;
            this.dgvStat.RowHeadersVisible = false;
            this.dgvStat.RowTemplate.Height = 23;
            this.dgvStat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStat.MultiSelect = false;
            this.dgvStat.Location = new System.Drawing.Point(8, 64);
            this.dgvStat.Name = "dgvStat";
            this.dgvStat.Size = new System.Drawing.Size(744, 346);
            this.dgvStat.TabIndex = 7;
            // 
            // lblSum
            // 
            this.lblSum.AutoSize = true;
            this.lblSum.Location = new System.Drawing.Point(8, 424);
            this.lblSum.Name = "lblSum";
            this.lblSum.TabIndex = 8;
            this.lblSum.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Location = new System.Drawing.Point(662, 420);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // usercode
            // 
            this.usercode.DataPropertyName = "usercode";
            this.usercode.HeaderText = "商品编号";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            this.usercode.Width = 110;
            // 
            // fullname
            // 
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "商品名称";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            this.fullname.Width = 220;
            // 
            // standard
            // 
            this.standard.DataPropertyName = "standard";
            this.standard.HeaderText = "规格";
            this.standard.Name = "standard";
            this.standard.ReadOnly = true;
            this.standard.Width = 80;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "型号";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Width = 80;
            // 
            // unitname
            // 
            this.unitname.DataPropertyName = "unitname";
            this.unitname.HeaderText = "单位";
            this.unitname.Name = "unitname";
            this.unitname.ReadOnly = true;
            this.unitname.Width = 60;
            // 
            // qty
            // 
            this.qty.DataPropertyName = "qty";
            this.qty.HeaderText = "配送数量";
            this.qty.Name = "qty";
            this.qty.ReadOnly = true;
            this.qty.Width = 80;
            // 
            // total
            // 
            this.total.DataPropertyName = "total";
            this.total.HeaderText = "配送金额";
            this.total.Name = "total";
            this.total.ReadOnly = true;
            this.total.Width = 90;
            // 
            // PtypeDeliveryStatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(760, 460);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblSum);
            this.Controls.Add(this.dgvStat);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.lblStart);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PtypeDeliveryStatForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品配送统计";
            this.Load += new System.EventHandler(this.PtypeDeliveryStatForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblStart;
        private ZalneVio.Controls.DateTimePickerPos dtpStart;
        private ZalneVio.Controls.LabelPos lblEnd;
        private ZalneVio.Controls.DateTimePickerPos dtpEnd;
        private ZalneVio.Controls.LabelPos lblFilter;
        private ZalneVio.Controls.TextBoxPos txtFilter;
        private ZalneVio.Controls.ButtonPos btnQuery;
        private ZalneVio.Controls.DataGridViewPos dgvStat;
        private ZalneVio.Controls.LabelPos lblSum;
        private ZalneVio.Controls.ButtonPos btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitname;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn total;
    }
}
