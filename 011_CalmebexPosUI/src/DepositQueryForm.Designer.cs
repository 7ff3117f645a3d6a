namespace Calmebex.PosUI
{
    partial class DepositQueryForm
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
            this.txtBillCode = new ZalneVio.Controls.TextBoxPos();
            this.btnQuery = new ZalneVio.Controls.ButtonPos();
            this.dgvBills = new ZalneVio.Controls.DataGridViewPos();
            this.colBillCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSaleTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepositTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepositPerson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepositedQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPickedUpQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCount = new ZalneVio.Controls.LabelPos();
            this.btnPickUp = new ZalneVio.Controls.ButtonPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBills)).BeginInit();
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
            this.labelPos3.Size = new System.Drawing.Size(65, 12);
            this.labelPos3.TabIndex = 4;
            this.labelPos3.Text = "销售单号：";
            // 
            // txtBillCode
            // 
            this.txtBillCode.Location = new System.Drawing.Point(378, 42);
            this.txtBillCode.Name = "txtBillCode";
            this.txtBillCode.Size = new System.Drawing.Size(150, 21);
            this.txtBillCode.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(536, 38);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(72, 28);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvBills
            // 
            this.dgvBills.AllowUserToAddRows = false;
            this.dgvBills.AllowUserToDeleteRows = false;
            this.dgvBills.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBills.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBills.RowHeadersVisible = false;
            this.dgvBills.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBillCode,
            this.colSaleTime,
            this.colDepositTime,
            this.colDepositPerson,
            this.colDepositedQty,
            this.colPickedUpQty});
            this.dgvBills.AutoGenerateColumns = false;
            this.dgvBills.MultiSelect = false;
            this.dgvBills.ReadOnly = true;
            this.dgvBills.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBills.Location = new System.Drawing.Point(12, 74);
            this.dgvBills.Name = "dgvBills";
            this.dgvBills.Size = new System.Drawing.Size(596, 300);
            this.dgvBills.TabIndex = 7;
            this.dgvBills.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBills_CellDoubleClick);
            // 
            // colBillCode
            // 
            this.colBillCode.HeaderText = "销售单号";
            this.colBillCode.Name = "colBillCode";
            this.colBillCode.ReadOnly = true;
            this.colBillCode.DataPropertyName = "billcode";
            // 
            // colSaleTime
            // 
            this.colSaleTime.HeaderText = "销售时间";
            this.colSaleTime.Name = "colSaleTime";
            this.colSaleTime.ReadOnly = true;
            this.colSaleTime.DataPropertyName = "saletime";
            // 
            // colDepositTime
            // 
            this.colDepositTime.HeaderText = "寄存时间";
            this.colDepositTime.Name = "colDepositTime";
            this.colDepositTime.ReadOnly = true;
            this.colDepositTime.DataPropertyName = "deposittime";
            // 
            // colDepositPerson
            // 
            this.colDepositPerson.HeaderText = "寄存人";
            this.colDepositPerson.Name = "colDepositPerson";
            this.colDepositPerson.ReadOnly = true;
            this.colDepositPerson.DataPropertyName = "depositperson";
            // 
            // colDepositedQty
            // 
            this.colDepositedQty.HeaderText = "寄存数量";
            this.colDepositedQty.Name = "colDepositedQty";
            this.colDepositedQty.ReadOnly = true;
            this.colDepositedQty.DataPropertyName = "depositedqty";
            // 
            // colPickedUpQty
            // 
            this.colPickedUpQty.HeaderText = "已取货数量";
            this.colPickedUpQty.Name = "colPickedUpQty";
            this.colPickedUpQty.ReadOnly = true;
            this.colPickedUpQty.DataPropertyName = "pickedupqty";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 392);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 8;
            this.lblCount.Text = "";
            // 
            // btnPickUp
            // 
            this.btnPickUp.Location = new System.Drawing.Point(424, 382);
            this.btnPickUp.Name = "btnPickUp";
            this.btnPickUp.Size = new System.Drawing.Size(88, 32);
            this.btnPickUp.TabIndex = 9;
            this.btnPickUp.Text = "取货<Enter>";
            this.btnPickUp.Click += new System.EventHandler(this.btnPickUp_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(520, 382);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 32);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DepositQueryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 424);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.dtpBegin);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.txtBillCode);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.dgvBills);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnPickUp);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DepositQueryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "寄存查询";
            this.Load += new System.EventHandler(this.DepositQueryForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBills)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.DateTimePickerPos dtpBegin;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.DateTimePickerPos dtpEnd;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.TextBoxPos txtBillCode;
        private ZalneVio.Controls.ButtonPos btnQuery;
        private ZalneVio.Controls.DataGridViewPos dgvBills;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBillCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSaleTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepositTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepositPerson;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepositedQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPickedUpQty;
        private ZalneVio.Controls.LabelPos lblCount;
        private ZalneVio.Controls.ButtonPos btnPickUp;
        private ZalneVio.Controls.ButtonPos btnClose;
    }
}
