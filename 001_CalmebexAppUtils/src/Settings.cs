/*
 * Holds process-wide static configuration: the database type, connection strings built from format
 * templates, decimal precision limits, a settable service URL and version strings. The static
 * constructor reads the assembly's GuidAttribute by reflection and caches its value, and
 * GuidVersion reads it again if the cache is empty. Connection strings are rebuilt on every read
 * from the readonly DbTypeConfig, so with SqlLite they point into the application's base
 * directory.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Calmebex.Enums;
using System.Security.Principal;
using Calmebex.PosModel;

namespace Calmebex.AppUtils
{
    public class Settings
    {
        //配置文件参数
        //数据库类型
        public static readonly DataBaseType DbTypeConfig = DataBaseType.SqlLite;
        //SqlLite的提供程序名称
        public static readonly string DbProviderName = "System.Data.SQLite";
        //数据库连接超时时间
        public static readonly int DefaultCommandTimeout = 0;
        //sqlite连接字符串
        private static string sqlLiteConnString = "data source={0}\\{1};New=False;Compress=True;Synchronous=Off;UTF8Encoding=True;Version=3";
        //sqlserver连接字符串
        private static string sqlserverConnString = "Data Source={0};Initial Catalog={1};User ID={2};Password={3}";
        //系统默认名称
        public static readonly string SystemTitle = "Grasp零售通";
        //小数精度
        private static int decimalPrecision=15;
        //小数精度_整数位数
        private static int decimalIntDigits = 13;
        //小数精度_小数位数
        private static int decimalScale=4;
        //服务url
        private static  string serverUrl;
        //托盘应用名称
        public static readonly string TrayName = "PosDataTransfer";

        static Settings()
        {
            // A static constructor runs before the first use of any static member, so guidVersion
            // is already filled when GuidVersion is first read.
            CheckGuid();
        }

        /// <summary>
        /// 数据库连接串
        /// </summary>
        public static string DbConnectionString
        {
            get
            {
                switch (DbTypeConfig)
                {
                    case DataBaseType.SqlLite:
                        // The SQLite template puts the file posdata.s3db in the application's base
                        // directory.
                        return string.Format(sqlLiteConnString, AppDomain.CurrentDomain.BaseDirectory, "posdata.s3db");
                    case DataBaseType.SqlCe:
                        return "";
                    default:
                        return string.Format(sqlserverConnString, ".", "master", "sa", "<password>");
                }
            }
        }

        public static string MasterConnectionString
        {
            get
            {
                switch (DbTypeConfig)
                {
                    case DataBaseType.SqlLite:
                        // This uses the same SQLite template as DbConnectionString but with the
                        // file name masterForm, so both databases sit in the same base directory.
                        return string.Format(sqlLiteConnString, AppDomain.CurrentDomain.BaseDirectory, "masterForm");
                    case DataBaseType.SqlCe:
                        return "";
                    default:
                        return string.Format(sqlserverConnString, "192.168.111.51", "master", "sa", "<password>");
                }
            }
        }

        //小数精度
        public static int DecimalPrecision
        {
            get { return decimalPrecision; }
            set { decimalPrecision = value; }
        }

        //小数精度 整数位数
        public static int DecimalIntDigits
        {
            // These setters store the value as given, and MaxIntLength reads the fields at call
            // time, so a change takes effect on its next read.
            get { return decimalIntDigits; }
            set { decimalIntDigits = value; }
        }

        //小数精度 小数位数
        public static int DecimalScale
        {
            get { return decimalScale; }
            set { decimalScale = value; }
        }

        /// <summary>
        /// 最大整数位数
        /// </summary>
        public static int MaxIntLength
        {
            get
            {
                // A positive decimalIntDigits is returned as is. Otherwise the length is derived
                // from the precision minus the scale and clamped at zero. For example, with
                // DecimalIntDigits set to 0, a precision of 15 and a scale of 4 give 11, while a
                // precision of 3 and a scale of 4 give 0.
                if (decimalIntDigits > 0)
                {
                    return decimalIntDigits;
                }
                else
                {
                    int iMax = DecimalPrecision - DecimalScale;
                    return iMax > 0 ? iMax : 0;
                }
            }
        }

        /// <summary>
        /// 三种是否显示小票信息
        /// </summary>
        public static readonly bool isShowPrintConfig = false;

        //是否进行调试，写调试Log
        public static bool IsWriteDebugging = false;

        /// <summary>
        /// 服务的地址
        /// </summary>
        public static string ServiceUrl
        {
            // This is null until a caller assigns it.
            get { return serverUrl; }
            set { serverUrl = value; }
        }

        private static string guidVersion;
        internal static string GuidVersion
        {
            get
            {
                // The attribute is looked up again only when the cached value is null or empty.
                // Otherwise the value cached by the static constructor is returned.
                if (string.IsNullOrEmpty(guidVersion))
                    CheckGuid();

                return guidVersion;
            }
        }

        private static void CheckGuid()
        {
            // The GuidAttribute is taken from the assembly that contains Settings, not from the
            // entry assembly.
            GuidAttribute guidAttribute = (GuidAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetAssembly(typeof(Settings)), typeof(GuidAttribute));

            guidVersion = ((GuidAttribute)guidAttribute).Value;
        }

        /// <summary>
        /// Unlike the readonly fields above, these version strings are public mutable fields, so
        /// any caller can change them at runtime.
        /// </summary>
        public static string PosVersion = "1.0";
        public static string PosVersionSuffix = "0.81";
        public static string PosVersionShow = "1.8";
    }
}
