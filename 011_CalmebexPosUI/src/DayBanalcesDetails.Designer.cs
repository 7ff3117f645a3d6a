namespace Calmebex.PosUI
{
    partial class DayBanalcesDetails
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
            this.lblDate = new ZalneVio.Controls.LabelPos();
            this.dtpDate = new ZalneVio.Controls.DateTimePickerPos();
            this.lblState = new ZalneVio.Controls.LabelPos();
            this.dgvCollect = new ZalneVio.Controls.DataGridViewPos();
            this.colBillType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSumTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCount = new ZalneVio.Controls.DataGridViewPos();
            this.colCountType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPrint = new ZalneVio.Controls.ButtonPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCollect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(8, 36);
            this.lblDate.Name = "lblDate";
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "日结日期：";
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "yyyy-MM-dd";
            this.dtpDate.Location = new System.Drawing.Point(80, 32);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(120, 21);
            this.dtpDate.TabIndex = 1;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(220, 36);
            this.lblState.Name = "lblState";
            this.lblState.TabIndex = 2;
            this.lblState.Text = "";
            // 
            // dgvCollect
            // 
            this.dgvCollect.AllowUserToAddRows = false;
            this.dgvCollect.AllowUserToDeleteRows = false;
            this.dgvCollect.AllowUserToResizeRows = false;
            this.dgvCollect.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCollect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCollect.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBillType,
            this.colPayStyle,
            this.colSumTotal});
            this.dgvCollect.IsSumColumns = false;
            this.dgvCollect.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvCollect.ReadOnly = true;
            this.dgvCollect.RowHeadersVisible = false;
            this.dgvCollect.RowTemplate.Height = 23;
            this.dgvCollect.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCollect.MultiSelect = false;
            this.dgvCollect.Location = new System.Drawing.Point(8, 60);
            this.dgvCollect.Name = "dgvCollect";
            this.dgvCollect.Size = new System.Drawing.Size(544, 220);
            this.dgvCollect.TabIndex = 3;
            // 
            // dgvCount
            // 
            this.dgvCount.AllowUserToAddRows = false;
            this.dgvCount.AllowUserToDeleteRows = false;
            this.dgvCount.AllowUserToResizeRows = false;
            this.dgvCount.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCount.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCountType,
            this.colCount});
            this.dgvCount.IsSumColumns = false;
            this.dgvCount.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvCount.ReadOnly = true;
            this.dgvCount.RowHeadersVisible = false;
            this.dgvCount.RowTemplate.Height = 23;
            this.dgvCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCount.MultiSelect = false;
            this.dgvCount.Location = new System.Drawing.Point(8, 286);
            this.dgvCount.Name = "dgvCount";
            this.dgvCount.Size = new System.Drawing.Size(544, 86);
            this.dgvCount.TabIndex = 4;
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Location = new System.Drawing.Point(362, 382);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 28);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Text = "打印<P>";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Location = new System.Drawing.Point(462, 382);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // colBillType
            // 
            this.colBillType.HeaderText = "销售类型";
            this.colBillType.Name = "colBillType";
            this.colBillType.ReadOnly = true;
            this.colBillType.Width = 120;
            // 
            // colPayStyle
            // 
            this.colPayStyle.HeaderText = "收款方式";
            this.colPayStyle.Name = "colPayStyle";
            this.colPayStyle.ReadOnly = true;
            this.colPayStyle.Width = 160;
            // 
            // colSumTotal
            // 
            this.colSumTotal.HeaderText = "实际收款金额";
            this.colSumTotal.Name = "colSumTotal";
            this.colSumTotal.ReadOnly = true;
            this.colSumTotal.Width = 140;
            // 
            // colCountType
            // 
            this.colCountType.HeaderText = "单据类型";
            this.colCountType.Name = "colCountType";
            this.colCountType.ReadOnly = true;
            this.colCountType.Width = 160;
            // 
            // colCount
            // 
            this.colCount.HeaderText = "单据数";
            this.colCount.Name = "colCount";
            this.colCount.ReadOnly = true;
            this.colCount.Width = 120;
            // 
            // DayBanalcesDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dgvCount);
            this.Controls.Add(this.dgvCollect);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblDate);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DayBanalcesDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "日结明细";
            this.Load += new System.EventHandler(this.DayBanalcesDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCollect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblDate;
        private ZalneVio.Controls.DateTimePickerPos dtpDate;
        private ZalneVio.Controls.LabelPos lblState;
        private ZalneVio.Controls.DataGridViewPos dgvCollect;
        private ZalneVio.Controls.DataGridViewPos dgvCount;
        private ZalneVio.Controls.ButtonPos btnPrint;
        private ZalneVio.Controls.ButtonPos btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBillType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayStyle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSumTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCountType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCount;
    }
}
