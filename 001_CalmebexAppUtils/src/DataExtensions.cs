using System.Collections.Generic;
using System.Data;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// StringHelper 转换方法的扩展方法写法
    /// </summary>
    public static class DataExtensions
    {
        /// <summary>
        /// 见 StringHelper.ConvertDataRow2Dic（键为小写列名）
        /// </summary>
        public static Dictionary<string, object> ConvertDataRow2Dic(this DataRow dr)
        {
            return StringHelper.ConvertDataRow2Dic(dr);
        }

        /// <summary>
        /// 见 StringHelper.DataTableToDictionary（subname -> subvalue）
        /// </summary>
        public static IDictionary<string, object> DataTableToDictionary(this DataTable dt)
        {
            return StringHelper.DataTableToDictionary(dt);
        }
    }
}
