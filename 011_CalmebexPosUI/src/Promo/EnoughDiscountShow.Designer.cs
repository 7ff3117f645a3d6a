namespace Calmebex.PosUI.Promo
{
    partial class EnoughDiscountShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EnoughDiscountShow
            // 
            this.Name = "EnoughDiscountShow";
            this.Text = "满够方案打折";
            this.ResumeLayout(false);
        }
    }
}
