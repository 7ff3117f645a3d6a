namespace Calmebex.PosUI
{
    partial class VipCentToMoneyReport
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
            this.lblCard = new ZalneVio.Controls.LabelPos();
            this.txtVipCardCode = new ZalneVio.Controls.TextBoxPos();
            this.btnQuery = new ZalneVio.Controls.ButtonPos();
            this.dgvBills = new ZalneVio.Controls.DataGridViewPos();
            this.billcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vipcardcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.efullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.changecent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.changemoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBills)).BeginInit();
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
            // lblCard
            // 
            this.lblCard.AutoSize = true;
            this.lblCard.Location = new System.Drawing.Point(392, 40);
            this.lblCard.Name = "lblCard";
            this.lblCard.TabIndex = 4;
            this.lblCard.Text = "会员卡号：";
            // 
            // txtVipCardCode
            // 
            this.txtVipCardCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVipCardCode.WaterMarkText = null;
            this.txtVipCardCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtVipCardCode.Location = new System.Drawing.Point(464, 36);
            this.txtVipCardCode.Name = "txtVipCardCode";
            this.txtVipCardCode.Size = new System.Drawing.Size(130, 21);
            this.txtVipCardCode.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Location = new System.Drawing.Point(604, 34);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(70, 25);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.Text = "查询<F5>";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvBills
            // 
            this.dgvBills.AllowUserToAddRows = false;
            this.dgvBills.AllowUserToDeleteRows = false;
            this.dgvBills.AllowUserToResizeRows = false;
            this.dgvBills.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBills.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBills.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.billcode,
            this.billdate,
            this.vipcardcode,
            this.bname,
            this.efullname,
            this.changecent,
            this.changemoney,
            this.comment});
            this.dgvBills.IsSumColumns = false;
            this.dgvBills.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvBills.ReadOnly = true;
            this.dgvBills.RowHeadersVisible = false;
            this.dgvBills.RowTemplate.Height = 23;
            this.dgvBills.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBills.MultiSelect = false;
            this.dgvBills.Location = new System.Drawing.Point(8, 64);
            this.dgvBills.Name = "dgvBills";
            this.dgvBills.Size = new System.Drawing.Size(744, 346);
            this.dgvBills.TabIndex = 7;
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Location = new System.Drawing.Point(662, 420);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // billcode
            // 
            this.billcode.DataPropertyName = "billcode";
            this.billcode.HeaderText = "单据编号";
            this.billcode.Name = "billcode";
            this.billcode.ReadOnly = true;
            this.billcode.Width = 160;
            // 
            // billdate
            // 
            this.billdate.DataPropertyName = "billdate";
            this.billdate.HeaderText = "单据日期";
            this.billdate.Name = "billdate";
            this.billdate.ReadOnly = true;
            this.billdate.Width = 90;
            // 
            // vipcardcode
            // 
            this.vipcardcode.DataPropertyName = "vipcardcode";
            this.vipcardcode.HeaderText = "会员卡号";
            this.vipcardcode.Name = "vipcardcode";
            this.vipcardcode.ReadOnly = true;
            this.vipcardcode.Width = 100;
            // 
            // bname
            // 
            this.bname.DataPropertyName = "bname";
            this.bname.HeaderText = "持卡人";
            this.bname.Name = "bname";
            this.bname.ReadOnly = true;
            this.bname.Width = 70;
            // 
            // efullname
            // 
            this.efullname.DataPropertyName = "efullname";
            this.efullname.HeaderText = "经手人";
            this.efullname.Name = "efullname";
            this.efullname.ReadOnly = true;
            this.efullname.Width = 70;
            // 
            // changecent
            // 
            this.changecent.DataPropertyName = "changecent";
            this.changecent.HeaderText = "转换积分";
            this.changecent.Name = "changecent";
            this.changecent.ReadOnly = true;
            this.changecent.Width = 70;
            // 
            // changemoney
            // 
            this.changemoney.DataPropertyName = "changemoney";
            this.changemoney.HeaderText = "转换金额";
            this.changemoney.Name = "changemoney";
            this.changemoney.ReadOnly = true;
            this.changemoney.Width = 70;
            // 
            // comment
            // 
            this.comment.DataPropertyName = "comment";
            this.comment.HeaderText = "备注";
            this.comment.Name = "comment";
            this.comment.ReadOnly = true;
            this.comment.Width = 100;
            // 
            // VipCentToMoneyReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(760, 460);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvBills);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtVipCardCode);
            this.Controls.Add(this.lblCard);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.lblStart);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VipCentToMoneyReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "积分转储值查询";
            this.Load += new System.EventHandler(this.VipCentToMoneyReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBills)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblStart;
        private ZalneVio.Controls.DateTimePickerPos dtpStart;
        private ZalneVio.Controls.LabelPos lblEnd;
        private ZalneVio.Controls.DateTimePickerPos dtpEnd;
        private ZalneVio.Controls.LabelPos lblCard;
        private ZalneVio.Controls.TextBoxPos txtVipCardCode;
        private ZalneVio.Controls.ButtonPos btnQuery;
        private ZalneVio.Controls.DataGridViewPos dgvBills;
        private ZalneVio.Controls.ButtonPos btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn billcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn billdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn vipcardcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn bname;
        private System.Windows.Forms.DataGridViewTextBoxColumn efullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn changecent;
        private System.Windows.Forms.DataGridViewTextBoxColumn changemoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn comment;
    }
}
