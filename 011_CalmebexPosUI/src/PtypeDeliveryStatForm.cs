/*
 * Queries the server for per-product delivery quantities and amounts over a date range, with an
 * optional product filter, and shows the rows in a grid with totals underneath. Load sets the
 * default range. The query button and F5 both call Query. Query checks connectivity, validates the
 * dates, posts JSON parameters, turns the reply into a DataTable, binds it and sums it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 商品配送统计：按日期和商品统计配送到本门店的数量和金额
    /// </summary>
    public partial class PtypeDeliveryStatForm : SkinForm
    {
        public PtypeDeliveryStatForm()
        {
            InitializeComponent();
            // The grid shows only the designer columns, matched by DataPropertyName. Any extra
            // columns in the returned table stay hidden.
            dgvStat.AutoGenerateColumns = false;
        }

        private void PtypeDeliveryStatForm_Load(object sender, EventArgs e)
        {
            // Defaults to the first day of the current month. On day 17, for example, it adds -16
            // days.
            dtpStart.Value = DateTime.Now.Date.AddDays(1 - DateTime.Now.Day);
            dtpEnd.Value = DateTime.Now.Date;
        }

        private void Query()
        {
            if (!RetailUIUtils.CheckConnectInternet()) return;
            // Only the date parts are compared, so the same day for both dates is allowed.
            if (dtpStart.Value.Date > dtpEnd.Value.Date)
            {
                ExtMessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["eid"] = UserInfo.EID;
            methodParams["kid"] = PosConfigInfo.KID.ToString();
            methodParams["startdate"] = dtpStart.Value.ToString("yyyy-MM-dd");
            methodParams["enddate"] = dtpEnd.Value.ToString("yyyy-MM-dd");
            methodParams["filter"] = txtFilter.Text.Trim();
            var result = ServerQuery.Post("PosTransferGoodsService", "GetPtypeDeliveryStat", methodParams);
            if (!result.Status)
            {
                ExtMessageBox.Show("连接服务器失败！" + result.ErrMsg);
                return;
            }
            DataTable table = ServerQuery.ToTable(result.Value, "usercode", "fullname", "standard", "type", "unitname", "qty", "total");
            dgvStat.DataSource = table;
            // Values that fail to parse, such as empty cells, are left out of the sums. Their rows
            // still count toward the product count.
            decimal qty = 0, total = 0, value;
            foreach (DataRow row in table.Rows)
            {
                if (decimal.TryParse(row["qty"].ToString(), out value)) qty += value;
                if (decimal.TryParse(row["total"].ToString(), out value)) total += value;
            }
            // The amount is shown to two decimals. The quantity is shown as the decimal's default
            // text.
            lblSum.Text = string.Format("合计：{0}种商品，数量 {1}，金额 {2}", table.Rows.Count, qty, total.ToString("0.00"));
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
            // F5 is caught at form level, so it queries whichever control has focus.
            if (keyData == Keys.F5)
            {
                Query();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
