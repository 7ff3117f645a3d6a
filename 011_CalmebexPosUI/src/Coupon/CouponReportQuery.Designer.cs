namespace Calmebex.PosUI
{
    partial class CouponReportQuery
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
            this.dtpBegin = new ZalneVio.Controls.DateTimePickerPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.dtpEnd = new ZalneVio.Controls.DateTimePickerPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.txtCouponCode = new ZalneVio.Controls.TextBoxPos();
            this.btnQuery = new ZalneVio.Controls.ButtonPos();
            this.dgvReport = new ZalneVio.Controls.DataGridViewPos();
            this.lblCount = new ZalneVio.Controls.LabelPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(12, 46);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(41, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "日期：";
            // 
            // dtpBegin
            // 
            this.dtpBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBegin.Location = new System.Drawing.Point(56, 42);
            this.dtpBegin.Name = "dtpBegin";
            this.dtpBegin.Size = new System.Drawing.Size(110, 21);
            this.dtpBegin.TabIndex = 1;
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(170, 46);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(17, 12);
            this.labelPos2.TabIndex = 2;
            this.labelPos2.Text = "至";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEnd.Location = new System.Drawing.Point(190, 42);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(110, 21);
            this.dtpEnd.TabIndex = 3;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new System.Drawing.Point(310, 46);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(53, 12);
            this.labelPos3.TabIndex = 4;
            this.labelPos3.Text = "券编码：";
            // 
            // txtCouponCode
            // 
            this.txtCouponCode.Location = new System.Drawing.Point(366, 42);
            this.txtCouponCode.Name = "txtCouponCode";
            this.txtCouponCode.Size = new System.Drawing.Size(150, 21);
            this.txtCouponCode.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(524, 38);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(84, 28);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.Text = "查询<Enter>";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.AllowUserToDeleteRows = false;
            this.dgvReport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReport.Location = new System.Drawing.Point(12, 74);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            this.dgvReport.RowHeadersVisible = false;
            this.dgvReport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReport.Size = new System.Drawing.Size(596, 300);
            this.dgvReport.TabIndex = 7;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 392);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 8;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(524, 382);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 32);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CouponReportQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 424);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.dtpBegin);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.txtCouponCode);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.dgvReport);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CouponReportQuery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "优惠券查询";
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.DateTimePickerPos dtpBegin;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.DateTimePickerPos dtpEnd;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.TextBoxPos txtCouponCode;
        private ZalneVio.Controls.ButtonPos btnQuery;
        private ZalneVio.Controls.DataGridViewPos dgvReport;
        private ZalneVio.Controls.LabelPos lblCount;
        private ZalneVio.Controls.ButtonPos btnClose;
    }
}
