namespace Calmebex.PosUI.Promo
{
    partial class GoodsNearOutDateDiscountShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GoodsNearOutDateDiscountShow
            // 
            this.Name = "GoodsNearOutDateDiscountShow";
            this.Text = "近效期促销";
            this.ResumeLayout(false);
        }
    }
}
