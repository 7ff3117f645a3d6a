/*
 * Sends retail prompts either to the main form's tip label or to a modal box titled 系统提示. ShowTips
 * uses the label only while the MainForm field holds a form that is not disposed; otherwise it
 * falls back to ShowMessage.
 */
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 零售主界面的提示：ShowTips写在提示栏，ShowMessage弹出提示框
    /// </summary>
    public static class MainFormMessager
    {
        /// <summary>
        /// 零售主界面
        /// </summary>
        public static RetailForm MainForm;

        /// <summary>
        /// 在主界面提示栏显示，主界面未打开时弹出提示框
        /// </summary>
        public static void ShowTips(string message)
        {
            if (MainForm == null || MainForm.IsDisposed)
            {
                ShowMessage(message);
                return;
            }
            MainForm.lblTip.Text = message;
        }

        /// <summary>
        /// 弹出提示框
        /// </summary>
        public static void ShowMessage(string message)
        {
            ExtMessageBox.Show(message, "系统提示");
        }
    }
}
