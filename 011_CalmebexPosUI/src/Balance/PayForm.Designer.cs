namespace Calmebex.PosUI.Balance
{
    partial class PayForm
    {
        #region Windows Form Designer generated code

        private void InitializePayForm()
        {
            this.SuspendLayout();
            // 
            // PayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 336);
            this.ControlBox = false;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PayForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "支付";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
