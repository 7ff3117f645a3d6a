/*
 * Collects the filters for a cash in/out query: a date range, a cashier and a type. The
 * constructor binds the cashier list and sets the defaults. Enter and the query button share one
 * handler, which checks the dates and then writes the filters as strings into queryParameter for
 * the caller to read after OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 出入款查询条件：日期范围、收银员、类型；确定后 queryParameter 中是查询条件
    /// </summary>
    public partial class InOutMoneyInput : SkinForm
    {
        /// <summary>
        /// 查询条件：StartTime、EndTime（yyyy-MM-dd）、UserCode（空为全部）、Type（空全部，0 入款，1 出款）
        /// </summary>
        public Dictionary<string, string> queryParameter = new Dictionary<string, string>();

        public InOutMoneyInput()
        {
            InitializeComponent();
            // The selected row is later read for eid as well as usercode, so this table must carry
            // both columns.
            DataTable users = new PosBLL.Employee().GetAllLoginUser(true);
            cmbEmployee.DisplayMember = "fullname";
            cmbEmployee.ValueMember = "usercode";
            cmbEmployee.DataSource = users;
            // If the table is null or empty, no cashier is preselected.
            if (users != null && users.Rows.Count > 0)
            {
                // “所有收银员”在最后一行
                cmbEmployee.SelectedIndex = users.Rows.Count - 1;
            }
            cmbType.SelectedIndex = 0;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the dates are compared, so a start and end on the same day passes.
            if (dtpStart.Value.Date > dtpEnd.Value.Date)
            {
                // After this message the dictionary is left unchanged and the form stays open.
                MessageBoxForm.ExtMessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            DataRowView user = cmbEmployee.SelectedItem as DataRowView;
            queryParameter["StartTime"] = dtpStart.Value.ToString("yyyy-MM-dd");
            queryParameter["EndTime"] = dtpEnd.Value.ToString("yyyy-MM-dd");
            // No selection, or a row whose eid is 0, gives an empty UserCode, meaning all
            // cashiers.
            queryParameter["UserCode"] = user == null || Convert.ToInt32(user["eid"]) == 0 ? "" : user["usercode"].ToString();
            // Index 0 (全部) gives "", 入款 gives "0" and 出款 gives "1", the same Type codes SaveMoney
            // writes for intake and payout.
            queryParameter["Type"] = cmbType.SelectedIndex == 0 ? "" : (cmbType.SelectedIndex - 1).ToString();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
