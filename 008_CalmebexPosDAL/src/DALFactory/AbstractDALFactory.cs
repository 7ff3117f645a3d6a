/*
 * Creates data-access objects by reflection: the type name is Calmebex.PosDAL, a suffix chosen
 * from Settings.DbTypeConfig, and a class name, looked up in this assembly and created with the
 * given constructor arguments. Without a class name, T's name minus its first character is used.
 * Each call first runs DBInitializer.EnsureDatabases.
 */
using System;
using Calmebex.AppUtils;
using Calmebex.Enums;

namespace Calmebex.PosDAL.DALFactory
{
    /// <summary>
    /// 数据访问对象工厂：按接口名（去掉开头的 I）或指定类名，在 Calmebex.PosDAL.{数据库类型} 下创建实现类
    /// </summary>
    /// <typeparam name="T">数据访问接口</typeparam>
    public class AbstractDALFactory<T> where T : class
    {
        /// <summary>
        /// 得到实现类所在的命名空间
        /// </summary>
        /// <returns></returns>
        private static string GetAssembleName()
        {
            string name = "Calmebex.PosDAL";

            // SqlLite maps to .Sqllit; any other database type falls back to .SqlServer.
            switch (Settings.DbTypeConfig)
            {
                case DataBaseType.SqlLite:
                    name += ".Sqllit";
                    break;
                default:
                    name += ".SqlServer";
                    break;
            }

            return name;
        }

        /// <summary>
        ///  创建数据库访问对象，通过类名从配置文件中获取数据库类型，拼接类的全名称，动态创建类；
        ///  找不到类时抛出异常，不返回 null
        /// </summary>
        /// <param name="className"></param>
        /// <param name="_params">构造参数</param>
        /// <returns></returns>
        public static T ChooseFactory(string className, object[] _params)
        {
            DBInitializer.EnsureDatabases();
            string fullClassName = string.Format("{0}.{1}", GetAssembleName(), className);
            // Looks only in this class's assembly; internal classes such as those under Sqllit are
            // found as well.
            Type outType = typeof(AbstractDALFactory<T>).Assembly.GetType(fullClassName);
            if (outType == null)
                throw new TypeLoadException(string.Format("数据访问类 {0} 不存在", fullClassName));
            // A null _params uses the parameterless constructor; the cast throws if the created
            // type does not implement T.
            return (T)Activator.CreateInstance(outType, _params);
        }

        public static T ChooseFactory(string className)
        {
            return ChooseFactory(className, null);
        }

        public static T ChooseFactory(object[] _params)
        {
            return ChooseFactory(classNameObj, _params);
        }

        public static T ChooseFactory()
        {
            return ChooseFactory(classNameObj, null);
        }

        private static string classNameObj
        {
            get
            {
                // Drops the first character without checking it; e.g. IBuyOverDiscountShowService
                // gives BuyOverDiscountShowService, which with SQLite becomes
                // Calmebex.PosDAL.Sqllit.BuyOverDiscountShowService.
                return typeof(T).Name.Substring(1, typeof(T).Name.Length - 1);
            }
        }
    }
}
