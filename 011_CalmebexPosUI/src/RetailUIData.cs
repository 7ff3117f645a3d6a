/*
 * Walks a form's control tree and returns a dictionary keyed by control name. Labels and text
 * boxes give their Text, grids give a DataTable of their rows, and other controls add nothing. The
 * type parameter T narrows which controls are recorded, while the walk still descends into every
 * container.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 收集窗体控件的值：以控件名为键，标签/文本框取Text，表格取全部行组成的DataTable（列名为表格列名）
    /// </summary>
    internal class RetailUIData : IUIData
    {
        public RetailUIData(Form form)
        {
            FormObject = form;
        }

        public Form FormObject { get; set; }

        public IDictionary<string, object> SaveData()
        {
            // Using Control as T records every supported control on the form.
            return SaveData<Control>();
        }

        public IDictionary<string, object> SaveData<T>() where T : Control
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            CollectData<T>(FormObject, data);
            return data;
        }

        private static void CollectData<T>(Control parent, Dictionary<string, object> data) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                // Unnamed controls are not recorded, but their children still are. A later control
                // with the same name overwrites the earlier value.
                if (control is T && !string.IsNullOrEmpty(control.Name))
                {
                    if (control is DataGridView)
                        data[control.Name] = GridToTable((DataGridView)control);
                    else if (control is Label || control is TextBox)
                        data[control.Name] = control.Text;
                }
                // The recursion runs after the control itself is handled, so nested controls are
                // visited depth-first.
                if (control.Controls.Count > 0)
                    CollectData<T>(control, data);
            }
        }

        /// <summary>
        /// 表格行转成DataTable，列名取表格列名，空单元格为DBNull
        /// </summary>
        private static DataTable GridToTable(DataGridView grid)
        {
            DataTable table = new DataTable(grid.Name);
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Grid columns that share a name map to one table column; the value loop below
                // writes each of them to that column, so the last one wins.
                if (!table.Columns.Contains(column.Name))
                    table.Columns.Add(column.Name, typeof(object));
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The blank placeholder row for adding new entries is left out of the table.
                if (row.IsNewRow)
                    continue;
                DataRow dataRow = table.NewRow();
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    object value = row.Cells[column.Index].Value;
                    dataRow[column.Name] = value ?? System.DBNull.Value;
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }
}
