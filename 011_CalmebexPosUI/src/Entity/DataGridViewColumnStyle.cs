/*
 * Saves and restores a DataGridView's column widths and display order for each user code, using
 * one text file per user, form and grid. The constructor calls Load before it attaches the two
 * column events to Save, so from then on every width change or reorder rewrites the whole file.
 * The loading flag also makes Save return at once while Load is setting values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 表格列样式：按收银员保存和恢复表格的列宽和列顺序。
    /// 保存在程序目录 Data/ColumnStyle/&lt;收银员编号&gt;_&lt;窗体名&gt;_&lt;表格名&gt;.txt，每行“列名,列宽,显示顺序”
    /// </summary>
    public class DataGridViewColumnStyle
    {
        private readonly DataGridView grid;
        private readonly string userCode;
        private bool loading;

        /// <summary>
        /// 恢复该收银员保存的列样式，并在用户调整列宽或列顺序时保存
        /// </summary>
        public DataGridViewColumnStyle(DataGridView grid, string userCode)
        {
            this.grid = grid;
            this.userCode = userCode;
            Load();
            grid.ColumnWidthChanged += delegate { Save(); };
            grid.ColumnDisplayIndexChanged += delegate { Save(); };
        }

        /// <summary>
        /// The path is worked out again on every access, so it depends on whether the grid is on a
        /// form at that moment. For example, user "001", form "EtypeSelector" and grid
        /// "dataGridViewPos1" give Data/ColumnStyle/001_EtypeSelector_dataGridViewPos1.txt under
        /// the program directory. With no form, the middle part is empty, as in
        /// "001__dataGridViewPos1.txt".
        /// </summary>
        private string FileName
        {
            get
            {
                Form form = grid.FindForm();
                string formName = form == null ? "" : form.Name;
                return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), Path.Combine("ColumnStyle", string.Format("{0}_{1}_{2}.txt", userCode, formName, grid.Name)));
            }
        }

        private void Load()
        {
            string file = FileName;
            if (!File.Exists(file)) return;
            loading = true;
            try
            {
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string[] parts = line.Split(',');
                    int width, index;
                    // A line is skipped if it does not split into exactly three parts or if it
                    // names a column the grid lacks, so a column name that contains a comma is
                    // never restored.
                    if (parts.Length != 3 || !grid.Columns.Contains(parts[0])) continue;
                    DataGridViewColumn column = grid.Columns[parts[0]];
                    // An unparsable or non-positive width, or an index outside 0..Count-1, leaves
                    // that column's current setting unchanged.
                    if (int.TryParse(parts[1], out width) && width > 0) column.Width = width;
                    if (int.TryParse(parts[2], out index) && index >= 0 && index < grid.Columns.Count) column.DisplayIndex = index;
                }
            }
            finally
            {
                loading = false;
            }
        }

        private void Save()
        {
            if (loading) return;
            List<string> lines = new List<string>();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Every column is written, hidden ones included, in Columns order rather than
                // display order.
                lines.Add(string.Format("{0},{1},{2}", column.Name, column.Width, column.DisplayIndex));
            }
            string file = FileName;
            // This creates Data/ColumnStyle on the first save and does nothing if it already
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines.ToArray(), Encoding.UTF8);
        }
    }
}
