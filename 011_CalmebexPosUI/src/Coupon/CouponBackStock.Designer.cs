namespace Calmebex.PosUI
{
    partial class CouponBackStock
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
            this.txtCouponCode = new ZalneVio.Controls.TextBoxPos();
            this.dgvCoupon = new ZalneVio.Controls.DataGridViewPos();
            this.colCouponCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCouponName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTotal = new ZalneVio.Controls.LabelPos();
            this.btnDelete = new ZalneVio.Controls.ButtonPos();
            this.btnSave = new ZalneVio.Controls.ButtonPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoupon)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(12, 46);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(77, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "优惠券编码：";
            // 
            // txtCouponCode
            // 
            this.txtCouponCode.Location = new System.Drawing.Point(92, 42);
            this.txtCouponCode.Name = "txtCouponCode";
            this.txtCouponCode.Size = new System.Drawing.Size(260, 21);
            this.txtCouponCode.TabIndex = 1;
            this.txtCouponCode.WaterMarkText = "扫描或输入券编码按Enter";
            // 
            // dgvCoupon
            // 
            this.dgvCoupon.AllowUserToAddRows = false;
            this.dgvCoupon.AllowUserToDeleteRows = false;
            this.dgvCoupon.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCoupon.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCoupon.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCouponCode,
            this.colCouponName,
            this.colPrice});
            this.dgvCoupon.Location = new System.Drawing.Point(12, 72);
            this.dgvCoupon.Name = "dgvCoupon";
            this.dgvCoupon.ReadOnly = true;
            this.dgvCoupon.RowHeadersVisible = false;
            this.dgvCoupon.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCoupon.Size = new System.Drawing.Size(480, 260);
            this.dgvCoupon.TabIndex = 2;
            // 
            // colCouponCode
            // 
            this.colCouponCode.HeaderText = "券编码";
            this.colCouponCode.Name = "colCouponCode";
            // 
            // colCouponName
            // 
            this.colCouponName.HeaderText = "券名称";
            this.colCouponName.Name = "colCouponName";
            // 
            // colPrice
            // 
            this.colPrice.HeaderText = "金额";
            this.colPrice.Name = "colPrice";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(12, 350);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(0, 12);
            this.lblTotal.TabIndex = 3;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(220, 340);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(84, 32);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除<Del>";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(314, 340);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(84, 32);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存<F5>";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(408, 340);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 32);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CouponBackStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 384);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtCouponCode);
            this.Controls.Add(this.dgvCoupon);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CouponBackStock";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "优惠券退库";
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoupon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos txtCouponCode;
        private ZalneVio.Controls.DataGridViewPos dgvCoupon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCouponCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCouponName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private ZalneVio.Controls.LabelPos lblTotal;
        private ZalneVio.Controls.ButtonPos btnDelete;
        private ZalneVio.Controls.ButtonPos btnSave;
        private ZalneVio.Controls.ButtonPos btnClose;
    }
}
