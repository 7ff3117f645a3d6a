namespace Calmebex.PosUI
{
    partial class DeliveryCheckForm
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
            this.lblState = new ZalneVio.Controls.LabelPos();
            this.cmbState = new ZalneVio.Controls.ComboBoxPos();
            this.btnQuery = new ZalneVio.Controls.ButtonPos();
            this.dgvBills = new ZalneVio.Controls.DataGridViewPos();
            this.billnumberid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kfullnamein = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billstatename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.explain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvDetails = new ZalneVio.Controls.DataGridViewPos();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.baseunit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.premark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCheck = new ZalneVio.Controls.ButtonPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBills)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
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
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(392, 40);
            this.lblState.Name = "lblState";
            this.lblState.TabIndex = 4;
            this.lblState.Text = "状态：";
            // 
            // cmbState
            // 
            this.cmbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbState.Items.AddRange(new object[] {
            "全部",
            "未验收",
            "已验收"});
            this.cmbState.Location = new System.Drawing.Point(436, 36);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(110, 20);
            this.cmbState.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Location = new System.Drawing.Point(560, 34);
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
            this.billnumberid,
            this.billcode,
            this.billdate,
            this.kfullname,
            this.kfullnamein,
            this.billstatename,
            this.explain});
            this.dgvBills.IsSumColumns = false;
            this.dgvBills.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvBills.ReadOnly = true;
            this.dgvBills.RowHeadersVisible = false;
            this.dgvBills.RowTemplate.Height = 23;
            this.dgvBills.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBills.MultiSelect = false;
            this.dgvBills.Location = new System.Drawing.Point(8, 64);
            this.dgvBills.Name = "dgvBills";
            this.dgvBills.Size = new System.Drawing.Size(764, 180);
            this.dgvBills.TabIndex = 7;
            this.dgvBills.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBills_CellClick);
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AllowUserToResizeRows = false;
            this.dgvDetails.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.usercode,
            this.fullname,
            this.standard,
            this.type,
            this.baseunit,
            this.qty,
            this.premark});
            this.dgvDetails.IsSumColumns = false;
            this.dgvDetails.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvDetails.ReadOnly = true;
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.RowTemplate.Height = 23;
            this.dgvDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetails.MultiSelect = false;
            this.dgvDetails.Location = new System.Drawing.Point(8, 250);
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.Size = new System.Drawing.Size(764, 196);
            this.dgvDetails.TabIndex = 8;
            // 
            // btnCheck
            // 
            this.btnCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Location = new System.Drawing.Point(580, 458);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(90, 28);
            this.btnCheck.TabIndex = 9;
            this.btnCheck.Text = "验收<F8>";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Location = new System.Drawing.Point(682, 458);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // billnumberid
            // 
            this.billnumberid.DataPropertyName = "billnumberid";
            this.billnumberid.HeaderText = "ID";
            this.billnumberid.Name = "billnumberid";
            this.billnumberid.ReadOnly = true;
            this.billnumberid.Visible = false;
            // 
            // billcode
            // 
            this.billcode.DataPropertyName = "billcode";
            this.billcode.HeaderText = "单据编号";
            this.billcode.Name = "billcode";
            this.billcode.ReadOnly = true;
            this.billcode.Width = 150;
            // 
            // billdate
            // 
            this.billdate.DataPropertyName = "billdate";
            this.billdate.HeaderText = "单据日期";
            this.billdate.Name = "billdate";
            this.billdate.ReadOnly = true;
            this.billdate.Width = 90;
            // 
            // kfullname
            // 
            this.kfullname.DataPropertyName = "kfullname";
            this.kfullname.HeaderText = "配送仓库";
            this.kfullname.Name = "kfullname";
            this.kfullname.ReadOnly = true;
            this.kfullname.Width = 120;
            // 
            // kfullnamein
            // 
            this.kfullnamein.DataPropertyName = "kfullnamein";
            this.kfullnamein.HeaderText = "收货仓库";
            this.kfullnamein.Name = "kfullnamein";
            this.kfullnamein.ReadOnly = true;
            this.kfullnamein.Width = 120;
            // 
            // billstatename
            // 
            this.billstatename.DataPropertyName = "billstatename";
            this.billstatename.HeaderText = "状态";
            this.billstatename.Name = "billstatename";
            this.billstatename.ReadOnly = true;
            this.billstatename.Width = 80;
            // 
            // explain
            // 
            this.explain.DataPropertyName = "explain";
            this.explain.HeaderText = "摘要";
            this.explain.Name = "explain";
            this.explain.ReadOnly = true;
            this.explain.Width = 160;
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
            this.fullname.Width = 200;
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
            // baseunit
            // 
            this.baseunit.DataPropertyName = "baseunit";
            this.baseunit.HeaderText = "单位";
            this.baseunit.Name = "baseunit";
            this.baseunit.ReadOnly = true;
            this.baseunit.Width = 60;
            // 
            // qty
            // 
            this.qty.DataPropertyName = "qty";
            this.qty.HeaderText = "配送数量";
            this.qty.Name = "qty";
            this.qty.ReadOnly = true;
            this.qty.Width = 80;
            // 
            // premark
            // 
            this.premark.DataPropertyName = "premark";
            this.premark.HeaderText = "备注";
            this.premark.Name = "premark";
            this.premark.ReadOnly = true;
            this.premark.Width = 130;
            // 
            // DeliveryCheckForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(780, 500);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.dgvBills);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.cmbState);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.lblStart);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliveryCheckForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "门店配送验收";
            this.Load += new System.EventHandler(this.DeliveryCheckForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBills)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblStart;
        private ZalneVio.Controls.DateTimePickerPos dtpStart;
        private ZalneVio.Controls.LabelPos lblEnd;
        private ZalneVio.Controls.DateTimePickerPos dtpEnd;
        private ZalneVio.Controls.LabelPos lblState;
        private ZalneVio.Controls.ComboBoxPos cmbState;
        private ZalneVio.Controls.ButtonPos btnQuery;
        private ZalneVio.Controls.DataGridViewPos dgvBills;
        private ZalneVio.Controls.DataGridViewPos dgvDetails;
        private ZalneVio.Controls.ButtonPos btnCheck;
        private ZalneVio.Controls.ButtonPos btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn billnumberid;
        private System.Windows.Forms.DataGridViewTextBoxColumn billcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn billdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn kfullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn kfullnamein;
        private System.Windows.Forms.DataGridViewTextBoxColumn billstatename;
        private System.Windows.Forms.DataGridViewTextBoxColumn explain;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn baseunit;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn premark;
    }
}
