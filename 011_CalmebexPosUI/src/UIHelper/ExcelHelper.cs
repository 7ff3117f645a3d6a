/*
 * Exports DataGridView contents into one Excel workbook through Office Interop and reads workbook
 * sheets back. SaveAs gives each grid its own worksheet, or several pages when a grid has more
 * than 65536 rows. It fills a two-dimensional string array with a header row plus data rows and
 * assigns the array to a worksheet range in one call. It then saves a copy to the chosen path,
 * quits Excel and releases the COM objects. GetExcelSheetNames opens a file in Excel to list its
 * worksheet names, and Import uses those names to query each sheet through the Jet OLE DB
 * provider.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Data.OleDb;
using Calmebex.MessageBoxForm;
using Calmebex.AppUtils.Logging;
using Excel = Microsoft.Office.Interop.Excel;
namespace Calmebex.PosUI.UIHelper
{
    public class ExcelHelper
    {
        /// <summary>
        /// Excel一个工作簿能够存储的行数
        /// </summary>
        const long pageRows = 65535;
        /// <summary>
        /// 导出EXCEL表格
        /// </summary>
        /// <param name="arrayGridView"></param>
        public static void SaveAs(DataGridView[] arrayGridView)
        {
            // Any failure shows a fixed list of likely causes; the real exception message goes
            // only to the log.
            try
            {
                SaveFileDialog s = new SaveFileDialog();
                s.Filter = "导出Excel (*.xls)|*.xls";
                s.FilterIndex = 0;
                s.RestoreDirectory = true;
                s.CreatePrompt = false;
                s.Title = "导出文件保存路径";
                // The dialog's result is ignored. A cancel leaves FileName empty, and the length
                // check below is what skips the export.
                s.ShowDialog();
                string FilePath = s.FileName;
                if (FilePath.Length != 0)
                {
                    object missing = System.Reflection.Missing.Value;
                    Excel.Application excel = new ApplicationClass();
                    excel.Visible = false;
                    // With alerts off, SaveCopyAs overwrites an existing file without asking.
                    excel.DisplayAlerts = false;
                    if (excel == null)
                    {
                        ExtMessageBox.Show("EXCEL无法启动！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Workbooks workbooks = excel.Workbooks;
                    // The xlWBATWorksheet template gives a new workbook with a single worksheet,
                    // which the first exported sheet reuses.
                    _Workbook workbook = workbooks.Add(XlWBATemplate.xlWBATWorksheet);
                    Worksheet worksheet = null;
                    //对传入的多个DataGridView循环操作
                    int count = 0;
                    // count runs across all grids, so each new sheet is added after the sheet at
                    // index count, and sheet order follows grid order.
                    foreach (DataGridView gridView in arrayGridView)
                    {
                        // k numbers the pages of the current grid and is used as the suffix of
                        // that grid's sheet names.
                        int k = 0;
                        long totalCount = gridView.RowCount;
                        int j = gridView.ColumnCount;
                        //如果行数超出excel同工作簿最大的行数，则需要进行分页
                        if (totalCount > 65536)
                        {
                            // This is a ceiling division. With 150000 rows, 150000/65535 gives 2;
                            // 2*65535 = 131070 is below 150000, so page becomes 3.
                            int page = (int)(totalCount / pageRows);
                            if (page * pageRows < totalCount)
                            {
                                page++;
                            }
                            for (int s1 = 1; s1 <= page; s1++)
                            {
                                // The first sheet of the whole export reuses the template sheet;
                                // each later sheet is inserted after its predecessor through the
                                // After argument of Add.
                                if (count + 1 == 1)
                                {
                                    worksheet = (Worksheet)workbook.Worksheets[count + 1];
                                }
                                else
                                {
                                    Worksheet worksheetSectionPrevious = (Worksheet)workbook.Worksheets.get_Item(count);
                                    object objPrevious = System.Reflection.Missing.Value;
                                    worksheet = workbook.Worksheets.Add(objPrevious,
                                        worksheetSectionPrevious,
                                        objPrevious,
                                        objPrevious) as Worksheet;
                                }
                                k += 1;
                                count++;
                                string name = "Sheet" + count;
                                // Known grid names replace the default "SheetN" with a fixed name
                                // plus the page number, which keeps the pages of one grid
                                // distinct.
                                if (gridView.Name == "dgNo") name = "流水号" + k;//面stool页签
                                if (gridView.Name == "dataGridPtype") name = "销售商品" + k;//收银区销售商品
                                if (gridView.Name == "GridCharge") name = "充值明细" + k;
                                if (gridView.Name == "DetailGrid") name = "寄存取货" + k;//存取货模块
                                if (gridView.Name == "GridCoupon") name = "优惠券发券明细" + k;//优惠券发券
                                if (gridView.Name == "dgVipCentToMoneyData") name = "积分转储值单" + k;//积分转储值单
                                
                                worksheet.Name = name;

                                // One page buffer: row 0 holds the headers and rows 1 to 65535
                                // hold the page's data rows.
                                string[,] datas = new string[65536, j];
                                for (int c = 0; c < j; c++)
                                {
                                    datas[0, c] = gridView.Columns[c].HeaderText.ToString();//取得表格中的列名
                                }
                                // content is the first grid row of this page and temp is the
                                // exclusive end, capped at totalCount. For 150000 rows, page 3
                                // covers rows 131070 to 149999, and f ends at 18930.
                                int content = int.Parse(((s1 - 1) * pageRows).ToString());
                                int f = 0;
                                int temp = 0;
                                if (pageRows * s1 < totalCount)
                                {
                                    temp = int.Parse((pageRows * s1).ToString());
                                }
                                else
                                {
                                    temp = (int)totalCount;
                                }
                                for (int i = content; i < temp; i++)
                                {
                                    f++;
                                    for (int c = 0; c < j; c++)
                                    {
                                        object obj = gridView.Rows[i].Cells[c].Value;
                                        // The leading apostrophe makes Excel store the value as
                                        // text, which keeps things like leading zeros. A null cell
                                        // becomes an empty string.
                                        datas[f, c] = obj == null ? "" : "'" + obj.ToString().Trim();
                                    }
                                }
                                // The range covers the header row plus the f filled rows, across j
                                // columns.
                                Excel.Range range = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[f + 1, j]);
                                range.Value2 = datas;
                            }
                        }
                        else
                        {

                            // Same sheet placement as in the paging branch, with one sheet per
                            // grid.
                            if (count + 1 == 1)
                            {
                                worksheet = (Worksheet)workbook.Worksheets[count + 1];
                            }
                            else
                            {
                                Worksheet worksheetSectionPrevious = (Worksheet)workbook.Worksheets.get_Item(count);
                                object objPrevious = System.Reflection.Missing.Value;
                                worksheet = workbook.Worksheets.Add(objPrevious,
                                    worksheetSectionPrevious,
                                    objPrevious,
                                    objPrevious) as Worksheet;
                            }
                            count++;
                            k += 1;
                            string name = "Sheet" + count;
                            if (gridView.Name == "dgNo") name = "流水号";
                            if (gridView.Name == "dataGridPtype") name = "销售商品";//收银区销售商品
                            // The name is assigned again after the remaining mappings, so the last
                            // matching mapping decides the sheet's final name.
                            worksheet.Name = name;
                            if (gridView.Name == "DetailGrid") name = "寄存取货";//存取货模块
                            if (gridView.Name == "GridCharge") name = "充值明细";
                            if (gridView.Name == "GridCoupon") name = "优惠券发券明细";
                            if (gridView.Name == "dgVipCentToMoneyData") name = "积分转储值单" + k;//积分转储值单
                            worksheet.Name = name;
                            // totalCount + 1 rows leave room for the header row above the data.
                            string[,] datas = new string[totalCount + 1, j];
                            for (int c = 0; c < j; c++)
                            {
                                datas[0, c] = gridView.Columns[c].HeaderText.ToString();//取得表格中的列名
                            }
                            for (int i = 0; i < totalCount; i++)
                            {
                                for (int c = 0; c < j; c++)
                                {
                                    object obj = gridView.Rows[i].Cells[c].Value;
                                    datas[i + 1, c] = obj == null ? "" : "'" + obj.ToString().Trim();
                                }
                            }
                            Excel.Range range = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[totalCount + 1, j]);
                            range.Value2 = datas;
                        }
                    }
                    //如果文件存在则直接进行覆盖
                    workbook.Saved = true;
                    // Marking the workbook as saved and writing with SaveCopyAs lets Close(false)
                    // discard it without a save prompt.
                    workbook.SaveCopyAs(FilePath);
                    workbook.Close(false, missing, missing);
                    workbooks.Close();
                    excel.Quit();
                    // The runtime callable wrappers for the workbook, the workbook collection and
                    // the application are released, and a forced collection follows so any
                    // remaining wrappers are finalised.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(workbooks);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);
                    GC.Collect();
                    ExtMessageBox.Show("数据已经成功导出!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                string reason = "错误原因可能如下：\r\n        1：系统没有安装office\r\n                解决方案：安装office\r\n        2：系统服务权限不够:\r\n               解决方案如下：打开IIS中的应用池配置。在IIS的Application Pools中，找到该网站的应用池，在高级设置中，把标识修改为LocalSystem。";
                ExtMessageBox.Show("导出Excel失败！" + reason, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Error("导出Excel失败！" + ex.Message);
            }
        }

        /// <summary>
        /// 获取Excel 对应的所有Sheets 的名称
        /// </summary>
        public static string[] GetExcelSheetNames(string filePath)
        {
            // A new Excel instance opens the file with every optional argument left as Missing.
            ApplicationClass appExcel = new ApplicationClass();
            Workbooks workBooks = appExcel.Workbooks;
            Workbook workBook = workBooks.Open(filePath, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
            int iSheets = workBook.Worksheets.Count;
            string[] sheetNames = new string[iSheets];
            // Excel's worksheet collection is 1-based, so index nSheet lands at nSheet - 1 in the
            // returned array.
            for (int nSheet = 1; nSheet <= iSheets; nSheet++)
            {
                sheetNames[nSheet - 1] = ((Microsoft.Office.Interop.Excel.Worksheet)workBook.Worksheets[nSheet]).Name;
            }
            return sheetNames;
        }


        /// <summary>
        /// 导入Excel表格
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool Import(string filePath)
        {
            try
            {
                // Jet 4.0 with "Excel 8.0" reads the older .xls workbook format.
                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties=Excel 8.0;";

                OleDbConnection conn = new OleDbConnection(connStr);
                conn.Open();

                string[] sheets = GetExcelSheetNames(filePath);
                if (sheets.Length > 0)
                {

                    foreach (string str in sheets)
                    {
                        OleDbCommand cmd = conn.CreateCommand();
                        // Jet addresses a worksheet as a table whose name is the sheet name
                        // followed by "$", wrapped in brackets.
                        cmd.CommandText = string.Format(" select * from [{0}$]", str);

                        OleDbDataReader odr = cmd.ExecuteReader();
                        while (odr.Read())
                        {
                            if (odr[0].ToString() == "序号")
                                continue;
                        }
                        odr.Close();
                    }

                }
                // Returns true once every sheet has been read to its end; any exception, such as
                // the file or provider failing to open, yields false.
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
