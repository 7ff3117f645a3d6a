/*
 * Form for a chosen date that shows whether the day is closed, payment totals by bill type and pay
 * style, and bill counts by type, and that reprints the day-end slip. Load sets the date to today
 * and queries; each date change runs Query again. Query refills both grids and caches the
 * collected tables, which printing reuses along with stock data fetched at print time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 日结明细：按日期查看各销售类型、收款方式的收款和单据数，可重打日结单
    /// </summary>
    public partial class DayBanalcesDetails : SkinForm
    {
        /// <summary>
        /// Holds the result of the last Query and is reused when printing.
        /// </summary>
        private DataTable collectData;
        /// <summary>
        /// The first table feeds the count grid; printing requires a second table that has rows.
        /// </summary>
        private List<DataTable> classItems;

        public DayBanalcesDetails()
        {
            InitializeComponent();
        }

        private void DayBanalcesDetails_Load(object sender, EventArgs e)
        {
            dtpDate.Value = DateTime.Now.Date;
            Query();
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            Query();
        }

        private void Query()
        {
            DateTime date = dtpDate.Value.Date;
            lblState.Text = DayBanalcesManager.GetIsEndOfDay(date) ? "已日结" : "未日结";
            // Null results are replaced with empty containers so the loops below just show
            // nothing.
            collectData = PosMulAccountBLL.GetCollectData(date) ?? new DataTable();
            classItems = PosSaleBillManager.GetBillClassItems(date) ?? new List<DataTable>();

            dgvCollect.Rows.Clear();
            foreach (DataRow row in collectData.Rows)
            {
                int billtype = Convert.ToInt32(row["billtype"]);
                string sumtotal = row["sumtotal"].ToString();
                // Return-bill totals are shown with a leading minus. For example, sumtotal 30.00
                // on a BackBill row displays as -30.00.
                dgvCollect.Rows.Add(EnumDescription.GetFieldText((BillTypes)billtype), row["paystyle"], billtype == (int)BillTypes.BackBill ? "-" + sumtotal : sumtotal);
            }
            dgvCount.Rows.Clear();
            if (classItems.Count > 0)
            {
                foreach (DataRow row in classItems[0].Rows)
                {
                    dgvCount.Rows.Add(EnumDescription.GetFieldText((BillTypes)Convert.ToInt32(row["billtype"])), row["ctn"]);
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing is refused when there are fewer than two tables or the second one is empty.
            if (classItems == null || classItems.Count < 2 || classItems[1].Rows.Count == 0)
            {
                MessageBoxForm.ExtMessageBox.Show("该日没有单据，不能打印！");
                return;
            }
            DateTime date = dtpDate.Value.Date;
            // The label text is passed along so the slip shows the same closed/open status as the
            // screen.
            PrintBill.PrintDayBalancesBill(collectData, classItems, PosSaleBillManager.GetBillStocks(date), date.ToString("yyyy-MM-dd"), lblState.Text);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // A bare P key triggers printing; returning true keeps the key from going any further.
            if (keyData == Keys.P)
            {
                btnPrint_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
