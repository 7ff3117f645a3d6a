/*
 * A Label that, when shorter than one line of text, draws its text itself into a rectangle one
 * line high so the text still shows.
 */
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 标签，沿用 Label 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(Label))]
    public class LabelPos : Label
    {
        public LabelPos()
        { }

        /// <summary>
        /// Mono 不画放不下一整行的文字（Windows 照画并裁掉多出的部分）：比一行矮的标签按一行的高度画
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Auto-sized labels and labels at least PreferredHeight tall use normal painting.
            if (AutoSize || Height >= PreferredHeight) { base.OnPaint(e); return; }
            string align = TextAlign.ToString();
            // Alignments ending in Right or Center pick the horizontal flag; the vertical part is
            // ignored and text is drawn from the top.
            TextFormatFlags flags = TextFormatFlags.NoPrefix | (align.EndsWith("Right") ? TextFormatFlags.Right : align.EndsWith("Center") ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, Text, Font, new System.Drawing.Rectangle(0, 0, Width, PreferredHeight), ForeColor, flags);
        }
    }
}
