using System.Collections.Generic;
using System.Data;

namespace Calmebex.PosUI.NewPrint.Print.entity
{
    /// <summary>
    /// 日结打印数据
    /// </summary>
    public class DayBalanceEntity
    {
        /// <summary>日结状态提示</summary>
        public string OfDayTip;
        /// <summary>日结日期</summary>
        public string DateOfDay;
        /// <summary>收款合计</summary>
        public string Sum;
        /// <summary>单据数合计</summary>
        public int countTotal;
        /// <summary>按销售类型、收款方式的明细</summary>
        public List<Dictionary<string, string>> List;
        /// <summary>各单据类型的单据数</summary>
        public Dictionary<string, string> footItem;
        /// <summary>单号范围（mincode、maxcode）</summary>
        public DataTable table;
    }
}
