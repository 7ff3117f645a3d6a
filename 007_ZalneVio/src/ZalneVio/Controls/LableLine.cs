/*
 * A Label that draws a one-pixel light gray horizontal line across its full width at half its
 * height, over any text it shows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 分隔线：在标签的垂直中间画一条横线。
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class LableLine : Label
    {
        private static readonly Color LineColor = Color.FromArgb(204, 204, 204);

        public LableLine()
        { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Integer division: a height of 9 puts the line at y = 4.
            int y = Height / 2;
            using (Pen pen = new Pen(LineColor))
            {
                e.Graphics.DrawLine(pen, 0, y, Width, y);
            }
        }
    }
}
