namespace Calmebex.PosUI.Promo
{
    partial class EnoughBindGoods
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EnoughBindGoods
            // 
            this.Name = "EnoughBindGoods";
            this.Text = "满够捆绑销售";
            this.ResumeLayout(false);
        }
    }
}
