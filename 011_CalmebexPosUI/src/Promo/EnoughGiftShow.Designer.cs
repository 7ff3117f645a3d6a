namespace Calmebex.PosUI.Promo
{
    partial class EnoughGiftShow
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EnoughGiftShow
            // 
            this.Name = "EnoughGiftShow";
            this.Text = "满够方案送赠品";
            this.ResumeLayout(false);
        }
    }
}
