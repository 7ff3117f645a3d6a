/*
 * Holds the current account ledger (the POS bound to a server database) and exposes its web
 * service URL, server database name, POS id, KID and update flag. The ledger store is picked at
 * type load by the configured database type. The current ledger loads on first use. It reloads
 * whenever the cached one has an empty web service URL, and each load copies that URL into
 * Settings.ServiceUrl. The ledger list is fetched once and then kept for the life of the process.
 * Password, data-clear and clear-time calls pass straight to the same store.
 */
using System.Collections.Generic;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using Calmebex.Enums;

namespace Calmebex.PosBLL
{
    public class MasterFormManager
    {
        static List<PosZTInfoModel> getAllLedger;

        static PosZTInfoModel currentLedger;

        /// <summary>
        /// Only SQLite maps to a named DAL assembly, "PosZTInfo_SqlLite". Access and every other
        /// type give an empty name, and the factory receives it unchanged.
        /// </summary>
        private static string dalAssembleName
        {
            get
            {
                string dalassemblename = "";
                DataBaseType dbType = Settings.DbTypeConfig;
                switch (dbType)
                {
                    case DataBaseType.Access:
                        break;

                    case DataBaseType.SqlLite:
                        dalassemblename = "PosZTInfo_SqlLite"; 
                        break;

                    default:
                        break;
                }
                return dalassemblename;
            }
        }

        /// <summary>
        /// This initializer reads dalAssembleName, so Settings.DbTypeConfig must be readable when
        /// the class is first touched.
        /// </summary>
        static IPosZTInfo MasterMan = AbstractDALFactory<IPosZTInfo>.ChooseFactory(dalAssembleName);

        public static List<PosZTInfoModel> GetAllLedger
        {
            get
            {
                // The list is cached after the first successful load, and nothing here clears it,
                // so ledgers added later are not seen.
                if (getAllLedger == null)
                    getAllLedger = MasterMan.GetAllLedger();
                return getAllLedger;
            }
        }

        public static PosZTInfoModel CurrentLedger
        {
            get
            {
                GetcurrentLedger();
                return currentLedger;
            }
            // A ledger set here is used as given unless its WebServiceUrl is empty. In that case,
            // the next read replaces it with the stored current ledger.
            set { currentLedger = value; }
        }

        public static void GetcurrentLedger()
        {
            if (currentLedger == null || currentLedger.WebServiceUrl == "")
            {
                currentLedger = MasterMan.GetCurrentLedger();
                string serviceUrl = currentLedger.WebServiceUrl;
                // Each reload pushes the ledger's URL into Settings, so code reading
                // Settings.ServiceUrl follows the ledger after any access through this class.
                Settings.ServiceUrl = serviceUrl;
            }
        }

        public static string ServiceUrl
        {
            get
            {
                GetcurrentLedger();
                return CurrentLedger.WebServiceUrl;
            }
        }

        public static string DataBase
        {
            get
            {
                GetcurrentLedger();
                return CurrentLedger.ServerDbName;
            }
        }

        public static int PosId
        {
            get
            {
                GetcurrentLedger();
                return currentLedger.PosId;
            }
        }

        public static int KID
        {
            get
            {
                GetcurrentLedger();
                return currentLedger.KID;
            }
        }

        public static int IsNewUpdate
        {
            get 
            {
                GetcurrentLedger();
                return currentLedger.IsNewUpdate;
            }
        }

       /// <summary>
       /// 修改密码
       /// </summary>
       /// <param name="_operator"></param>
        public static void ModflyPassword(Calmebex.PosModel.Operator _operator)
        {
            MasterMan.ModflyPassword(_operator);
        }
        /// <summary>
        /// 验证密码的有效性
        /// </summary>
        /// <param name="_operator"></param>
        /// <returns></returns>
        public static bool ValidatePassword(Calmebex.PosModel.Operator _operator)
        {
            return MasterMan.ValidatePassword(_operator);
        }
        /// <summary>
        /// 数据清除
        /// </summary>
        /// <param name="BeforeDays"></param>
        /// <returns></returns>
        public static bool DataClear(int BeforeDays)
        {
            return MasterMan.DataClear(BeforeDays);
        }
        public static string GetLastClearTime()
        {
           return MasterMan.GetLastClearTime();
        }
        public static void WriteLastClearTime()
        {
            MasterMan.WriteLastClearTime();
        }
    }
}
