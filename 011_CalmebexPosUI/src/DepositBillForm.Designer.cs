namespace Calmebex.PosUI
{
    partial class DepositBillForm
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
            this.txtBillCode = new ZalneVio.Controls.TextBoxPos();
            this.btnQuery = new ZalneVio.Controls.ButtonPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.txtPerson = new ZalneVio.Controls.TextBoxPos();
            this.dgvDetail = new ZalneVio.Controls.DataGridViewPos();
            this.colUserCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSaleQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepositedQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPickedUpQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepositQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(12, 46);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(65, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "销售单号：";
            // 
            // txtBillCode
            // 
            this.txtBillCode.WaterMarkText = "输入销售单号按Enter";
            this.txtBillCode.Location = new System.Drawing.Point(80, 42);
            this.txtBillCode.Name = "txtBillCode";
            this.txtBillCode.Size = new System.Drawing.Size(200, 21);
            this.txtBillCode.TabIndex = 1;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(286, 38);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(70, 28);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(372, 46);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(53, 12);
            this.labelPos2.TabIndex = 3;
            this.labelPos2.Text = "寄存人：";
            // 
            // txtPerson
            // 
            this.txtPerson.Location = new System.Drawing.Point(428, 42);
            this.txtPerson.Name = "txtPerson";
            this.txtPerson.Size = new System.Drawing.Size(160, 21);
            this.txtPerson.TabIndex = 4;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUserCode,
            this.colFullName,
            this.colUnitName,
            this.colSaleQty,
            this.colDepositedQty,
            this.colPickedUpQty,
            this.colDepositQty});
            this.dgvDetail.Location = new System.Drawing.Point(12, 74);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.Size = new System.Drawing.Size(576, 280);
            this.dgvDetail.TabIndex = 5;
            // 
            // colUserCode
            // 
            this.colUserCode.HeaderText = "商品编号";
            this.colUserCode.Name = "colUserCode";
            this.colUserCode.ReadOnly = true;
            // 
            // colFullName
            // 
            this.colFullName.HeaderText = "商品名称";
            this.colFullName.Name = "colFullName";
            this.colFullName.ReadOnly = true;
            // 
            // colUnitName
            // 
            this.colUnitName.HeaderText = "单位";
            this.colUnitName.Name = "colUnitName";
            this.colUnitName.ReadOnly = true;
            // 
            // colSaleQty
            // 
            this.colSaleQty.HeaderText = "销售数量";
            this.colSaleQty.Name = "colSaleQty";
            this.colSaleQty.ReadOnly = true;
            // 
            // colDepositedQty
            // 
            this.colDepositedQty.HeaderText = "已寄存数量";
            this.colDepositedQty.Name = "colDepositedQty";
            this.colDepositedQty.ReadOnly = true;
            // 
            // colPickedUpQty
            // 
            this.colPickedUpQty.HeaderText = "已取货数量";
            this.colPickedUpQty.Name = "colPickedUpQty";
            this.colPickedUpQty.ReadOnly = true;
            // 
            // colDepositQty
            // 
            this.colDepositQty.HeaderText = "本次寄存数量";
            this.colDepositQty.Name = "colDepositQty";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(404, 364);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 32);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保存<F5>";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(500, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "关闭<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DepositBillForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 408);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtBillCode);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.txtPerson);
            this.Controls.Add(this.dgvDetail);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DepositBillForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品寄存";

            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos txtBillCode;
        private ZalneVio.Controls.ButtonPos btnQuery;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.TextBoxPos txtPerson;
        private ZalneVio.Controls.DataGridViewPos dgvDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSaleQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepositedQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPickedUpQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepositQty;
        private ZalneVio.Controls.ButtonPos btnSave;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
