// 替身：Office Excel 互操作程序集 Microsoft.Office.Interop.Excel（只含 011 ExcelHelper 调用的成员）。
// 这里没有安装 Office：ApplicationClass 不启动 Excel，自己在内存里保存工作簿（工作表名、单元格的值），
// SaveCopyAs 把工作簿写成 Excel 能打开的 XML 电子表格（SpreadsheetML 2003），Workbooks.Open 读回这种文件。
// 与 Excel 一样，以 ' 开头的值按文本保存，' 本身不存。
// ExcelHelper 用完后对 Application、Workbooks、Workbook 调 Marshal.ReleaseComObject，Mono 只接受 COM 对象（RCW）。
// 所以这三个接口是 COM 接口，ApplicationClass 像互操作程序集那样是 ComImport 类：Mono 建对象时调
// ExtensibleClassFactory 登记的回调，拿到内存实现的 COM 可调用包装（CCW），调用经 COM 转到内存实现。
// Workbooks、Add 返回的是指针的副本，Mono 认不出是自己的 CCW，就给调用方建 RCW（否则会拆回托管对象）。
// Mono 第一次建 ApplicationClass 时会在标准错误输出 "cant resolve internal call to ApplicationBase::.ctor"，无害。
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATChart = -4109,
        xlWBATExcel4IntlMacroSheet = 4,
        xlWBATExcel4MacroSheet = 3,
        xlWBATWorksheet = -4167
    }

    public interface Range
    {
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        object this[object RowIndex, object ColumnIndex] { get; set; }
        object Value2 { get; set; }
    }

    public interface Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range get_Range(object Cell1, object Cell2);
    }

    public interface Sheets
    {
        int Count { get; }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        object this[object Index] { get; }
        object get_Item(object Index);
        object Add(object Before, object After, object Count, object Type);
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _Workbook
    {
        Sheets Worksheets { get; }
        bool Saved { get; set; }
        void SaveCopyAs([MarshalAs(UnmanagedType.IUnknown)] object Filename);
        void Close([MarshalAs(UnmanagedType.IUnknown)] object SaveChanges, [MarshalAs(UnmanagedType.IUnknown)] object Filename,
            [MarshalAs(UnmanagedType.IUnknown)] object RouteWorkbook);
    }

    [ComImport, Guid("00020819-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface Workbook : _Workbook
    {
    }

    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface Workbooks
    {
        Workbook Add([MarshalAs(UnmanagedType.IUnknown)] object Template);
        Workbook Open(string Filename, [MarshalAs(UnmanagedType.IUnknown)] object UpdateLinks, [MarshalAs(UnmanagedType.IUnknown)] object ReadOnly,
            [MarshalAs(UnmanagedType.IUnknown)] object Format, [MarshalAs(UnmanagedType.IUnknown)] object Password,
            [MarshalAs(UnmanagedType.IUnknown)] object WriteResPassword, [MarshalAs(UnmanagedType.IUnknown)] object IgnoreReadOnlyRecommended,
            [MarshalAs(UnmanagedType.IUnknown)] object Origin, [MarshalAs(UnmanagedType.IUnknown)] object Delimiter,
            [MarshalAs(UnmanagedType.IUnknown)] object Editable, [MarshalAs(UnmanagedType.IUnknown)] object Notify,
            [MarshalAs(UnmanagedType.IUnknown)] object Converter, [MarshalAs(UnmanagedType.IUnknown)] object AddToMru,
            [MarshalAs(UnmanagedType.IUnknown)] object Local, [MarshalAs(UnmanagedType.IUnknown)] object CorruptLoad);
        void Close();
    }

    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface Application
    {
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        Workbooks Workbooks { get; }
        void Quit();
    }

    /// <summary>
    /// Excel 应用程序的 COM 类（成员由 COM 调用实现）
    /// </summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationBase : Application
    {
        public virtual extern bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set;
        }

        public virtual extern bool DisplayAlerts
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set;
        }

        public virtual extern Workbooks Workbooks
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Quit();
    }

    /// <summary>
    /// Excel 应用程序：建对象时由内存中的 ApplicationImpl 提供 COM 对象
    /// </summary>
    public class ApplicationClass : ApplicationBase
    {
        static ApplicationClass()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(outer => Marshal.GetIUnknownForObject(new ApplicationImpl()));
        }
    }

    /// <summary>
    /// 返回给调用方的 COM 指针：复制 CCW 的接口项（虚表指针和 CCW 指针），调用照常转到同一个 CCW
    /// </summary>
    internal static class ComPointer
    {
        internal static IntPtr Of(object impl)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(impl);
            IntPtr copy = Marshal.AllocHGlobal(2 * IntPtr.Size);
            Marshal.WriteIntPtr(copy, Marshal.ReadIntPtr(unknown));
            Marshal.WriteIntPtr(copy, IntPtr.Size, Marshal.ReadIntPtr(unknown, IntPtr.Size));
            return copy;
        }
    }

    /// <summary>
    /// Application 接口的实现一侧（同一个 IID，Workbooks 返回指针）
    /// </summary>
    [Guid("000208D5-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IApplicationImpl
    {
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        IntPtr Workbooks { get; }
        void Quit();
    }

    /// <summary>
    /// Excel 应用程序（内存中的工作簿）
    /// </summary>
    internal class ApplicationImpl : IApplicationImpl
    {
        private readonly WorkbooksClass workbooks = new WorkbooksClass();

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public IntPtr Workbooks
        {
            get { return ComPointer.Of(workbooks); }
        }

        public void Quit()
        {
            workbooks.Close();
        }
    }

    /// <summary>
    /// Workbooks 接口的实现一侧（同一个 IID，Add 返回指针；不用的参数按指针收下）
    /// </summary>
    [Guid("000208DB-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IWorkbooksImpl
    {
        IntPtr Add(IntPtr Template);
        Workbook Open(string Filename, IntPtr UpdateLinks, IntPtr ReadOnly, IntPtr Format, IntPtr Password, IntPtr WriteResPassword,
            IntPtr IgnoreReadOnlyRecommended, IntPtr Origin, IntPtr Delimiter, IntPtr Editable, IntPtr Notify, IntPtr Converter,
            IntPtr AddToMru, IntPtr Local, IntPtr CorruptLoad);
        void Close();
    }

    internal class WorkbooksClass : IWorkbooksImpl
    {
        private readonly List<WorkbookClass> opened = new List<WorkbookClass>();

        /// <summary>
        /// Template is ignored, and the workbook always starts with one sheet, Sheet1; Excel uses
        /// the template, or its SheetsInNewWorkbook setting.
        /// </summary>
        public IntPtr Add(IntPtr Template)
        {
            WorkbookClass workbook = new WorkbookClass();
            workbook.Sheets.Add(null, null, null, null);
            opened.Add(workbook);
            return ComPointer.Of(workbook);
        }

        /// <summary>
        /// Only SpreadsheetML 2003 loads, and every argument after Filename is ignored; each cell
        /// comes back as text, so numbers read as strings, and ss:Index on rows and cells is not
        /// honoured: cells are placed one after another from column 1, so a row with a skipped
        /// column shifts left.
        /// </summary>
        public Workbook Open(string Filename, IntPtr UpdateLinks, IntPtr ReadOnly, IntPtr Format, IntPtr Password, IntPtr WriteResPassword,
            IntPtr IgnoreReadOnlyRecommended, IntPtr Origin, IntPtr Delimiter, IntPtr Editable, IntPtr Notify, IntPtr Converter,
            IntPtr AddToMru, IntPtr Local, IntPtr CorruptLoad)
        {
            WorkbookClass workbook = new WorkbookClass();
            XmlDocument doc = new XmlDocument();
            doc.Load(Filename);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", WorkbookClass.SpreadsheetNs);
            foreach (XmlElement sheetNode in doc.SelectNodes("/ss:Workbook/ss:Worksheet", ns))
            {
                WorksheetClass sheet = (WorksheetClass)workbook.Sheets.Add(null, workbook.Sheets.Count > 0 ? workbook.Sheets.get_Item(workbook.Sheets.Count) : null, null, null);
                sheet.Name = sheetNode.GetAttribute("Name", WorkbookClass.SpreadsheetNs);
                int row = 0;
                foreach (XmlElement rowNode in sheetNode.SelectNodes("ss:Table/ss:Row", ns))
                {
                    row++;
                    int column = 0;
                    foreach (XmlElement cellNode in rowNode.SelectNodes("ss:Cell", ns))
                    {
                        column++;
                        sheet.Values[Tuple.Create(row, column)] = cellNode.InnerText;
                    }
                }
            }
            opened.Add(workbook);
            return workbook;
        }

        public void Close()
        {
            opened.Clear();
        }
    }

    internal class WorkbookClass : Workbook
    {
        internal const string SpreadsheetNs = "urn:schemas-microsoft-com:office:spreadsheet";

        internal readonly SheetsClass Sheets = new SheetsClass();

        Sheets _Workbook.Worksheets
        {
            get { return Sheets; }
        }

        public bool Saved { get; set; }

        /// <summary>
        /// Writes SpreadsheetML whatever the extension of Filename, where Excel saves in the
        /// workbook's format; every cell is typed String, so numbers are saved as text.
        /// </summary>
        public void SaveCopyAs(object Filename)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(Filename.ToString(), settings))
            {
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", SpreadsheetNs);
                writer.WriteAttributeString("xmlns", "ss", null, SpreadsheetNs);
                foreach (WorksheetClass sheet in Sheets.List)
                {
                    writer.WriteStartElement("Worksheet", SpreadsheetNs);
                    writer.WriteAttributeString("ss", "Name", SpreadsheetNs, sheet.Name);
                    writer.WriteStartElement("Table", SpreadsheetNs);
                    int rows = 0, columns = 0;
                    foreach (Tuple<int, int> cell in sheet.Values.Keys)
                    {
                        rows = Math.Max(rows, cell.Item1);
                        columns = Math.Max(columns, cell.Item2);
                    }
                    for (int row = 1; row <= rows; row++)
                    {
                        writer.WriteStartElement("Row", SpreadsheetNs);
                        for (int column = 1; column <= columns; column++)
                        {
                            object value;
                            sheet.Values.TryGetValue(Tuple.Create(row, column), out value);
                            writer.WriteStartElement("Cell", SpreadsheetNs);
                            writer.WriteStartElement("Data", SpreadsheetNs);
                            writer.WriteAttributeString("ss", "Type", SpreadsheetNs, "String");
                            writer.WriteString(value == null ? "" : value.ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Does nothing: SaveChanges and Filename are ignored and the workbook stays open, where
        /// Excel closes it and saves first when SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    internal class SheetsClass : Sheets
    {
        internal readonly List<WorksheetClass> List = new List<WorksheetClass>();

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>
        /// 序号从 1 开始
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object Index]
        {
            get { return get_Item(Index); }
        }

        /// <summary>
        /// Only numeric indexes work; a sheet name, which Excel also accepts, makes Convert.ToInt32
        /// throw.
        /// </summary>
        public object get_Item(object Index)
        {
            return List[Convert.ToInt32(Index) - 1];
        }

        /// <summary>
        /// 新建工作表，放在 After 之后（或 Before 之前，都没有时放在最后）
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            // Count and Type are ignored, so each call adds one worksheet; with neither Before nor
            // After the sheet goes last, where Excel puts it before the active sheet.
            WorksheetClass sheet = new WorksheetClass();
            int index = List.Count;
            if (After is WorksheetClass) index = List.IndexOf((WorksheetClass)After) + 1;
            else if (Before is WorksheetClass) index = List.IndexOf((WorksheetClass)Before);
            List.Insert(index, sheet);
            int number = List.Count;
            while (List.Exists(s => s.Name == "Sheet" + number)) number++;
            sheet.Name = "Sheet" + number;
            return sheet;
        }
    }

    internal class WorksheetClass : Worksheet
    {
        /// <summary>
        /// 单元格的值，键为（行，列），从 1 开始
        /// </summary>
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();

        /// <summary>
        /// Any name is accepted, duplicates included, where Excel rejects a name another sheet of
        /// the workbook already uses.
        /// </summary>
        public string Name { get; set; }

        public Range Cells
        {
            get { return new RangeClass(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        /// <summary>
        /// Both arguments must be ranges from this stub; an address string such as "A1", which
        /// Excel accepts, fails the cast.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            RangeClass first = (RangeClass)Cell1, last = (RangeClass)Cell2;
            return new RangeClass(this, first.Row, first.Column, last.Row, last.Column);
        }
    }

    internal class RangeClass : Range
    {
        private readonly WorksheetClass sheet;
        internal readonly int Row, Column, LastRow, LastColumn;

        internal RangeClass(WorksheetClass sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        /// <summary>
        /// 区域中的一个单元格（相对区域左上角，从 1 开始）
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = Row + Convert.ToInt32(RowIndex) - 1, column = Column + Convert.ToInt32(ColumnIndex) - 1;
                return new RangeClass(sheet, row, column, row, column);
            }
            set
            {
                ((RangeClass)this[RowIndex, ColumnIndex]).Value2 = value;
            }
        }

        /// <summary>
        /// 单个单元格为值；多个单元格为二维数组（从区域左上角起依次写入，数组比区域大时多出的部分不写）
        /// </summary>
        public object Value2
        {
            get
            {
                if (Row == LastRow && Column == LastColumn) return CellValue(Row, Column);
                // The array is zero-based, so the top-left cell is values[0,0], where Excel's
                // Value2 array starts at [1,1].
                object[,] values = new object[LastRow - Row + 1, LastColumn - Column + 1];
                for (int r = 0; r < values.GetLength(0); r++)
                    for (int c = 0; c < values.GetLength(1); c++)
                        values[r, c] = CellValue(Row + r, Column + c);
                return values;
            }
            set
            {
                // A one-dimensional array is stored whole in every cell, where Excel spreads it
                // along a row.
                Array values = value as Array;
                if (values == null || values.Rank != 2)
                {
                    for (int r = Row; r <= LastRow; r++)
                        for (int c = Column; c <= LastColumn; c++)
                            SetCell(r, c, value);
                    return;
                }
                // A smaller array leaves the remaining cells as they were, where Excel fills them
                // with #N/A.
                int rows = Math.Min(values.GetLength(0), LastRow - Row + 1), columns = Math.Min(values.GetLength(1), LastColumn - Column + 1);
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < columns; c++)
                        SetCell(Row + r, Column + c, values.GetValue(r, c));
            }
        }

        private object CellValue(int row, int column)
        {
            object value;
            sheet.Values.TryGetValue(Tuple.Create(row, column), out value);
            return value;
        }

        private void SetCell(int row, int column, object value)
        {
            // Other strings are stored as given, so "12" stays text, where Excel turns it into a
            // number.
            string text = value as string;
            if (text != null && text.StartsWith("'")) value = text.Substring(1);
            if (value == null) sheet.Values.Remove(Tuple.Create(row, column));
            else sheet.Values[Tuple.Create(row, column)] = value;
        }
    }
}
