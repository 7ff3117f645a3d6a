namespace Calmebex.PosUI.Promo
{
    partial class GoodsNearOutDateSpecialPriceShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GoodsNearOutDateSpecialPriceShow
            // 
            this.Name = "GoodsNearOutDateSpecialPriceShow";
            this.Text = "近效期改特价";
            this.ResumeLayout(false);
        }
    }
}
