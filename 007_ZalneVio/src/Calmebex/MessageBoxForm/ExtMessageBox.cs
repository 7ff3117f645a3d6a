/*
 * A drop-in replacement for MessageBox.Show that shows an ExtMessageForm modally and returns the
 * button the user chose. Each public overload fills in what it leaves out: the caption "系统提示", a
 * single OK button, no icon, no owner and default button texts. All of them then call the private
 * overload, which creates the form, shows it and disposes it.
 */
using System.Windows.Forms;

namespace Calmebex.MessageBoxForm
{
    /// <summary>
    /// 收银程序的消息框：与 MessageBox.Show 用法相同，按钮显示中文，可自定义按钮文字。
    /// </summary>
    public static class ExtMessageBox
    {
        /// <summary>
        /// 显示消息（标题“系统提示”，“确定”按钮）
        /// </summary>
        public static DialogResult Show(string text)
        {
            // No owner is given here, so the dialog is shown without a parent window.
            return Show(null, text, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.None, null);
        }

        /// <summary>
        /// 在指定窗体上显示消息
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            // This is the only public overload that accepts an owner. It is the one to use when
            // the dialog should be modal to a specific window.
            return Show(owner, text, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.None, null);
        }

        /// <summary>
        /// 显示消息和标题
        /// </summary>
        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, null);
        }

        /// <summary>
        /// 显示消息、标题和按钮
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, null);
        }

        /// <summary>
        /// 显示消息、标题、按钮和图标
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, null);
        }

        /// <summary>
        /// 显示消息、标题、按钮和图标，按钮文字依次取 buttonTexts（为空或不足时用默认文字）
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonTexts)
        {
            return Show(null, text, caption, buttons, icon, buttonTexts);
        }

        /// <summary>
        /// The result is taken from ShowDialog before the using block disposes the form, so the
        /// value returned is the button that closed the dialog.
        /// </summary>
        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonTexts)
        {
            using (ExtMessageForm form = new ExtMessageForm(text, caption, buttons, icon, buttonTexts))
            {
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }
    }
}
