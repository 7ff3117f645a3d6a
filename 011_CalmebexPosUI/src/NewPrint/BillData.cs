/*
 * Data shape that the print classes fill and serialize to JSON for a receipt template. It holds
 * the template name, the header fields, the column definitions and the detail rows, where each row
 * is a dictionary keyed by DetailField.key.
 */
using System.Collections.Generic;

namespace Calmebex.PosUI.NewPrint
{
    /// <summary>
    /// 打印数据：模板名、表头字段、明细列和明细数据
    /// </summary>
    public class BillData
    {
        public string reportName;
        public int reportNumber;
        public MasterField[] masterFields;
        public DetailField[] detailFields;
        public DetailData detailData;
    }

    /// <summary>
    /// 表头字段：标题、键、值
    /// </summary>
    public class MasterField
    {
        public string caption;
        public string key;
        public string value;

        public MasterField(string caption, string key, string value)
        {
            this.caption = caption;
            this.key = key;
            this.value = value;
        }
    }

    /// <summary>
    /// 明细列：标题、明细行中的键
    /// </summary>
    public class DetailField
    {
        public string caption;
        public string key;

        public DetailField(string caption, string key)
        {
            this.caption = caption;
            this.key = key;
        }
    }

    /// <summary>
    /// 明细数据
    /// </summary>
    public class DetailData
    {
        /// <summary>
        /// The callers set this to itemList.Count.
        /// </summary>
        public int itemCount;
        public List<IDictionary<string, string>> itemList;
    }
}
