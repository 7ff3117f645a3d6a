/*
 * A dialog that gathers a date range and a cashier for the shift-handover query. The constructor
 * loads the selectable users. OK, or Enter anywhere, checks that the range is valid and builds a
 * string parameter dictionary. It then hides this form, shows ClearPosReport modally, and closes
 * with OK once the report is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 交班查询条件：日期范围、收银员；确定后打开交班查询报表
    /// </summary>
    public partial class QueryClearPosInput : SkinForm
    {
        public QueryClearPosInput()
        {
            InitializeComponent();
            DataTable users = new PosBLL.Employee().GetAllLoginUser(true);
            cmbEmployee.DisplayMember = "fullname";
            cmbEmployee.ValueMember = "usercode";
            cmbEmployee.DataSource = users;
            if (users != null && users.Rows.Count > 0)
            {
                // Preselects the last row of the user list.
                cmbEmployee.SelectedIndex = users.Rows.Count - 1;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter runs the query whichever control has focus, including the open combo box.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dtpStart.Value.Date > dtpEnd.Value.Date)
            {
                MessageBoxForm.ExtMessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            DataRowView user = cmbEmployee.SelectedItem as DataRowView;
            // No selection, or a row whose eid is 0, means all cashiers, so UserCode and Employee
            // are sent as empty strings.
            bool all = user == null || Convert.ToInt32(user["eid"]) == 0;
            Dictionary<string, string> queryParameter = new Dictionary<string, string>();
            queryParameter["UserCode"] = all ? "" : user["usercode"].ToString();
            queryParameter["Employee"] = all ? "" : user["fullname"].ToString();
            // Only the date part is passed; the time of day in either picker is dropped.
            queryParameter["StartTime"] = dtpStart.Value.ToString("yyyy-MM-dd");
            queryParameter["EndTime"] = dtpEnd.Value.ToString("yyyy-MM-dd");
            // The form is hidden so that only the report is visible. The using block disposes the
            // report once its dialog closes.
            this.Hide();
            using (ClearPosReport report = new ClearPosReport(queryParameter))
            {
                report.ShowDialog();
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
