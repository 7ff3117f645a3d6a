/*
 * Lets a store find delivery bills (type 327) sent into its own warehouse, view each bill's goods,
 * and mark a bill as received. Query posts the date range, the state filter and the store ids,
 * binds the bill list, and then calls ShowDetails for the current row. Row clicks, F5 and a
 * finished check all go through this same query-and-detail path. Checking posts state 4 for the
 * current bill and queries again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 门店配送验收：查询配送到本门店的配送单（单据类型 327），查看明细，验收到货
    /// </summary>
    public partial class DeliveryCheckForm : SkinForm
    {
        /// <summary>
        /// 门店配送单
        /// </summary>
        private const int DeliveryBillType = 327;

        public DeliveryCheckForm()
        {
            InitializeComponent();
            // Both grids bind by DataPropertyName to columns defined in the designer, so
            // auto-generation stays off to avoid duplicate columns.
            dgvBills.AutoGenerateColumns = false;
            dgvDetails.AutoGenerateColumns = false;
        }

        private void DeliveryCheckForm_Load(object sender, EventArgs e)
        {
            // By default the range covers today and the seven days before it. Index 1 selects 未验收,
            // so unreceived bills are listed first.
            dtpStart.Value = DateTime.Now.Date.AddDays(-7);
            dtpEnd.Value = DateTime.Now.Date;
            cmbState.SelectedIndex = 1;
            Query();
        }

        private void Query()
        {
            // Without a connection the query stops here and both grids keep their current
            // contents.
            if (!RetailUIUtils.CheckConnectInternet()) return;
            // inkid limits results to bills received into this store's warehouse. State index 0
            // (全部) sends an empty billstate.
            Dictionary<string, object> query = new Dictionary<string, object>
            {
                { "startdate", dtpStart.Value.ToString("yyyy-MM-dd") },
                { "enddate", dtpEnd.Value.ToString("yyyy-MM-dd") },
                { "applyeid", "" },
                { "outkid", "" },
                { "inkid", PosConfigInfo.KID.ToString() },
                // 未验收为原始单据（0），已验收为 4
                { "billstate", cmbState.SelectedIndex == 1 ? "0" : cmbState.SelectedIndex == 2 ? "4" : "" },
                { "sid", PosConfigInfo.SID },
                { "billtype", DeliveryBillType }
            };
            JsonData methodParams = new JsonData();
            // The filter dictionary travels as one JSON string inside queryparamjson, not as
            // separate fields.
            methodParams["queryparamjson"] = JsonUtils<Dictionary<string, object>>.ToJson(query);
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["eid"] = UserInfo.EID;
            var result = ServerQuery.Post("PosTransferGoodsService", "GetBillList", methodParams);
            if (!result.Status)
            {
                ExtMessageBox.Show("连接服务器失败！" + result.ErrMsg);
                return;
            }
            // ToTable takes the same column names the bill grid binds to. The detail grid is then
            // refreshed for whichever row is current after rebinding.
            dgvBills.DataSource = ServerQuery.ToTable(result.Value, "billnumberid", "billcode", "billdate", "kfullname", "kfullnamein", "billstatename", "explain");
            ShowDetails();
        }

        private void dgvBills_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowDetails();
        }

        private void ShowDetails()
        {
            // With no current row, for example after an empty result, the detail grid is cleared
            // instead of still showing an older bill.
            if (dgvBills.CurrentRow == null)
            {
                dgvDetails.DataSource = null;
                return;
            }
            JsonData methodParams = new JsonData();
            methodParams["billnumberid"] = dgvBills.CurrentRow.Cells["billnumberid"].Value.ToString();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["eid"] = UserInfo.EID;
            methodParams["billtype"] = DeliveryBillType;
            var result = ServerQuery.Post("PosTransferGoodsService", "GetBillDetailList", methodParams);
            // A failed detail request clears the grid silently, without a message.
            dgvDetails.DataSource = result.Status ? ServerQuery.ToTable(result.Value, "usercode", "fullname", "standard", "type", "baseunit", "qty", "premark") : null;
        }

        /// <summary>
        /// 验收当前配送单
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (dgvBills.CurrentRow == null) return;
            // An already received bill is detected by its billstatename text, not by a state code.
            if (dgvBills.CurrentRow.Cells["billstatename"].Value.ToString() == "已验收")
            {
                ExtMessageBox.Show("该配送单已经验收！");
                return;
            }
            string billcode = dgvBills.CurrentRow.Cells["billcode"].Value.ToString();
            if (ExtMessageBox.Show("确定验收配送单【" + billcode + "】吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            JsonData methodParams = new JsonData();
            methodParams["billnumberid"] = dgvBills.CurrentRow.Cells["billnumberid"].Value.ToString();
            // "4" is the same code the query sends for 已验收, so after the next query the bill no
            // longer matches the 未验收 filter.
            methodParams["billstate"] = "4";
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["eid"] = UserInfo.EID;
            methodParams["kid"] = PosConfigInfo.KID.ToString();
            var result = ServerQuery.Post("PosTransferGoodsService", "ChageState", methodParams);
            if (!result.Status)
            {
                ExtMessageBox.Show("连接服务器失败！" + result.ErrMsg);
                return;
            }
            Dictionary<string, string> reply = JsonUtils<Dictionary<string, string>>.FromJson(result.Value);
            Log.InfoFormat("操作员【{0}】验收配送单【{1}】：{2}", UserInfo.FullName, billcode, reply["message"]);
            ExtMessageBox.Show(reply["message"]);
            // Querying again reloads both grids, so the checked bill appears with its new state.
            Query();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Query();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F5 and F8 are handled here before the focused control gets them, matching the 查询 and
            // 验收 buttons.
            if (keyData == Keys.F5)
            {
                Query();
                return true;
            }
            if (keyData == Keys.F8)
            {
                btnCheck_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
