/*
 * Shows the free items of one goods record in a grid whose columns are generated from the table
 * that PtypeManager.GetFreeItems returns. The itemid and iscombined columns are hidden. On
 * confirm, returnvalue receives the row's itemid, plus itemname made from the non-empty visible
 * cells joined by spaces, and the dialog closes with OK. Enter from any control confirms, as do a
 * double-click and the OK button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 自由项选择：列出商品可选的自由项（如颜色、尺码）；选中后 returnvalue 中有 itemid 和 itemname
    /// </summary>
    public partial class FreeCustomItemSelector : SkinForm
    {
        /// <summary>
        /// 选择结果：itemid 自由项ID，itemname 自由项名称（各类型的值以空格连接）
        /// </summary>
        public Dictionary<string, object> returnvalue = new Dictionary<string, object>();

        /// <summary>
        /// Both constructor values are passed unchanged to GetFreeItems when the form loads.
        /// </summary>
        private readonly int customitemid;
        private readonly int customitemfrom;

        public FreeCustomItemSelector(int customitemid, int customitemfrom)
        {
            InitializeComponent();
            this.customitemid = customitemid;
            this.customitemfrom = customitemfrom;
        }

        private void FreeCustomItemSelector_Load(object sender, EventArgs e)
        {
            DataTable table = PtypeManager.GetFreeItems(customitemid, customitemfrom);
            dataGridViewPos1.DataSource = table;
            foreach (DataGridViewColumn column in dataGridViewPos1.Columns)
            {
                // 自由项ID和组合标记不显示
                if (column.Name == "itemid" || column.Name == "iscombined") column.Visible = false;
            }
            dataGridViewPos1.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Unlike the salesperson picker, Enter confirms whichever control has focus.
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
            if (dataGridViewPos1.CurrentRow == null) return;
            List<string> names = new List<string>();
            // Visible cells are read in Columns order. For example, values "Red", "" and "XL" give
            // itemname "Red XL". Null and DBNull convert to "" and are skipped, so no double
            // spaces appear.
            foreach (DataGridViewCell cell in dataGridViewPos1.CurrentRow.Cells)
            {
                if (!cell.OwningColumn.Visible) continue;
                string value = Convert.ToString(cell.Value);
                if (value != "") names.Add(value);
            }
            // The value comes from the hidden itemid column, boxed as whatever type the table
            // holds. It throws if the table has no itemid column.
            returnvalue["itemid"] = dataGridViewPos1.CurrentRow.Cells["itemid"].Value;
            returnvalue["itemname"] = string.Join(" ", names.ToArray());
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
