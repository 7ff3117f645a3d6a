/*
 * A button that records a hotkey. Key presses, including arrows and space, reach OnKeyDown because
 * IsInputKey claims them. SetHotKey rejects Tab, Enter, Esc and lone modifier keys, then checks
 * its sibling ButtonHot controls for a Tag equal to this key. If one matches, it writes the
 * conflict into MsgLabel; otherwise it restores the label's saved text and stores the key in Tag
 * and Text. OnPaint can draw a border on top of the normal button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 热键设置按钮：选中后按下一个键（可带 Ctrl/Alt/Shift），Text 显示该键（如 Ctrl+Q），Tag 存该键连同修饰键的 KeyCode 字符串。
    /// 该键已被同一容器中的其他热键按钮使用时不设置，在 MsgLabel 上提示。
    /// Tab（切换选中项）、回车（保存）、Esc（关闭窗口）和单独的 Ctrl/Shift/Alt 不作为热键。
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class ButtonHot : Button
    {
        private LabelPos msgLabel;
        /// <summary>
        /// The label's text at the moment MsgLabel is assigned. It is put back after a successful
        /// set to clear an earlier conflict message.
        /// </summary>
        private string msgLabelText;

        public ButtonHot()
        {
            BorderColor = Color.Transparent;
            // Weight -1 turns off border drawing until both a colour and a positive weight are
            // set.
            BorderWeight = -1F;
        }

        /// <summary>
        /// 热键对应的功能名称
        /// </summary>
        public string lblfullname { get; set; }

        /// <summary>
        /// 显示提示信息的标签
        /// </summary>
        public LabelPos MsgLabel
        {
            get { return msgLabel; }
            set
            {
                msgLabel = value;
                msgLabelText = value == null ? null : value.Text;
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// 边框宽度，小于等于 0 时不画
        /// </summary>
        public float BorderWeight { get; set; }

        protected override bool IsInputKey(Keys keyData)
        {
            // Tab, Enter and Esc keep the base handling, so the form can still use them for focus
            // and its Accept and Cancel buttons.
            Keys key = keyData & Keys.KeyCode;
            if (key == Keys.Tab || key == Keys.Return || key == Keys.Escape)
                return base.IsInputKey(keyData);
            // 方向键、空格等也作为热键接收
            return true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Handled and SuppressKeyPress are set only when the key was accepted, so rejected
            // keys keep their normal effect.
            base.OnKeyDown(e);
            if (SetHotKey(e.KeyData))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// 设置热键：成功返回 true；不能作热键的键或已被占用时返回 false
        /// </summary>
        public bool SetHotKey(Keys key)
        {
            Keys code = key & Keys.KeyCode;
            // Only the key-code part is checked. Ctrl pressed alone is rejected, while Ctrl+Q gets
            // through because its code is Q.
            if (code == Keys.None || code == Keys.Tab || code == Keys.Return || code == Keys.Escape
                || code == Keys.ControlKey || code == Keys.ShiftKey || code == Keys.Menu
                || code == Keys.LControlKey || code == Keys.RControlKey
                || code == Keys.LShiftKey || code == Keys.RShiftKey
                || code == Keys.LMenu || code == Keys.RMenu)
                return false;

            // Tag keeps the enum's string form, for example "Q, Control" for Ctrl+Q. Text shows
            // the converter form, "Ctrl+Q".
            string keyCode = key.ToString();
            string text = new KeysConverter().ConvertToString(key);
            if (Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    ButtonHot other = c as ButtonHot;
                    // Only other ButtonHot controls under the same parent that already hold a key
                    // are checked; buttons in other containers are never compared.
                    if (other == null || other == this || other.Tag == null)
                        continue;
                    // Equal strings mean the same key and modifier combination, because
                    // Keys.ToString always writes a given value the same way.
                    if (other.Tag.ToString() == keyCode)
                    {
                        if (msgLabel != null)
                            msgLabel.Text = string.Format("【{0}】已被【{1}】使用，请换一个键;", text, other.lblfullname);
                        // On a conflict, Tag and Text keep their earlier values.
                        return false;
                    }
                }
            }

            if (msgLabel != null && msgLabelText != null)
                msgLabel.Text = msgLabelText;
            Tag = keyCode;
            Text = text;
            return true;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Transparent and Empty both count as no colour.
            if (BorderWeight > 0 && BorderColor != Color.Transparent && BorderColor != Color.Empty)
            {
                using (Pen pen = new Pen(BorderColor, BorderWeight))
                {
                    pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                    // The inset pen and the Width - 1 and Height - 1 size keep the whole border
                    // inside the control's bounds.
                    pevent.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
