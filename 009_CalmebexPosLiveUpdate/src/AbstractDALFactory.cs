/*
 * Creates data-access objects by reflection. The namespace prefix is picked from the configured
 * database type, and the class name is either given or taken from T's name. That type is then
 * built with its parameterless constructor. Any failure to resolve or build the type returns null
 * instead of throwing.
 */
using System;
using Calmebex.AppUtils;
using Calmebex.Enums;

namespace Calmebex.PosLiveUpdate
{
    public class AbstractDALFactory<T> where T : class
    {
        /// <summary>
        /// 得到程序集的名字
        /// </summary>
        /// <returns></returns>
        private static string GetAssembleName()
        {
            string name = "Calmebex.PosLiveUpdate";

            // Database types other than SqlLite and SqlServer leave the bare prefix, so the type
            // is then looked up in the base namespace.
            switch (Settings.DbTypeConfig)
            {
                case DataBaseType.SqlLite:
                    name += ".Sqllit";
                    break;
                case DataBaseType.SqlServer:
                    name += ".SqlServer";
                    break;
            }

            return name;
        }

        /// <summary>
        ///  创建数据库访问对象，通过类名从配置文件中获取数据库类型，拼接类的全名称，动态创建类
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public static T ChooseFactory(string className, object[] _params)
        {
            string fullClassName = string.Format("{0}.{1}", GetAssembleName(), className);
            try
            {
                // A name without an assembly qualifier is searched only in the calling assembly
                // and mscorlib. A null result makes CreateInstance throw, and the catch turns that
                // into null.
                Type outType = Type.GetType(fullClassName);
                return (T)Activator.CreateInstance(outType);
            }
            catch
            {
                return default(T);
            }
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
                // Drops the first character of T's name. For example, an interface named IUserDAL
                // gives UserDAL.
                return typeof(T).Name.Substring(1, typeof(T).Name.Length - 1);
            }
        }
    }
}
