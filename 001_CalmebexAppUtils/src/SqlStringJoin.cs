using System.Collections.Generic;
using System.Reflection;

namespace Calmebex
{
    /// <summary>
    /// 把模型的公共属性名拼成列清单，例如用于 SELECT {ColumnName} FROM 表
    /// </summary>
    public class SqlStringJoin
    {
        private string columnName = string.Empty;

        /// <summary>
        /// 以分隔符连接的列名
        /// </summary>
        public string ColumnName
        {
            get { return columnName; }
        }

        /// <summary>
        /// 取 T 的公共实例属性名（声明顺序），以 separator 连接到 ColumnName
        /// </summary>
        public void SetModelToColumns<T>(char separator)
        {
            List<string> names = new List<string>();
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                names.Add(property.Name);
            columnName = string.Join(separator.ToString(), names.ToArray());
        }
    }
}
