/*
 * Turns a Keys value into the text shown for a hotkey. Main-row and numpad digits are handled
 * first; values that hold only modifiers are joined with "+"; every other value goes through
 * GetControlName using its enum name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 快捷键的类：键的显示名称
    /// </summary>
    public partial class HotKey
    {
        /// <summary>
        /// 键的显示名称：Control 显示为 Ctrl，主键盘数字 D0~D9 显示为 0~9，小键盘数字 NumPad0~NumPad9 显示为 Num0~Num9
        /// （去掉 Num 前缀后与主键盘数字相同），只含修饰键时以 + 连接（如 Ctrl+Shift），其他键为键名
        /// </summary>
        /// <param name="key">键值或修饰键</param>
        /// <returns></returns>
        public string GetDisplayKey(Keys key)
        {
            // For example, Keys.D5 gives "5".
            if (key >= Keys.D0 && key <= Keys.D9)
                return ((int)(key - Keys.D0)).ToString();
            // For example, Keys.NumPad3 gives "Num3".
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                return "Num" + (int)(key - Keys.NumPad0);
            // This branch matches when modifier bits are set but the key-code part is None. Names
            // always come out in the order Control, Alt, Shift, whatever order they were pressed
            // in.
            if (key != Keys.None && (key & Keys.KeyCode) == Keys.None)
            {
                List<string> names = new List<string>();
                if ((key & Keys.Control) == Keys.Control) names.Add(GetControlName("Control"));
                if ((key & Keys.Alt) == Keys.Alt) names.Add("Alt");
                if ((key & Keys.Shift) == Keys.Shift) names.Add("Shift");
                return string.Join("+", names.ToArray());
            }
            // Keys.None and any key combined with modifiers fall through to here, as the Keys
            // enum's ToString form.
            return GetControlName(key.ToString());
        }
    }
}
