namespace Calmebex.PosUI.Promo
{
    partial class BuyOverMinusTotalShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BuyOverMinusTotalShow
            // 
            this.Name = "BuyOverMinusTotalShow";
            this.Text = "满额减免金额";
            this.ResumeLayout(false);
        }
    }
}
