/*
 * Lets the user tick stores in a grid and hands them back as two comma-joined strings. Load fills
 * the grid from the server. OK, Enter or a double-click all run btnOk_Click. It reads the ticked
 * rows, fills selectedposid and selectedfullname in the same row order and closes with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 适用门店选择：勾选会员卡适用的门店，返回门店ID和名称（以逗号分隔）
    /// </summary>
    public partial class ApplicableStoreSelector : SkinForm
    {
        /// <summary>
        /// 选中门店的ID，以逗号分隔
        /// </summary>
        public string selectedposid = "";
        /// <summary>
        /// 选中门店的名称，以逗号分隔
        /// </summary>
        public string selectedfullname = "";

        public ApplicableStoreSelector()
        {
            InitializeComponent();
            // Only the columns defined on the form are shown, so the fetched table adds no columns
            // of its own.
            dataGridViewPos1.AutoGenerateColumns = false;
        }

        private void ApplicableStoreSelector_Load(object sender, EventArgs e)
        {
            // Without a connection the grid stays empty, and OK then shows the prompt to tick a
            // store.
            if (!RetailUIUtils.CheckConnectInternet()) return;
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            var result = ServerQuery.Post("PosVipPriceService", "GetApplicableStore", methodParams);
            if (!result.Status)
            {
                ExtMessageBox.Show("连接服务器失败！" + result.ErrMsg);
                return;
            }
            dataGridViewPos1.DataSource = ServerQuery.ToTable(result.Value, "posid", "usercode", "fullname");
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is handled at form level and returns true so the grid does not also act on it,
            // and it confirms even while a grid cell has focus.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridViewPos1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a pending tick, so the last box clicked is read with its new value.
            dataGridViewPos1.EndEdit();
            List<string> ids = new List<string>();
            List<string> names = new List<string>();
            foreach (DataGridViewRow row in dataGridViewPos1.Rows)
            {
                // Unticked rows are skipped, and so are rows whose tick cell holds no bool.
                // Example: ticking the rows with posid 3 and 7 gives "3,7" and the two names in
                // that order.
                if (!(row.Cells["colSelected"].Value is bool) || !(bool)row.Cells["colSelected"].Value) continue;
                ids.Add(row.Cells["posid"].Value.ToString());
                names.Add(row.Cells["fullname"].Value.ToString());
            }
            // With nothing ticked the dialog stays open and both strings keep their earlier
            // values.
            if (ids.Count == 0)
            {
                ExtMessageBox.Show("请勾选适用的门店！");
                return;
            }
            selectedposid = string.Join(",", ids.ToArray());
            selectedfullname = string.Join(",", names.ToArray());
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
