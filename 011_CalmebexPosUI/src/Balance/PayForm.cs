/*
 * Base for payment dialogs. Derived forms register their keys on HotKeyRegister, attach
 * OnPayMoney_TextChanged to their amount box, set Result on success and call DelayClose, which
 * closes the form with OK one second later. GetPayResult shows the form modally and returns
 * Result, which stays null unless derived code set it. OldPayMoneyText holds the last accepted
 * amount text and is restored when input is rejected. Closing the form stops and disposes any
 * pending close timer.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 支付窗口基类：热键注册、收款金额校验、支付结果返回
    /// </summary>
    public partial class PayForm : PosSkin.SkinForm, IPayer
    {
        /// <summary>
        /// 支付成功后延时关闭，让“支付成功！”停留片刻
        /// </summary>
        private Timer closeTimer;

        public PayForm()
        {
            InitializePayForm();
            // Created here so that derived constructors, which run after this one, can register
            // keys on it.
            this.HotKeyRegister = new HotKey(this);
            this.HotKeyRegister.InitializeInvoke();
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        protected HotKey HotKeyRegister { get; private set; }

        /// <summary>
        /// 支付结果；未支付成功时为 null
        /// </summary>
        public BalanceResult Result { get; set; }

        /// <summary>
        /// 收款金额框中上一次合法的文本
        /// </summary>
        public string OldPayMoneyText { get; set; }

        /// <summary>
        /// 收款金额框文本变化：只保留数字，小数位不超过金额位数，否则恢复上一次合法的文本
        /// </summary>
        protected void OnPayMoney_TextChanged(object sender, EventArgs e)
        {
            // Senders that are not a TextBox are ignored.
            TextBox box = sender as TextBox;
            if (box == null)
                return;
            string text = box.Text;
            if (string.IsNullOrEmpty(text))
            {
                // An emptied box is accepted and becomes the text to fall back to.
                OldPayMoneyText = string.Empty;
                return;
            }
            if (UIHelper.DoBalance.IsNumeric(text))
            {
                int dot = text.IndexOf(".");
                // Counts the characters after the dot; if TotalDigit is 2, "12.345" has three
                // decimals and is cut to "12.34", and setting Text re-enters this handler with the
                // shortened text.
                if (dot != -1 && (text.Length - 1 - dot) > DigitUtils.TotalDigit)
                {
                    OldPayMoneyText = text.Substring(0, dot + 1 + DigitUtils.TotalDigit);
                    box.Text = OldPayMoneyText;
                    // Moves the caret to the end, since replacing Text resets it.
                    box.SelectionStart = OldPayMoneyText.Length;
                    return;
                }
                OldPayMoneyText = text;
            }
            else
            {
                // Rejected text reverts to the last accepted value, or to empty if there is none.
                box.Text = OldPayMoneyText ?? string.Empty;
                box.SelectionStart = box.Text.Length;
            }
        }

        /// <summary>
        /// 提示错误信息
        /// </summary>
        protected void ShowErrorMessage(string message)
        {
            ExtMessageBox.Show(message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 延时一秒后以 OK 关闭窗口
        /// </summary>
        protected void DelayClose()
        {
            if (closeTimer == null)
            {
                closeTimer = new Timer();
                // The timer is built once and reused; its Tick stops it first, so each DelayClose
                // closes the form once.
                closeTimer.Interval = 1000;
                closeTimer.Tick += (sender, e) =>
                {
                    closeTimer.Stop();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                };
            }
            closeTimer.Start();
        }

        /// <summary>
        /// 显示本窗体并返回支付结果
        /// </summary>
        public virtual BalanceResult GetPayResult()
        {
            // Blocks until the form closes; Result is null unless derived code set it.
            this.ShowDialog();
            return Result;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops a pending tick so it cannot fire after the form has closed.
            if (closeTimer != null)
            {
                closeTimer.Stop();
                closeTimer.Dispose();
                closeTimer = null;
            }
            base.OnFormClosed(e);
        }
    }
}
