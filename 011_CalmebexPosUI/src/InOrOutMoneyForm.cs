/*
 * Shows the pending cash-in and cash-out rows supplied through gridDataSource. When confirmed, it
 * walks them in order, and for each row it saves a cash detail, adjusts the cash-box balance and
 * prints a numbered slip. The caller must fill gridDataSource before the form loads, because Load
 * copies the rows into the grid only once. isOk stops a second save when both Enter and the button
 * fire, and the form closes with OK only after every row has been processed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 出入款确认：显示本次出入款，确定后记入钱箱流水和收银明细并打印出入款小票（打开钱箱）
    /// </summary>
    public partial class InOrOutMoneyForm : SkinForm
    {
        /// <summary>
        /// 本次出入款，每项是一个 ArrayList：职员编号、职员名称、类型（入款/出款）、时间、POS机编号、POS机名称、金额
        /// </summary>
        public IList gridDataSource = new ArrayList();

        /// <summary>
        /// 已确定并保存
        /// </summary>
        public bool isOk = false;

        public InOrOutMoneyForm()
        {
            InitializeComponent();
        }

        private void InOrOutMoneyForm_Load(object sender, EventArgs e)
        {
            // Each ArrayList's element order must match the grid's column order, because ToArray
            // is passed positionally to Rows.Add.
            foreach (ArrayList row in gridDataSource)
            {
                dgvMoney.Rows.Add(row.ToArray());
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter confirms from anywhere on the form and goes through the same guarded handler
            // as the button.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Once saved, further Enter presses or clicks do nothing, so no row is recorded or
            // printed twice.
            if (isOk) return;
            int serialNo = 0;
            foreach (ArrayList row in gridDataSource)
            {
                // serialNo is 1-based in row order, so three rows print slips numbered 1, 2 and 3.
                serialNo++;
                string type = row[2].ToString();
                // Convert.ToDecimal throws on a non-numeric amount, and any rows before it have
                // already been saved and printed.
                decimal money = Convert.ToDecimal(row[6]);
                SaveMoney(type, money, row[3].ToString());
                PrintBill.PrintInOutMoneyBill(new InOutMoneyEntity
                {
                    SerialNo = serialNo,
                    UserCode = row[0].ToString(),
                    Employee = row[1].ToString(),
                    State = type,
                    Time = row[3].ToString(),
                    PosNumber = row[4].ToString(),
                    PosFullName = row[5].ToString(),
                    Total = money
                }, true);
            }
            isOk = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 记一条收银明细（Type 0 入款、1 出款，出款金额记为负数），并调整钱箱金额（每个经营日一行）
        /// </summary>
        private static void SaveMoney(string type, decimal money, string time)
        {
            // Any type other than exactly 入款 is treated as a payout.
            bool isIn = type == "入款";
            // A payout of 50 becomes a total of -50, and an intake of 50 stays 50.
            decimal total = isIn ? money : -money;
            // flowDate is today's local date, not the row's time; the row's time goes into
            // Datetime instead.
            string flowDate = DateTime.Now.ToString("yyyy-MM-dd");
            PosCashDetailManager.AddPosCashDetail(new PosCashDetail
            {
                Datetime = time,
                FlowDate = flowDate,
                Total = total,
                EID = UserInfo.EID,
                OperatorID = UserInfo.EID,
                Type = isIn ? 0 : 1,
                Comment = type
            });
            PosCashFlow cash = PosCashFlowManager.GetCurrentPosCash();
            // With a current balance of 200 and a payout of -50, the new balance is 150.
            decimal cashTotal = cash.CashTotal + total;
            // The count check keeps an empty flow table out of the update branch, and a latest row
            // dated earlier than today also takes the insert branch.
            if (PosCashFlowManager.GetPosCashFlowCount() > 0 && cash.FlowDate == flowDate)
            {
                PosCashFlowManager.UpdatePosCashFlow(new PosCashFlow { FlowDate = flowDate, CashTotal = cashTotal });
            }
            else
            {
                // 今天还没有钱箱记录：带入上一天的余额新增一行
                PosCashFlowManager.AddPosCashFlow(new PosCashFlow { FlowDate = flowDate, CashTotal = cashTotal });
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
