/*
 * Switches the Enter hotkey between confirming the settlement and being held back while the amount
 * box still has a payment to take.
 */
using System.Windows.Forms;

namespace Calmebex.PosUI
{
    public partial class BalanceForm
    {
        /// <summary>
        /// 金额框中的回车暂停回车热键：由金额框自己录入一条收款，或在待收为0时确认结算（否则会确认两次）；金额框为空时由回车热键确认
        /// </summary>
        private void BlockHotKeyEnterWhenNotCompleted()
        {
            // Example: with 0 still owed and an empty box, Enter stays bound to HotKeyEnter; with
            // 12.50 owed, or any text typed, its handler is replaced with null.
            if (Context.WaitMoney > 0 || !string.IsNullOrEmpty(TxtMoneyBox.Text))
                HotKeyRegister.RegisterHotKey(Keys.Enter, null);
        }

        /// <summary>
        /// 恢复回车热键（确认结算）
        /// </summary>
        private void RetryRegisterHotKeyEnter()
        {
            HotKeyRegister.RegisterHotKey(Keys.Enter, HotKeyEnter);
        }
    }
}
