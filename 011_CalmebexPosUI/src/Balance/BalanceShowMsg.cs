/*
 * Shows the amount due, the amount received and the change after a settlement. The caller sets the
 * three string properties, and optionally the captions through setLabel, before showing it. Enter
 * and Escape both go to the confirm handler, so the dialog always closes with DialogResult.OK.
 */
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 描述：结算完成后显示应收、实收、找零
    /// </summary>
    public partial class BalanceShowMsg : PosSkin.SkinForm
    {
        private HotKey hotKey;

        public BalanceShowMsg()
        {
            InitializeComponent();
            // The HotKey helper is tied to this form, and InitializeInvoke runs before any key is
            // registered.
            hotKey = new HotKey(this);
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
            // Escape is mapped to confirm as well, so there is no key path that leaves with a
            // result other than OK.
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        public string AccountsMoney
        {
            get { return LabelAccountsMoney.Text; }
            set { LabelAccountsMoney.Text = value; }
        }

        /// <summary>
        /// 实收金额
        /// </summary>
        public string DeposMoney
        {
            get { return LabelDeposMoney.Text; }
            set { LabelDeposMoney.Text = value; }
        }

        /// <summary>
        /// 找零金额
        /// </summary>
        public string ChangeMoney
        {
            get { return LabelChangeMoney.Text; }
            set { LabelChangeMoney.Text = value; }
        }

        /// <summary>
        /// 设置应收、实收的标题（退货时为“应退”、“已退”）
        /// </summary>
        public void setLabel(string accountsCaption, string deposCaption)
        {
            // Appends a full-width colon, so "应退" is shown as "应退：".
            labelAccounts.Text = accountsCaption + "：";
            labelDepos.Text = deposCaption + "：";
        }

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
