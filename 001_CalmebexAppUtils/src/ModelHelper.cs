/*
 * Maps ADO.NET rows onto new objects of a caller-chosen type by passing each row and a fresh
 * instance to StringHelper, properties first, then public fields. ModelHelper reuses its
 * single-row method for tables, while ModelTableUtils runs the same steps inline.
 */
using System.Collections.Generic;
using System.Data;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// DataRow / DataTable 转成模型（按列名对应模型的属性和公共字段，见 StringHelper.ConvertProperties / ConvertFields）
    /// </summary>
    public static class ModelHelper
    {
        /// <summary>
        /// 行为 null 时返回 null
        /// </summary>
        public static T CreateModel<T>(DataRow row) where T : class, new()
        {
            if (row == null) return null;
            T model = new T();
            StringHelper.ConvertProperties(row, model);
            StringHelper.ConvertFields(row, model);
            return model;
        }

        public static List<T> CreateModelCollection<T>(DataTable table) where T : class, new()
        {
            List<T> list = new List<T>();
            // A null table yields an empty list rather than null, so callers can iterate the
            // result directly.
            if (table == null) return list;
            foreach (DataRow row in table.Rows)
                list.Add(CreateModel<T>(row));
            return list;
        }
    }

    /// <summary>
    /// DataTable 转成模型列表（属性和公共字段都按列名赋值）
    /// </summary>
    public static class ModelTableUtils
    {
        /// <summary>
        /// Unlike CreateModelCollection, T is not limited to reference types, so any type with a
        /// parameterless constructor is accepted.
        /// </summary>
        public static List<T> ToList<T>(DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            if (table == null) return list;
            foreach (DataRow row in table.Rows)
            {
                T model = new T();
                StringHelper.ConvertProperties(row, model);
                StringHelper.ConvertFields(row, model);
                list.Add(model);
            }
            return list;
        }
    }
}
