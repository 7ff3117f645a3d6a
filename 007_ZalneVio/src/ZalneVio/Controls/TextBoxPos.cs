/*
 * A TextBox that draws an overlay after each WM_PAINT handled by the native control: a watermark
 * text while the box is empty, and a one-pixel border in BorderColor. Changing the watermark, its
 * color, the border color or the text invalidates the control so the overlay is drawn again on the
 * next paint. AppendBoolean is only stored here for callers.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 文本框：内容为空时显示水印提示文字，可画指定颜色的边框。
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class TextBoxPos : TextBox
    {
        /// <summary>
        /// Windows paint message; the overlay is drawn after base.WndProc so the native painting
        /// does not cover it.
        /// </summary>
        private const int WM_PAINT = 0x000F;

        public TextBoxPos()
        {
            // Default watermark color.
            waterMarkTextColor = Color.DarkGray;
        }

        private string waterMarkText;
        /// <summary>
        /// 水印文字（内容为空时显示）
        /// </summary>
        public string WaterMarkText
        {
            get { return waterMarkText; }
            set
            {
                waterMarkText = value;
                Invalidate();
            }
        }

        private Color waterMarkTextColor;
        /// <summary>
        /// 水印文字颜色
        /// </summary>
        public Color WaterMarkTextColor
        {
            get { return waterMarkTextColor; }
            set
            {
                waterMarkTextColor = value;
                Invalidate();
            }
        }

        private Color borderColor = Color.Empty;
        /// <summary>
        /// 边框颜色，Empty 时使用默认边框
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 追加输入标记，由调用方在清空输入框前设置
        /// </summary>
        public bool AppendBoolean { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // 从有内容变为空（或反之）时重画水印
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                DrawWaterMarkAndBorder();
            }
        }

        /// <summary>
        /// 在文本框上画水印文字和边框
        /// </summary>
        private void DrawWaterMarkAndBorder()
        {
            // Watermark only when there is no text and a watermark is set; border only for a color
            // that is neither Empty nor Transparent.
            bool showWaterMark = TextLength == 0 && !string.IsNullOrEmpty(waterMarkText);
            bool showBorder = borderColor != Color.Empty && borderColor != Color.Transparent;
            if (!showWaterMark && !showBorder)
                return;

            // Draws through CreateGraphics because WM_PAINT is handled natively and no
            // PaintEventArgs is available here.
            using (Graphics g = CreateGraphics())
            {
                if (showWaterMark)
                {
                    TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
                    // Horizontal placement follows TextAlign; Left needs no flag as it is the
                    // default.
                    if (TextAlign == HorizontalAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
                    else if (TextAlign == HorizontalAlignment.Right) flags |= TextFormatFlags.Right;
                    // GDI text drawing centres vertically only for single-line text, so a
                    // multiline box draws the watermark from the top.
                    if (!Multiline) flags |= TextFormatFlags.SingleLine;
                    TextRenderer.DrawText(g, waterMarkText, Font, ClientRectangle, waterMarkTextColor, flags);
                }
                if (showBorder)
                {
                    using (Pen pen = new Pen(borderColor))
                    {
                        // Drawn on the outer pixels of the client area, over the text area's edge,
                        // not in the nonclient border.
                        g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                    }
                }
            }
        }
    }
}
