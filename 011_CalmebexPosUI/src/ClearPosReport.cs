/*
 * Shows handover (shift) statistics for this POS terminal in a read-only grid and prints the
 * selected row as a handover bill. On load, entities from ClearPosManager.GetClearPosData,
 * filtered by the parameters given to the constructor, are written one row each, and each row
 * keeps its entity in Tag. Amounts appear as "0.00" strings, or as "***" when the common system
 * setting hides them. Printing, from the P key or the print button, rebuilds an entity from the
 * current row's cells and passes it to PrintBill. Esc or the cancel button closes the form, and
 * the print permission controls both the print button and the P key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 交班统计表
    /// </summary>
    public partial class ClearPosReport : Calmebex.PosSkin.SkinForm
    {
        /// <summary>
        /// Hotkey helper bound to this form; both constructors register Escape on it so that it
        /// calls HotKeyEsc.
        /// </summary>
        protected HotKey hotKey = new HotKey();
        /// <summary>
        /// Filter passed unchanged to ClearPosManager.GetClearPosData on load; the parameterless
        /// constructor leaves it null.
        /// </summary>
        private Dictionary<string, string> queryParameter;
        /// <summary>
        /// Builds the form with no query parameters; otherwise it runs the same steps as the
        /// constructor below.
        /// </summary>
        public ClearPosReport()
        {
            InitializeComponent();
            this.KeyPreview = true;
            hotKey.FormObj = this;
            // In the designer's column order, indexes 29 and 30 are CustomPay1Money and
            // CustomPay2Money, so those headers take the configured payment names; inserting or
            // moving a column before them would rename the wrong columns.
            dgvClearPos.Columns[29].HeaderCell.Value = PosConfigInfo.CustomPayName1;
            dgvClearPos.Columns[30].HeaderCell.Value = PosConfigInfo.CustomPayName2;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(HotKeyEsc));
        }
        public ClearPosReport(Dictionary<string, string> _queryParameter)
        {
            InitializeComponent();
            // Stored before the form loads, because ClearPosReport_Load reads it.
            queryParameter = _queryParameter;
            this.KeyPreview = true;
            hotKey.FormObj = this;
            dgvClearPos.Columns[29].HeaderCell.Value = PosConfigInfo.CustomPayName1;
            dgvClearPos.Columns[30].HeaderCell.Value = PosConfigInfo.CustomPayName2;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(HotKeyEsc));
        }
        /// <summary>
        /// Runs on Escape through the hotkey helper and from the cancel button.
        /// </summary>
        void HotKeyEsc()
        {
            this.Close();
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the bare P key matches; with a modifier such as Shift, keyData differs and the
            // key goes to the base handler.
            if (keyData == Keys.P)
            {
                // Without print permission the key is still consumed by returning true, so it
                // reaches no control, but nothing is printed.
                if (!Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT)
                {
                    return true;
                }
                HotKeyPrint();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void HotKeyPrint()
        {
            DataGridViewRow dgvr = dgvClearPos.CurrentRow;
            // An empty grid has no current row, so there is nothing to print.
            if (dgvr == null)
            {
                return;
            }
            // Tag holds the entity stored on load; it supplies the real amounts for cells that
            // show "***".
            ClearPosEntity entity = (ClearPosEntity)dgvr.Tag;

            // IsClear is always sent as 1, whatever the row's handover status shows. Amounts are
            // read from the "0.00" strings written on load, e.g. "12.50" gives 12.50; a cell
            // showing "***" takes the amount from the row's entity.
            PrintBill.PrintClearPosBill(new ClearPosEntity
            {
                EID = Convert.ToInt32(dgvr.Cells["EID"].Value),
                Usercode = dgvr.Cells["UserCode"].Value.ToString(),
                Employee = dgvr.Cells["Employee"].Value.ToString(),
                StartTime = dgvr.Cells["StartTime"].Value.ToString(),
                EndTime = dgvr.Cells["EndTime"].Value.ToString(),
                PosNumber = dgvr.Cells["PosNumber"].Value.ToString(),
                PosFullName = dgvr.Cells["PosFullName"].Value.ToString(),
                InMoney = CellMoney(dgvr, "CashInMoney", entity.InMoney),
                TotalMoney = CellMoney(dgvr, "TotalMoney", entity.TotalMoney),
                PreferenceMoney = CellMoney(dgvr, "PreferenceMoney", entity.PreferenceMoney),
                TotalInMoney = CellMoney(dgvr, "TotalInMoney", entity.TotalInMoney),
                OutMoney = CellMoney(dgvr, "CashOutMoney", entity.OutMoney),
                DifferenceMoney = CellMoney(dgvr, "CashDiffMoney", entity.DifferenceMoney),
                AlipayMoney = CellMoney(dgvr, "AliPayMoney", entity.AlipayMoney),
                WxpayMoney = CellMoney(dgvr, "WxPayMoney", entity.WxpayMoney),
                AllInpayMoney = CellMoney(dgvr, "AllInpayMoney", entity.AllInpayMoney),
                JFPayMoney = CellMoney(dgvr, "JFPayMoney", entity.JFPayMoney),
                BankMoney = CellMoney(dgvr, "BankMoney", entity.BankMoney),
                CashMoney = CellMoney(dgvr, "CashMoney", entity.CashMoney),
                ChangeMoney = CellMoney(dgvr, "ChangeMoney", entity.ChangeMoney),
                DealBTypeMoney = CellMoney(dgvr, "DealBTypeMoney", entity.DealBTypeMoney),
                VipCardMoney = CellMoney(dgvr, "VipCardMoney", entity.VipCardMoney),
                VipCardChargeMoney = CellMoney(dgvr, "VipCardChargeMoney", entity.VipCardChargeMoney),
                PreMoney = CellMoney(dgvr, "PreMoney", entity.PreMoney),
                CouponPayMoney = CellMoney(dgvr, "CouponPayMoney", entity.CouponPayMoney),
                CouponOutMoney = CellMoney(dgvr, "CouponOutMoney", entity.CouponOutMoney),
                CustomPay1Money = CellMoney(dgvr, "CustomPay1Money", entity.CustomPay1Money),
                CustomPay2Money = CellMoney(dgvr, "CustomPay2Money", entity.CustomPay2Money),
                IsClear = 1
            });
        }

        /// <summary>
        /// Returns the amount to print for one cell. A cell holding the string "***" yields the
        /// fallback amount from the entity. Any other value goes through Convert.ToDecimal, which
        /// parses strings with the current culture and gives 0 for a null cell.
        /// </summary>
        private static decimal CellMoney(DataGridViewRow dgvr, string column, decimal amount)
        {
            object value = dgvr.Cells[column].Value;
            return "***".Equals(value) ? amount : Convert.ToDecimal(value);
        }

        private void ClearPosReport_Load(object sender, EventArgs e)
        {
            // The button follows the same permission that ProcessCmdKey checks before printing on
            // P.
            btnPrint.Visible = Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT;
            List<ClearPosEntity> clearPosDatas = ClearPosManager.GetClearPosData(queryParameter);
            // A null result leaves the grid empty, and printing then finds no current row.
            if (clearPosDatas == null)
            {
                return;
            }

            foreach (ClearPosEntity entity in clearPosDatas)
            {
                // Rows.Add() appends one blank row and returns its index, which is used to fill
                // that row by column name.
                int index = dgvClearPos.Rows.Add();  //新建行
                DataGridViewRow dgvr = dgvClearPos.Rows[index];
                // Keeps the entity so that HotKeyPrint can recover amounts masked as "***".
                dgvr.Tag = entity;
                dgvr.Cells["Eid"].Value = entity.EID;
                dgvr.Cells["UserCode"].Value = entity.Usercode;
                dgvr.Cells["Employee"].Value = entity.Employee;
                dgvr.Cells["StartTime"].Value = entity.StartTime;

                dgvr.Cells["EndTime"].Value = entity.EndTime;
                // PosNumber and PosFullname come from this terminal's configuration, not from the
                // entity, so every row shows the same terminal.
                dgvr.Cells["PosNumber"].Value = PosConfigInfo.UserCode;
                dgvr.Cells["PosFullname"].Value = PosConfigInfo.FullName;


                // The common system setting is read again for each row before that row's amounts
                // are written.
                PosComSysSataMD normalComSys = PosComSysdataManager.GetNormalConfigInfo();

                // A value of 1 masks every money cell listed below with "***"; any other value
                // shows the amounts.
                if (normalComSys.NotShowClearposMoney == 1)
                {
                    dgvr.Cells["TotalMoney"].Value = "***";
                    dgvr.Cells["PreMoney"].Value = "***";
                    dgvr.Cells["PreferenceMoney"].Value = "***";
                    dgvr.Cells["TotalInMoney"].Value = "***";
                    dgvr.Cells["BankMoney"].Value = "***";
                    dgvr.Cells["VipCardMoney"].Value = "***";
                    dgvr.Cells["WxPayMoney"].Value = "***";
                    dgvr.Cells["JFPayMoney"].Value = "***";
                    dgvr.Cells["CashMoney"].Value = "***";
                    dgvr.Cells["DealBTypeMoney"].Value = "***";
                    dgvr.Cells["AliPayMoney"].Value = "***";
                    dgvr.Cells["CashInMoney"].Value = "***";
                    dgvr.Cells["ChangeMoney"].Value = "***";
                    dgvr.Cells["CashDiffMoney"].Value = "***";
                    dgvr.Cells["CashOutMoney"].Value = "***";
                    dgvr.Cells["saveinczmoney"].Value = "***";
                    dgvr.Cells["CashTotalMoney"].Value = "***";
                    dgvr.Cells["VipCardChargeMoney"].Value = "***";
                    dgvr.Cells["CouponPayMoney"].Value = "***";
                    dgvr.Cells["CouponOutMoney"].Value = "***";
                    dgvr.Cells["CustomPay1Money"].Value = "***";
                    dgvr.Cells["CustomPay2Money"].Value = "***";
                }
                else
                {
                    // Each amount is written with two decimals, e.g. 7.5 shows as "7.50";
                    // HotKeyPrint converts these strings back to numbers when printing.
                    dgvr.Cells["TotalMoney"].Value = entity.TotalMoney.ToString("0.00");
                    dgvr.Cells["PreMoney"].Value = entity.PreMoney.ToString("0.00");
                    dgvr.Cells["PreferenceMoney"].Value = entity.PreferenceMoney.ToString("0.00");
                    dgvr.Cells["TotalInMoney"].Value = entity.TotalInMoney.ToString("0.00");

                    dgvr.Cells["BankMoney"].Value = entity.BankMoney.ToString("0.00");
                    dgvr.Cells["VipCardMoney"].Value = entity.VipCardMoney.ToString("0.00");
                    dgvr.Cells["WxPayMoney"].Value = entity.WxpayMoney.ToString("0.00");
                    dgvr.Cells["JFPayMoney"].Value = entity.JFPayMoney.ToString("0.00");
                    dgvr.Cells["CashMoney"].Value = entity.CashMoney.ToString("0.00");
                    dgvr.Cells["DealBTypeMoney"].Value = entity.DealBTypeMoney.ToString("0.00");
                    dgvr.Cells["AliPayMoney"].Value = entity.AlipayMoney.ToString("0.00");
                    dgvr.Cells["AllInpayMoney"].Value = entity.AllInpayMoney.ToString("0.00");
                    dgvr.Cells["CashInMoney"].Value = entity.InMoney.ToString("0.00");
                    dgvr.Cells["ChangeMoney"].Value = entity.ChangeMoney.ToString("0.00");
                    dgvr.Cells["CashDiffMoney"].Value = entity.DifferenceMoney.ToString("0.00");
                    dgvr.Cells["CashOutMoney"].Value = entity.OutMoney.ToString("0.00");
                    dgvr.Cells["saveinczmoney"].Value = entity.saveinczmoney.ToString("0.00");

                    // The cash total column shows the same CashMoney value as the CashMoney
                    // column.
                    dgvr.Cells["CashTotalMoney"].Value = entity.CashMoney.ToString("0.00");
                    dgvr.Cells["VipCardChargeMoney"].Value = entity.VipCardChargeMoney.ToString("0.00");
                    dgvr.Cells["CouponPayMoney"].Value = entity.CouponPayMoney.ToString("0.00");
                    dgvr.Cells["CouponOutMoney"].Value = entity.CouponOutMoney.ToString("0.00");
                    dgvr.Cells["CustomPay1Money"].Value = entity.CustomPay1Money.ToString("0.00");
                    dgvr.Cells["CustomPay2Money"].Value = entity.CustomPay2Money.ToString("0.00");
                }
                // IsClear equal to 1 shows a check mark; any other value shows the cross.
                dgvr.Cells["IsClear"].Value = entity.IsClear == 1 ? "√" : "乂";

            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Shares the P key's print path, but it is only reachable when the permission made the
            // button visible.
            HotKeyPrint();
        }

        private void buttonPos1_Click(object sender, EventArgs e)
        {
            // Closes the form the same way the Escape hotkey does.
            HotKeyEsc();
        }
    }
}
