namespace Calmebex.PosUI.Promo
{
    partial class EnoughMinusTotalShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EnoughMinusTotalShow
            // 
            this.Name = "EnoughMinusTotalShow";
            this.Text = "满够减免金额";
            this.ResumeLayout(false);
        }
    }
}
