/*
 * A product picker dialog that fills one grid from PtypeManager queries: the full list, a text
 * filter or a shortcut key. Each load preselects the first row's cells into cellCollection, so a
 * caller can read a result even if the user never confirms; OK, Enter or a double-click replaces
 * it with the current row, and Cancel clears it. Filter text that fits the configured
 * scale-barcode layout is decoded instead. In that case isElecCode is set and elecPrice, elecQty,
 * elecTotal and BarCodeType carry the values the caller uses.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 商品选择：按编号、条码、名称或拼音查询商品，也识别电子秤条码（称重码）；
    /// 选中行的单元格放在 cellCollection 中供调用方读取
    /// </summary>
    public partial class PtypeSelector : SkinForm
    {
        /// <summary>
        /// 选中行的单元格，未选择时为 null
        /// </summary>
        public DataGridViewCellCollection cellCollection = null;

        /// <summary>
        /// 输入的是电子秤条码
        /// </summary>
        public bool isElecCode = false;
        /// <summary>
        /// 电子秤条码中的单价
        /// </summary>
        public decimal elecPrice = 0;
        /// <summary>
        /// 电子秤条码中的重量
        /// </summary>
        public decimal elecQty = 0;
        /// <summary>
        /// 电子秤条码中的金额
        /// </summary>
        public decimal elecTotal = 0;
        /// <summary>
        /// 电子秤条码的位数（13 为标准称重码）
        /// </summary>
        public int BarCodeType = 0;

        public PtypeSelector()
        {
            InitializeComponent();
            // Only the designer's columns are shown, so each cellCollection holds cells for those
            // columns and for no others in the bound table.
            dataGridViewPos1.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 列出全部商品
        /// </summary>
        public void NewGrid()
        {
            // Clears the flag so a previous scale-code decode does not carry over to the full
            // list.
            isElecCode = false;
            Bind(PtypeManager.GetPtypeDataSet());
        }

        /// <summary>
        /// 按条件查询商品；条件符合电子秤条码规则时按称重码查询并解析重量和金额
        /// </summary>
        public void BingGrid(string filter)
        {
            // Callers outside the form follow the global input mode, while the filter box passes
            // its own mode.
            BingGrid(filter, RetailVar.inputCodeType);
        }

        /// <summary>
        /// 按条件查询商品，inputCodeType 为条码时只按条码精确查询
        /// </summary>
        private void BingGrid(string filter, InputCodeType inputCodeType)
        {
            txtFilter.Text = filter;
            // On success ParseElecCode has already bound the single match and set the elec fields,
            // so the normal query is skipped. On failure the elec fields keep their old values and
            // only isElecCode shows they are stale.
            isElecCode = ParseElecCode(filter);
            if (isElecCode)
            {
                return;
            }
            // The second argument is false here and true in the scale-code lookups.
            Bind(PtypeManager.GetPtypeWithFilter(filter, false, (int)inputCodeType));
        }

        /// <summary>
        /// 按商品快捷键查询
        /// </summary>
        public void BingGridByShortCut(string shortcut)
        {
            isElecCode = false;
            // This path assigns the result directly rather than going through Bind, then
            // preselects the first row.
            dataGridViewPos1.DataSource = PtypeManager.GetPtypeWithShortCut(shortcut);
            SelectFirstRow();
        }

        private void Bind(DataSet ds)
        {
            // A null or table-less DataSet empties the grid, and SelectFirstRow then sets
            // cellCollection to null.
            dataGridViewPos1.DataSource = ds == null || ds.Tables.Count == 0 ? null : ds.Tables[0];
            SelectFirstRow();
        }

        private void SelectFirstRow()
        {
            cellCollection = dataGridViewPos1.RowCount > 0 ? dataGridViewPos1.Rows[0].Cells : null;
        }

        /// <summary>
        /// 电子秤条码：识别码 + 商品码 + 金额 + 重量 + 校验位，各段位数取自电子秤配置
        /// </summary>
        private bool ParseElecCode(string filter)
        {
            // Segment widths come from the scale configuration; ToInt turns blank or non-numeric
            // widths into 0. Example: widths 2, 5, 5, 0 and 1 give a 13-digit code. For
            // "2000001012345" the segments are "20", "00001", "01234" and "5".
            WeighBeanConfig config = PtypeManager.GetWeighBeamSource();
            if (config == null || string.IsNullOrEmpty(filter)) return false;
            int recogniseAmount = ToInt(config.RecogniseAmount);
            int codingAmount = ToInt(config.CodingAmount);
            int priceAmount = ToInt(config.PriceAmount);
            int weightAmount = ToInt(config.WeightAmount);
            int checkAmount = ToInt(config.XiaoYanAmount);
            int length = recogniseAmount + codingAmount + priceAmount + weightAmount + checkAmount;
            // A scale code needs a non-empty prefix and product segment, and its length must equal
            // the configured total exactly.
            if (recogniseAmount == 0 || codingAmount == 0 || filter.Length != length) return false;
            foreach (char c in filter)
            {
                // Rejecting non-digits here keeps the Convert.ToDecimal calls below from failing
                // on the amount or weight segments.
                if (!char.IsDigit(c)) return false;
            }
            if (filter.Substring(0, recogniseAmount) != config.RecogniseCode) return false;

            string code = filter.Substring(recogniseAmount, codingAmount);
            DataSet ds = PtypeManager.GetPtypeWithFilter(code, true, (int)RetailVar.inputCodeType);
            // 商品条码也可以是识别码加商品码（如 20 + 00001 = 2000001）
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                ds = PtypeManager.GetPtypeWithFilter(filter.Substring(0, recogniseAmount + codingAmount), true, (int)RetailVar.inputCodeType);
            // With no product found, the text is not treated as a scale code, and the caller runs
            // the ordinary filter query on the whole text.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return false;
            Bind(ds);

            // The first matching row's retail price drives the derivations below; a null price
            // counts as 0.
            decimal retailPrice = Convert.ToDecimal(ds.Tables[0].Rows[0]["retailprice"] == DBNull.Value ? 0 : ds.Tables[0].Rows[0]["retailprice"]);
            // The amount segment is read in hundredths and the weight segment in thousandths. In
            // the example, "01234" becomes 12.34; a weight of "01500" would become 1.5.
            decimal total = priceAmount > 0 ? Convert.ToDecimal(filter.Substring(recogniseAmount + codingAmount, priceAmount)) / 100M : 0;
            decimal weight = weightAmount > 0 ? Convert.ToDecimal(filter.Substring(recogniseAmount + codingAmount + priceAmount, weightAmount)) / 1000M : 0;
            if (weightAmount == 0)
            {
                // 只有金额：按零售价折算重量
                weight = retailPrice == 0 ? 1 : Math.Round(total / retailPrice, 3);
            }
            if (priceAmount == 0)
            {
                // 只有重量：按零售价计算金额
                total = Math.Round(retailPrice * weight, 2);
            }
            elecQty = weight;
            elecTotal = total;
            // A zero weight falls back to the retail price to avoid dividing by zero. In the
            // example, 12.34 / 2.468 gives 5.0000.
            elecPrice = weight == 0 ? retailPrice : Math.Round(total / weight, 4);
            // The total code length is recorded, e.g. 13.
            BarCodeType = filter.Length;
            return true;
        }

        private static int ToInt(string value)
        {
            int result;
            // A failed parse leaves result at 0.
            int.TryParse(value, out result);
            return result;
        }

        private void PtypeSelector_Load(object sender, EventArgs e)
        {
            txtFilter.Focus();
            txtFilter.SelectAll();
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key press keeps Enter from reaching the text box as input.
                e.SuppressKeyPress = true;
                // 查询框按编号、名称、拼音查询，不随销售界面的条码输入方式
                BingGrid(txtFilter.Text.Trim(), InputCodeType.InputCode);
                dataGridViewPos1.Focus();
            }
            else if (e.KeyCode == Keys.Down && dataGridViewPos1.RowCount > 0)
            {
                e.SuppressKeyPress = true;
                dataGridViewPos1.Focus();
            }
        }

        private void dataGridViewPos1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                btnOk_Click(sender, e);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 表格中的回车由表格自己当作换行处理，这里先拿来当作确定
            if (keyData == Keys.Return && dataGridViewPos1.Focused)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridViewPos1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so double-clicking a header does not confirm.
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no current row the dialog stays open, and cellCollection keeps the preselected
            // first row.
            if (dataGridViewPos1.CurrentRow == null) return;
            cellCollection = dataGridViewPos1.CurrentRow.Cells;
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing the selection lets callers tell a cancel from a choice by checking for
            // null.
            cellCollection = null;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
