/*
 * Swaps the handler of the Enter hot key on the buy-back balance form: one method replaces it with
 * null, and the other restores HotKeyEnter.
 */
using System.Windows.Forms;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    public partial class BuyBackBalanceForm
    {
        /// <summary>
        /// 金额框中的回车暂停回车热键：由金额框自己录入一条退款，或在待退为0时确认退货（否则会确认两次）；金额框为空时由回车热键确认
        /// </summary>
        private void BlockHotKeyEnterWhenNotCompleted()
        {
            // The handler is kept only when WaitMoney is 0 or less and the amount box is empty.
            if (Context.WaitMoney > 0 || !string.IsNullOrEmpty(TxtMoneyBox.Text))
                HotKeyRegister.RegisterHotKey(Keys.Enter, null);
        }

        /// <summary>
        /// 恢复回车热键（确认退货）
        /// </summary>
        private void RetryRegisterHotKeyEnter()
        {
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(HotKeyEnter));
        }
    }
}
