/*
 * Builds objects of a class type from a DataTable, a DataRow or a string-keyed dictionary by
 * reflection. For each type, one binder is created per public instance field or property, and the
 * list is cached by the type's full name. CreateModel makes an instance with its parameterless
 * constructor, wraps the source in an IValueProvider and passes it in a BindContext to BindModel.
 * BindModel asks the provider for each binder's ModelName and hands the value to that binder's
 * BindValue.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;

namespace Calmebex.PosLiveUpdate
{
    /// <summary>
    /// 对象赋值工具类
    /// </summary>
    public static class ModelHelper
    {
        /// <summary>
        /// 对象缓存
        /// </summary>
        static Dictionary<string, List<IMemberBinder>> IBinderCaches = new Dictionary<string, List<IMemberBinder>>();

        /// <summary>
        /// 创建集合对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static List<T> CreateModelCollection<T>(DataTable source) where T : class,new()
        {
            // Returns null rather than an empty list when the table is null or has no rows, so
            // callers must check for null before iterating.
            if (source == null || source.Rows.Count == 0) return null;
            List<T> result = new List<T>();
            Type modelType = typeof(T);
            for (int i = 0; i < source.Rows.Count; i++)
            {
                // Each row gets its own provider, but all rows share one cached binder list, so
                // reflection over T runs only on the first row.
                T t = CreateModel(new DataRowValueProvider(source.Rows[i]), modelType) as T;
                if (t != null) result.Add(t);
            }

            return result;
        }

        /// <summary>
        /// 创建对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T CreateModel<T>(Dictionary<string, object> source) where T : class,new()
        {
            if (source == null) return default(T);
            return CreateModel(new DictionaryValueProvider(source), typeof(T)) as T;
        }

        /// <summary>
        /// 创建对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T CreateModel<T>(DataRow source) where T : class,new()
        {
            if (source == null) return default(T);
            return CreateModel(new DataRowValueProvider(source), typeof(T)) as T;
        }

        /// <summary>
        /// Shared core of all public overloads; their new() constraint is what lets
        /// Activator.CreateInstance succeed here.
        /// </summary>
        internal static object CreateModel(IValueProvider valueProvider, Type modelType)
        {
            List<IMemberBinder> mbInfoBinders = GetMbInfoBinders(modelType);
            object target = Activator.CreateInstance(modelType);
            BindContext context = new BindContext
            {
                Model = target,
                Binders = mbInfoBinders,
                ValueProvider = valueProvider
            };
            BindModel(context);
            return target;
        }


        private static void BindModel(BindContext context)
        {
            foreach (var item in context.Binders)
            {
                // Every binder is called even when the source has no matching column or key; the
                // provider then returns null, and BindValue decides what that means for the
                // member.
                item.BindValue(context.Model, context.ValueProvider.GetValue(item.ModelName));
            }
        }

        /// <summary>
        /// The list returned after the first call is the cached instance itself, so changing it
        /// affects every later model of that type. Members other than fields and properties, such
        /// as methods or events, get no binder.
        /// </summary>
        private static List<IMemberBinder> GetMbInfoBinders(Type modelType)
        {
            List<IMemberBinder> result;
            // A key stored with a null list counts as a miss and is rebuilt.
            if (IBinderCaches.ContainsKey(modelType.FullName) && IBinderCaches[modelType.FullName] != null)
            {
                result = IBinderCaches[modelType.FullName];
            }
            else
            {
                result = new List<IMemberBinder>();
                MemberInfo[] infos = modelType.GetMembers(BindingFlags.Public | BindingFlags.Instance);
                foreach (var item in infos)
                {
                    IMemberBinder binder = null;
                    if (item.MemberType == System.Reflection.MemberTypes.Field)
                        binder = new FieldInfoBinder(item);
                    else if (item.MemberType == System.Reflection.MemberTypes.Property)
                        binder = new PropertyBinder(item);
                    if (binder != null)
                    {
                        result.Add(binder);
                    }
                }
                // Indexer assignment rather than Add, so rebuilding over an existing null entry
                // does not throw.
                IBinderCaches[modelType.FullName] = result;
            }
            return result;
        }
    }

    /// <summary>
    /// 对象赋值上下文
    /// </summary>
    class BindContext
    {
        /// <summary>
        /// 对象实例
        /// </summary>
        public object Model { get; set; }

        /// <summary>
        /// 成员绑定器
        /// </summary>
        public List<IMemberBinder> Binders { get; set; }

        /// <summary>
        /// 数据源适配
        /// </summary>
        public IValueProvider ValueProvider { get; set; }
    }
}
