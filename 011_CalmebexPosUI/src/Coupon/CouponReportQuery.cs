/*
 * Fetches coupon stock-out and return detail rows for a date range and an optional code through
 * CouponWebService.GetCouponReport. It copies them into a DataTable shaped by the Columns table
 * and binds that table to the grid. Enter or the query button runs Query, and Escape closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosSkin;
using Calmebex.PosUI.Coupon;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 优惠券出库退库明细查询
    /// </summary>
    public partial class CouponReportQuery : SkinForm
    {
        /// <summary>
        /// 查询结果的列名和显示标题
        /// </summary>
        private static readonly string[,] Columns = new string[,]
        {
            { "billcode", "单号" }, { "billdate", "日期" }, { "billtype", "类型" }, { "couponcode", "券编码" },
            { "couponfullname", "券名称" }, { "price", "金额" }, { "efullname", "经手人" }
        };

        /// <summary>
        /// Both pickers start at today, so the first query covers the current day.
        /// </summary>
        public CouponReportQuery()
        {
            InitializeComponent();
            dtpBegin.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;
        }

        private void Query()
        {
            // Only the date parts are compared, so the same day picked with different times
            // passes.
            if (dtpBegin.Value.Date > dtpEnd.Value.Date)
            {
                ExtMessageBox.Show("开始日期不能大于结束日期！", Text);
                return;
            }
            // Dates are sent as yyyy-MM-dd text, and an empty code box sends an empty string.
            List<Dictionary<string, string>> rows = CouponWebService.GetCouponReport(dtpBegin.Value.ToString("yyyy-MM-dd"),
                dtpEnd.Value.ToString("yyyy-MM-dd"), txtCouponCode.Text.Trim());
            // Null signals a failed call. An empty list still builds an empty table and shows 共0条.
            if (rows == null)
            {
                ExtMessageBox.Show("查询失败，请检查网络！", Text);
                return;
            }
            DataTable table = new DataTable();
            for (int i = 0; i < Columns.GetLength(0); i++)
                table.Columns.Add(Columns[i, 0]);
            foreach (Dictionary<string, string> item in rows)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < Columns.GetLength(0); i++)
                {
                    string value;
                    // A key missing from a returned row becomes an empty string, and extra keys
                    // are ignored, so the table holds only the seven listed columns.
                    row[Columns[i, 0]] = item.TryGetValue(Columns[i, 0], out value) ? value : "";
                }
                table.Rows.Add(row);
            }
            dgvReport.DataSource = table;
            // Headers are set after binding because the grid generates its columns from the
            // table's column names, which these lookups by name rely on.
            for (int i = 0; i < Columns.GetLength(0); i++)
                dgvReport.Columns[Columns[i, 0]].HeaderText = Columns[i, 1];
            lblCount.Text = string.Format("共{0}条", table.Rows.Count);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                Query();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Query();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
