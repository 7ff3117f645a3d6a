namespace Calmebex.PosUI.Promo
{
    partial class BuyOverHandselGifShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BuyOverHandselGifShow
            // 
            this.Name = "BuyOverHandselGifShow";
            this.Text = "满额送赠品";
            this.ResumeLayout(false);
        }
    }
}
