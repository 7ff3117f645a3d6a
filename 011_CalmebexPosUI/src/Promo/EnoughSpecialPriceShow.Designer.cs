namespace Calmebex.PosUI.Promo
{
    partial class EnoughSpecialPriceShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EnoughSpecialPriceShow
            // 
            this.Name = "EnoughSpecialPriceShow";
            this.Text = "方案特价";
            this.ResumeLayout(false);
        }
    }
}
