/*
 * Lists warehouses from StockManager for the configured SID, narrowed to the current KID when
 * ktypeKind is 0. The user picks one row, or ticks several when multiSelect is set. Pressing Enter
 * in the filter box re-queries and moves focus to the grid. From the grid, Enter or the OK button
 * collects the choice into kfullnamelist and ktypeidlist as ";"-terminated strings, which the
 * caller reads after OK. In single-select mode a double-click confirms the row; in multi-select
 * mode it toggles the tick.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 仓库选择：列出本分支机构的仓库，可多选；选中的名称和仓库ID以“;”连接
    /// </summary>
    public partial class KtypeSelector : SkinForm
    {
        /// <summary>
        /// 选中仓库的名称，以“;”结尾分隔
        /// </summary>
        public StringBuilder kfullnamelist = new StringBuilder();
        /// <summary>
        /// 选中仓库的ID，以“;”结尾分隔
        /// </summary>
        public StringBuilder ktypeidlist = new StringBuilder();

        /// <summary>
        /// 0 只列本门店仓库，1 列本分支机构全部仓库
        /// </summary>
        private readonly int ktypeKind;
        /// <summary>
        /// 是否允许多选
        /// </summary>
        private readonly bool multiSelect;

        public KtypeSelector(int ktypeKind, bool multiSelect)
        {
            InitializeComponent();
            this.ktypeKind = ktypeKind;
            this.multiSelect = multiSelect;
            // With column generation off, only the designer columns appear, bound by
            // DataPropertyName. The tick column is hidden for single selection.
            dataGridViewPos1.AutoGenerateColumns = false;
            colSelected.Visible = multiSelect;
        }

        private void KtypeSelector_Load(object sender, EventArgs e)
        {
            // An empty filter on load lists every warehouse returned for SID.
            Query("");
            txtFilter.Focus();
        }

        private void Query(string filter)
        {
            DataTable table = StockManager.Get(filter, PosConfigInfo.SID.ToString());
            if (ktypeKind == 0 && table != null)
            {
                DataView view = table.DefaultView;
                // With KID 3 the filter becomes "kid = 3", and ToTable copies just the matching
                // rows into a new table for the grid.
                view.RowFilter = "kid = " + PosConfigInfo.KID;
                table = view.ToTable();
            }
            dataGridViewPos1.DataSource = table;
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // SuppressKeyPress keeps Enter from also producing a key press in the text box.
                e.SuppressKeyPress = true;
                Query(txtFilter.Text.Trim());
                dataGridViewPos1.Focus();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter confirms only when the grid has focus; in the filter box it is left to
            // txtFilter_KeyDown to re-query.
            if (keyData == Keys.Return && dataGridViewPos1.Focused)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridViewPos1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks have a RowIndex of -1 and are ignored.
            if (e.RowIndex < 0) return;
            if (multiSelect)
            {
                DataGridViewCell cell = dataGridViewPos1.Rows[e.RowIndex].Cells["colSelected"];
                // A null cell counts as unticked, so the first double-click ticks it.
                cell.Value = !(cell.Value is bool && (bool)cell.Value);
            }
            else
            {
                btnOk_Click(sender, e);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // EndEdit commits a checkbox still being edited, so the loop sees its new value.
            dataGridViewPos1.EndEdit();
            // Both builders are cleared so that repeated confirmations don't pile up earlier
            // picks.
            kfullnamelist.Length = 0;
            ktypeidlist.Length = 0;
            foreach (DataGridViewRow row in dataGridViewPos1.Rows)
            {
                bool selected = multiSelect
                    ? row.Cells["colSelected"].Value is bool && (bool)row.Cells["colSelected"].Value
                    : row == dataGridViewPos1.CurrentRow;
                if (!selected) continue;
                kfullnamelist.Append(row.Cells["fullname"].Value).Append(';');
                // The id comes from the kid column, not ktypeid; ticking kids 5 and 8 gives
                // "5;8;".
                ktypeidlist.Append(row.Cells["kid"].Value).Append(';');
            }
            // 多选时没有勾选任何仓库，取当前行
            if (ktypeidlist.Length == 0 && dataGridViewPos1.CurrentRow != null)
            {
                kfullnamelist.Append(dataGridViewPos1.CurrentRow.Cells["fullname"].Value).Append(';');
                ktypeidlist.Append(dataGridViewPos1.CurrentRow.Cells["kid"].Value).Append(';');
            }
            // With no ticked rows and no current row, nothing is chosen and the form stays open.
            if (ktypeidlist.Length == 0) return;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
