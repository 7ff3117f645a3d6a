/*
 * A button that draws a translucent dark layer over its background image while the left mouse
 * button is held on it. Mouse down sets a pressed flag; mouse up or leaving the control clears it,
 * and each change repaints the button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 按钮：AutoBackGroungIamge 为 true 时，按下按钮时背景图自动变暗，松开后恢复。
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class ButtonPos : Button
    {
        private bool pressed;

        public ButtonPos()
        { }

        /// <summary>
        /// 是否自动生成按下状态的背景图
        /// </summary>
        public bool AutoBackGroungIamge { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only the left button turns on the pressed look.
            if (mevent.Button == MouseButtons.Left)
            {
                pressed = true;
                Invalidate();
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Releasing any mouse button clears the pressed state.
            pressed = false;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            // Dragging off the button while it is held shows it released again.
            pressed = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Nothing is drawn without a background image, even when the option is on.
            if (AutoBackGroungIamge && pressed && BackgroundImage != null)
            {
                // Alpha 60 of 255 darkens by about 24 percent. It is painted after the base, so
                // the text is darkened as well.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, Color.Black)))
                {
                    pevent.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
        }
    }
}
