/*
 * Lets the cashier split the amount still owed across several bank accounts in a grid, then
 * returns one payment result per account with a non-zero amount. The constructor stores the owed
 * amount and binds Escape and F5 to cancel and confirm. GetPayResultCollection fills the grid from
 * the account data source, pre-filling amounts from earlier results, and shows the form modally.
 * Each finished cell edit is validated and the total re-summed. Confirm rebuilds payResults from
 * the grid and closes with OK, which hands that list to the caller; cancel makes the caller get an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 描述：多帐户收款，按银行帐户分别录入金额
    /// </summary>
    public partial class MultAccountPay : PosSkin.SkinForm
    {
        /// <summary>
        /// 多帐户收款记录的备注
        /// </summary>
        public const string MultAccountReMark = "多账户";

        private HotKey hotKey;
        /// <summary>
        /// The limit the grid total may not exceed when confirming.
        /// </summary>
        private decimal waitMoney;
        /// <summary>
        /// Filled only by the confirm handler, and returned by GetPayResultCollection only when the
        /// dialog ends with OK.
        /// </summary>
        private List<BalanceResult> payResults = new List<BalanceResult>();

        public MultAccountPay(decimal waitMoney)
        {
            InitializeComponent();
            this.waitMoney = waitMoney;
            // Rows are added by hand below, and cells are addressed by the names nId, FullName and
            // Money.
            this.AccountGrid.AutoGenerateColumns = false;
            hotKey = new HotKey(this);
            hotKey.InitializeInvoke();
            // Both handlers are called with null arguments, which neither one reads.
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnCancel_LinkClicked(null, null)));
            hotKey.RegisterHotKey(Keys.F5, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
            LabelWaitMoney.Text = DigitUtils.ToTotalText(waitMoney);
        }

        /// <summary>
        /// 显示多帐户收款窗口，返回各帐户的收款结果
        /// </summary>
        /// <param name="existingResults">已录入的多帐户收款结果（其金额预先填入）</param>
        public List<BalanceResult> GetPayResultCollection(List<BalanceResult> existingResults)
        {
            // The returned table must have nId and FullName columns and may also have an IsBank
            // column.
            IMultAccountPayService service = AbstractDALFactory<IMultAccountPayService>.ChooseFactory();
            DataTable accounts = service.GetAcItemsDataSource();
            // Clearing first keeps a repeated call from stacking duplicate rows.
            AccountGrid.Rows.Clear();
            if (accounts != null)
            {
                foreach (DataRow dr in accounts.Rows)
                {
                    // When an IsBank column exists, only rows whose value reads "1" are listed;
                    // without that column, every account is listed.
                    if (accounts.Columns.Contains("IsBank") && dr["IsBank"].ToString() != "1")
                        continue;
                    int atypeId = Convert.ToInt32(dr["nId"]);
                    // Finds the earlier result for the same account ID, so reopening shows what
                    // was entered before; if several match, Find takes the first.
                    BalanceResult existing = existingResults == null ? null : existingResults.Find(item => item.ATypeID == atypeId);
                    int index = AccountGrid.Rows.Add();
                    AccountGrid.Rows[index].Cells["nId"].Value = atypeId;
                    AccountGrid.Rows[index].Cells["FullName"].Value = dr["FullName"].ToString();
                    // An account with no earlier result starts blank, and blank counts as zero in
                    // the sum and on confirm.
                    AccountGrid.Rows[index].Cells["Money"].Value = existing == null ? string.Empty : DigitUtils.ToTotalText(existing.Money);
                }
            }
            // Shows the pre-filled total before the dialog opens.
            SumMoney();
            if (this.ShowDialog() != DialogResult.OK)
                return new List<BalanceResult>();
            return payResults;
        }

        /// <summary>
        /// 合计录入金额
        /// </summary>
        private decimal SumMoney()
        {
            // Null or unparsable cells are skipped, so cells "10", "" and "5.5" total 15.5; the
            // total is returned so confirm can compare it with waitMoney.
            decimal total = 0m;
            foreach (DataGridViewRow row in AccountGrid.Rows)
            {
                decimal money;
                if (row.Cells["Money"].Value != null && decimal.TryParse(row.Cells["Money"].Value.ToString(), out money))
                    total += money;
            }
            LabelTotalMoney.Text = DigitUtils.ToTotalText(total);
            return total;
        }

        private void AccountGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = AccountGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            decimal money;
            string text = cell.Value == null ? string.Empty : cell.Value.ToString().Trim();
            // Blank text is allowed; any other text must pass both IsTotalNumeric and decimal
            // parsing, or the cell is emptied after the message.
            if (text != string.Empty && (!UIHelper.DoBalance.IsTotalNumeric(text) || !decimal.TryParse(text, out money)))
            {
                ExtMessageBox.Show("请录入正确的金额！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cell.Value = string.Empty;
            }
            // Re-summing after every edit keeps the total label current, including after a bad
            // entry was cleared.
            SumMoney();
        }

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Commits any cell still in edit mode, such as when F5 is pressed mid-typing, so its
            // value is counted.
            AccountGrid.EndEdit();
            // Only overpaying is blocked; with 100 owed, entries of 30 and 50 are accepted and
            // give two results totalling 80.
            if (SumMoney() > waitMoney)
            {
                ExtMessageBox.Show("收款金额不能超过待收金额！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A fresh list keeps a second confirm from carrying over earlier entries.
            payResults = new List<BalanceResult>();
            foreach (DataGridViewRow row in AccountGrid.Rows)
            {
                decimal money;
                // Zero, blank and unparsable amounts produce no result.
                if (row.Cells["Money"].Value == null || !decimal.TryParse(row.Cells["Money"].Value.ToString(), out money) || money == 0m)
                    continue;
                // Each result takes its account ID and name from the row, the fixed remark
                // MultAccountReMark and a VipCardId of -1.
                payResults.Add(new BalanceResult()
                {
                    ATypeID = Convert.ToInt32(row.Cells["nId"].Value),
                    Money = money,
                    Style = PayStyle.MultipleBankCard,
                    STyleName = row.Cells["FullName"].Value.ToString(),
                    ReMark = MultAccountReMark,
                    CanReplace = true,
                    VipCardId = -1
                });
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
