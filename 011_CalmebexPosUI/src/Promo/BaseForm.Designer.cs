namespace Calmebex.PosUI.Promo
{
    partial class BaseForm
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
            this.lblPromoName = new ZalneVio.Controls.LabelPos();
            this.lblPromoMsg = new ZalneVio.Controls.LabelPos();
            this.dgvDetails = new ZalneVio.Controls.DataGridViewPos();
            this.btnOK = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPromoName
            // 
            this.lblPromoName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblPromoName.Location = new System.Drawing.Point(12, 40);
            this.lblPromoName.Name = "lblPromoName";
            this.lblPromoName.Size = new System.Drawing.Size(560, 24);
            this.lblPromoName.TabIndex = 0;
            this.lblPromoName.Text = "促销方案";
            // 
            // lblPromoMsg
            // 
            this.lblPromoMsg.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPromoMsg.Location = new System.Drawing.Point(12, 68);
            this.lblPromoMsg.Name = "lblPromoMsg";
            this.lblPromoMsg.Size = new System.Drawing.Size(560, 40);
            this.lblPromoMsg.TabIndex = 1;
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetails.Location = new System.Drawing.Point(12, 112);
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.ReadOnly = true;
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetails.Size = new System.Drawing.Size(560, 240);
            this.dgvDetails.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(376, 364);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 32);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定<Enter>";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(480, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 32);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 408);
            this.Controls.Add(this.lblPromoName);
            this.Controls.Add(this.lblPromoMsg);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "促销方案";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);
        }

        protected ZalneVio.Controls.LabelPos lblPromoName;
        protected ZalneVio.Controls.LabelPos lblPromoMsg;
        protected ZalneVio.Controls.DataGridViewPos dgvDetails;
        protected ZalneVio.Controls.ButtonPos btnOK;
        protected ZalneVio.Controls.ButtonPos btnCancel;
    }
}
