/*
 * Caches the till's local configuration in one object behind CacheUtils under the key
 * "PosComSysdata". On a cache miss, GetData builds the object from two parts: the common
 * system-data row, read through PosComSysdataManager, and an upload settings file deserialized
 * from disk. The public properties read the cached object and supply defaults for settings left
 * empty. InvalidateCache forces the next read to rebuild.
 */
using System;
using Calmebex.AppUtils;
using Calmebex.PosModel;
using Calmebex.Enums;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Calmebex.PosBLL
{
    public static class PosComSysdataCache
    {

        static string key = "PosComSysdata";

        static CacheUtils<PosLocalConfigItemsMD> utils = new CacheUtils<PosLocalConfigItemsMD>(GetData, "PosComSysdata");

        private static PosLocalConfigItemsMD GetData()
        {
            PosLocalConfigItemsMD data = new PosLocalConfigItemsMD();
            try
            {
                PosComSysSataMD PosComSysSataMD = new PosComSysSataMD();

                var dt = PosComSysdataManager.GetPosComSysdata();
                // The row's columns are copied into the model only when exactly one row comes
                // back. Zero rows or several rows leave a freshly constructed model.
                if ((dt != null) && (dt.Rows.Count == 1))
                {
                    StringHelper.ConvertProperties(dt.Rows[0], PosComSysSataMD);

                }
                data.PosComSysSataMD = PosComSysSataMD;
                data.DataUpLoadConfig = ReaderDataUpLoadConfig();
            }
            catch (Exception ex)
            {
                // The error is logged rather than rethrown. The returned object may then lack one
                // or both parts, and properties that read a missing part will throw
                // NullReferenceException.
                AppUtils.Logging.Log.ErrorFormat("读取{0}缓存失败。原因如下：{1}", key, ex);
            }

            return data;
        }

        private static DataUpLoadConfigModel ReaderDataUpLoadConfig()
        {
            DataUpLoadConfigModel model;
            // This path is relative, so it is resolved against the process's current working
            // directory.
            string path = "data/DataUpLoadConfig";
            // A missing file yields a default-constructed model, so the upload properties fall
            // back to that model's defaults.
            if (!File.Exists(path))
                model = new DataUpLoadConfigModel();
            else
            {
                using (FileStream fs = new FileStream(path, FileMode.Open))
                {
                    IFormatter binFor = new BinaryFormatter();
                    // The file must hold a BinaryFormatter stream whose root object is a
                    // DataUpLoadConfigModel. Any other root type makes the cast throw, which
                    // GetData catches and logs.
                    model = (DataUpLoadConfigModel)binFor.Deserialize(fs);
                }
            }
            return model;
        }

        internal static PosLocalConfigItemsMD Data
        {
            get
            {
                return utils.Data;
            }
        }

        public static void InvalidateCache()
        {
            utils.InvalidateAllCache();
        }

        /// <summary>
        /// 是否强制录入收银金额
        /// </summary>
        public static bool ForceInOutMoney
        {
            get
            {
                return Data.PosComSysSataMD.ForceInOutMoney == 1;
            }
        }

        /// <summary>
        /// 允许挂单的单数
        /// </summary>
        public static int MAXHangBillCount
        {
            get
            {
                // When the stored count is empty, 20 held bills are allowed.
                return Data.PosComSysSataMD.MAXHangBillCount ?? 20;
            }
        }
        /// <summary>
        /// 收银消费额大于多少元玩活动中奖提示
        /// </summary>
        public static decimal PromptMoney
        {
            get
            {
                // An empty threshold means a purchase amount of 100 triggers the prize prompt.
                return Data.PosComSysSataMD.PromptMoney ?? 100M;
            }
        }

        /// <summary>
        /// 中奖提示有效期
        /// </summary>
        public static int PromptDelayDays
        {
            get
            {
                // An empty validity period means 15 days.
                return Data.PosComSysSataMD.PromptDelayDays ?? 15;
            }
        }

        /// <summary>
        /// 是否允许调拨
        /// </summary>
        public static int AllowTransferGoods
        {
            get
            {
                // An empty setting allows transfers, with a value of 1.
                return Data.PosComSysSataMD.AllowTransferGoods ?? 1;
            }
        }

        /// <summary>
        /// 自动更新
        /// </summary>
        public static bool AutoUpdate
        {
            get
            {
                return Data.DataUpLoadConfig.AutoUpdate;
            }
        }

        /// <summary>
        /// 自动上传/提示上传时间
        /// </summary>
        public static int WaitMinutes
        {
            get { return Data.DataUpLoadConfig.WaitMinutes; }
        }

        /// <summary>
        /// 提示上传
        /// </summary>
        public static bool Prompt
        {
            get { return Data.DataUpLoadConfig.prompt; }
        }
        /// <summary>
        /// 是否追单
        /// </summary>
        public static bool IfLogBill
        {
            get { return Data.PosComSysSataMD.IfLogBill == 1; }
        }

        /// <summary>
        /// 是否追流水账
        /// </summary>
        public static bool IfLogCash
        {
            get { return Data.PosComSysSataMD.IfLogCash == 1; }
        }

        /// <summary>
        /// 日结界面隐藏收款金额
        /// </summary>
        public static bool HideDayBalanceTotal
        {
            get { return Data.PosComSysSataMD.HideDayBalanceTotal == 1; }
        }
    }

    /// <summary>
    /// Bundles the two configuration parts so CacheUtils can cache and invalidate them as one unit.
    /// </summary>
    class PosLocalConfigItemsMD
    {
        PosComSysSataMD _PosComSysSataMD;

        internal PosComSysSataMD PosComSysSataMD
        {
            get { return _PosComSysSataMD; }
            set { _PosComSysSataMD = value; }
        }

        DataUpLoadConfigModel _DataUpLoadConfig;

        internal DataUpLoadConfigModel DataUpLoadConfig
        {
            get { return _DataUpLoadConfig; }
            set { _DataUpLoadConfig = value; }
        }
    }

}
