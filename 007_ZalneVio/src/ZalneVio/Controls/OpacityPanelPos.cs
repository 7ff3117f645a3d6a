/*
 * A Panel with a semi-transparent black background whose alpha comes from Opacity (0 to 100), plus
 * an optional one-pixel border. It is selectable and a tab stop and takes focus when clicked, so
 * keystrokes go to it instead of the controls it covers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 半透明遮罩层：盖住窗体上的控件，可取得焦点以挡住键盘输入
    /// </summary>
    [ToolboxBitmap(typeof(Panel))]
    public class OpacityPanelPos : Panel
    {
        public OpacityPanelPos()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.TabStop = true;
            // Default: half-transparent black.
            Opacity = 50;
        }

        private int opacity;
        /// <summary>
        /// 不透明度（0 全透明 - 100 不透明）
        /// </summary>
        public int Opacity
        {
            get { return opacity; }
            set
            {
                // Values are clamped to 0..100 and then scaled to alpha; e.g. 50 gives 50 * 255 /
                // 100 = 127, and 150 is stored as 100, giving 255.
                opacity = Math.Max(0, Math.Min(100, value));
                this.BackColor = Color.FromArgb(opacity * 255 / 100, Color.Black);
                Invalidate();
            }
        }

        private Color borderColor = Color.Empty;
        /// <summary>
        /// 边框颜色，Empty 时不画边框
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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderColor != Color.Empty)
            {
                using (Pen pen = new Pen(borderColor))
                {
                    // Width - 1 and Height - 1 keep the right and bottom edges inside the client
                    // area.
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // 点击遮罩时留住焦点
            this.Focus();
            base.OnMouseDown(e);
        }
    }
}
