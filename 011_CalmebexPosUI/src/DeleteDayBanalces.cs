/*
 * A dialog that lists recent day-end (日结) records and, once the user confirms, removes the latest
 * one through DayBanalcesManager. Pressing Enter or OK runs the deletion. A deletion then clears
 * all cached lists, logs the operator and the row count, and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 日结删除：列出最近的日结记录，删除最近一次日结
    /// </summary>
    public partial class DeleteDayBanalces : SkinForm
    {
        private readonly DayBanalcesManager manager = new DayBanalcesManager();

        public DeleteDayBanalces()
        {
            InitializeComponent();
            dgvDays.AutoGenerateColumns = false;
        }

        private void DeleteDayBanalces_Load(object sender, EventArgs e)
        {
            dgvDays.DataSource = manager.GetDayBanalcesForTwo();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is caught here before the focused control sees it, so pressing it anywhere,
            // even inside the grid, acts as OK.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvDays.RowCount == 0)
            {
                ExtMessageBox.Show("没有日结记录！");
                return;
            }
            // The prompt shows the first grid row's date, but DeleteMaxDayBanalces picks the
            // record to remove. The two agree only when the list puts the latest day first.
            string ofDay = Convert.ToDateTime(dgvDays.Rows[0].Cells["OfDay"].Value).ToString("yyyy-MM-dd");
            if (ExtMessageBox.Show("确定删除【" + ofDay + "】的日结吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            int count = manager.DeleteMaxDayBanalces();
            // Clearing every cache makes later screens reload their data instead of showing the
            // removed day-end.
            CacheList.InvalidateAllCache();
            Log.InfoFormat("操作员【{0}】删除了【{1}】的日结，共{2}条", UserInfo.FullName, ofDay, count);
            ExtMessageBox.Show("日结删除成功！");
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
