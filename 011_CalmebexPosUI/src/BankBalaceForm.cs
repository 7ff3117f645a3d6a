/*
 * Dialog that takes a bank-card amount, prefilled with the amount still owed. Enter and Escape
 * hotkeys call the confirm and cancel handlers. BankMoney is public, so the entered text can be
 * read from outside the form.
 */
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 描述：主界面银行卡收款，录入刷卡金额
    /// </summary>
    public partial class BankBalaceForm : PosSkin.SkinForm
    {
        private HotKey hotKey;

        public BankBalaceForm(decimal waitMoney)
        {
            InitializeComponent();
            hotKey = new HotKey(this);
            hotKey.InitializeInvoke();
            // The handlers are called with null sender and args, and neither of them reads those
            // values.
            hotKey.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnCancel_LinkClicked(null, null)));
            BankMoney.Text = DigitUtils.ToTotalText(waitMoney);
            this.ActiveControl = BankMoney;
        }

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            decimal money;
            // Rejects text that fails to parse, a zero or negative amount, or text that
            // IsTotalNumeric refuses. For example, "0" or "abc" shows the warning and reselects
            // the text so that the next keystrokes overwrite it.
            if (!decimal.TryParse(BankMoney.Text, out money) || money <= 0m || !UIHelper.DoBalance.IsTotalNumeric(BankMoney.Text))
            {
                ExtMessageBox.Show("请录入正确的刷卡金额！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                BankMoney.SelectAll();
                return;
            }
            // On a modal dialog, setting DialogResult to OK also closes the form.
            this.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
