// 替身：Office Excel 互操作程序集 Microsoft.Office.Interop.Excel（只含 011 ExcelHelper 调用的成员）。
// 这里没有安装 Office：同 Windows 上未装 Excel 一样，new ApplicationClass() 抛出 COMException（0x80040154 没有注册类），
// 调用方按“系统没有安装office”处理。对象模型本身是 COM 接口，与真实互操作程序集相同。
using System.Runtime.InteropServices;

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

    public interface _Workbook
    {
        Sheets Worksheets { get; }
        bool Saved { get; set; }
        void SaveCopyAs(object Filename);
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Workbook : _Workbook
    {
    }

    public interface Workbooks
    {
        Workbook Add(object Template);
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad);
        void Close();
    }

    public interface Application
    {
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        Workbooks Workbooks { get; }
        void Quit();
    }

    /// <summary>
    /// Excel 应用程序 COM 类：本机未注册（未安装 Office）
    /// </summary>
    public class ApplicationClass : Application
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        public ApplicationClass()
        {
            throw NotRegistered();
        }

        private static COMException NotRegistered()
        {
            return new COMException("检索 COM 类工厂中 CLSID 为 {00024500-0000-0000-C000-000000000046} 的组件失败：没有注册类（未安装 Office Excel）。", REGDB_E_CLASSNOTREG);
        }

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks
        {
            get { throw NotRegistered(); }
        }

        public void Quit()
        {
            throw NotRegistered();
        }
    }
}
