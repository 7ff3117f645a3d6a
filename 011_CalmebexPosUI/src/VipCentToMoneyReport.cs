/*
 * Shows the server's point-to-stored-value conversion bills for a date range and an optional card
 * number in a grid. Loading the form sets both dates to today and runs a query, and the Query
 * button and F5 run it again. Each query checks the connection, rejects a start date after the end
 * date, posts the dates, card code, database and POS id to the server, and binds the returned rows
 * to the grid.
 */
using System;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 积分转储值查询：按日期和卡号查询服务器上的积分转储值单
    /// </summary>
    public partial class VipCentToMoneyReport : SkinForm
    {
        public VipCentToMoneyReport()
        {
            InitializeComponent();
            // With auto-generation off, the grid shows only the columns it already defines, not
            // one column per field of the table that Query binds.
            dgvBills.AutoGenerateColumns = false;
        }

        private void VipCentToMoneyReport_Load(object sender, EventArgs e)
        {
            dtpStart.Value = DateTime.Now.Date;
            dtpEnd.Value = DateTime.Now.Date;
            Query();
        }

        private void Query()
        {
            if (!RetailUIUtils.CheckConnectInternet()) return;
            // Only the date parts are compared, so the time on either picker does not matter;
            // equal dates pass and give a one-day range.
            if (dtpStart.Value.Date > dtpEnd.Value.Date)
            {
                ExtMessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["posid"] = PosConfigInfo.ID;
            methodParams["startdate"] = dtpStart.Value.ToString("yyyy-MM-dd");
            methodParams["enddate"] = dtpEnd.Value.ToString("yyyy-MM-dd");
            methodParams["vipcardcode"] = txtVipCardCode.Text.Trim();
            var result = ServerQuery.Post("PosVipPriceService", "GetVipCentToMoneyList", methodParams);
            // On failure the grid keeps the rows from the previous query.
            if (!result.Status)
            {
                ExtMessageBox.Show("连接服务器失败！" + result.ErrMsg);
                return;
            }
            dgvBills.DataSource = ServerQuery.ToTable(result.Value, "billcode", "billdate", "vipcardcode", "bname", "efullname", "changecent", "changemoney", "comment");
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
            // Handled at form level, so F5 refreshes whichever control has focus; returning true
            // stops further handling of the key.
            if (keyData == Keys.F5)
            {
                Query();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
