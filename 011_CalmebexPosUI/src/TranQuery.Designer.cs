namespace Calmebex.PosUI
{
    partial class TranQuery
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
            this.lblBillInfo = new ZalneVio.Controls.LabelPos();
            this.lblMsg = new ZalneVio.Controls.LabelPos();
            this.dgvDetail = new ZalneVio.Controls.DataGridViewPos();
            this.colUserCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPre = new ZalneVio.Controls.ButtonPos();
            this.btnNext = new ZalneVio.Controls.ButtonPos();
            this.btnPrint = new ZalneVio.Controls.ButtonPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(12, 46);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(53, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "单  号：";
            // 
            // txtBillCode
            // 
            this.txtBillCode.Location = new System.Drawing.Point(72, 42);
            this.txtBillCode.Name = "txtBillCode";
            this.txtBillCode.Size = new System.Drawing.Size(220, 21);
            this.txtBillCode.TabIndex = 1;
            this.txtBillCode.WaterMarkText = "输入单号按Enter查询";
            // 
            // lblBillInfo
            // 
            this.lblBillInfo.Location = new System.Drawing.Point(12, 70);
            this.lblBillInfo.Name = "lblBillInfo";
            this.lblBillInfo.Size = new System.Drawing.Size(600, 20);
            this.lblBillInfo.TabIndex = 2;
            // 
            // lblMsg
            // 
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(300, 46);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(312, 16);
            this.lblMsg.TabIndex = 3;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUserCode,
            this.colFullName,
            this.colUnitName,
            this.colQty,
            this.colPrice,
            this.colTotal});
            this.dgvDetail.Location = new System.Drawing.Point(12, 94);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(600, 280);
            this.dgvDetail.TabIndex = 4;
            // 
            // colUserCode
            // 
            this.colUserCode.HeaderText = "商品编号";
            this.colUserCode.Name = "colUserCode";
            // 
            // colFullName
            // 
            this.colFullName.FillWeight = 200F;
            this.colFullName.HeaderText = "商品名称";
            this.colFullName.Name = "colFullName";
            // 
            // colUnitName
            // 
            this.colUnitName.HeaderText = "单位";
            this.colUnitName.Name = "colUnitName";
            // 
            // colQty
            // 
            this.colQty.HeaderText = "数量";
            this.colQty.Name = "colQty";
            // 
            // colPrice
            // 
            this.colPrice.HeaderText = "售价";
            this.colPrice.Name = "colPrice";
            // 
            // colTotal
            // 
            this.colTotal.HeaderText = "金额";
            this.colTotal.Name = "colTotal";
            // 
            // btnPre
            // 
            this.btnPre.Location = new System.Drawing.Point(212, 384);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(92, 32);
            this.btnPre.TabIndex = 5;
            this.btnPre.Text = "上一单<PgUp>";
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(314, 384);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(92, 32);
            this.btnNext.TabIndex = 6;
            this.btnNext.Text = "下一单<PgDn>";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(416, 384);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(92, 32);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "重打<F5>";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(518, 384);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(92, 32);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // TranQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 428);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtBillCode);
            this.Controls.Add(this.lblBillInfo);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.dgvDetail);
            this.Controls.Add(this.btnPre);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TranQuery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交易查询";
            this.Load += new System.EventHandler(this.TranQuery_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TranQuery_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos txtBillCode;
        private ZalneVio.Controls.LabelPos lblBillInfo;
        private ZalneVio.Controls.LabelPos lblMsg;
        private ZalneVio.Controls.DataGridViewPos dgvDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal;
        private ZalneVio.Controls.ButtonPos btnPre;
        private ZalneVio.Controls.ButtonPos btnNext;
        private ZalneVio.Controls.ButtonPos btnPrint;
        private ZalneVio.Controls.ButtonPos btnClose;
    }
}
