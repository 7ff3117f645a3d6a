namespace Calmebex.PosUI.Promo
{
    partial class BuyOverDiscountShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BuyOverDiscountShow
            // 
            this.Name = "BuyOverDiscountShow";
            this.Text = "满额打折";
            this.ResumeLayout(false);
        }
    }
}
