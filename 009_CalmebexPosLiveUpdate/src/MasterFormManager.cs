/*
 * Gives the updater static, cached access to ledger data through an IPosZTInfo implementation
 * chosen from the configured database type. The data-access object is created once, when the class
 * is first used. The ledger list and the current ledger are each fetched on first read and kept
 * for the life of the process, so later database changes are not seen. ServiceUrl, DataBase and
 * PosId all read from that cached current ledger. RegisterWebProxy sets or clears the process-wide
 * default web proxy from the stored proxy row.
 */
using System.Collections.Generic;
using Calmebex.PosLiveUpdate.Model;
using Calmebex.PosLiveUpdate.IDAL;
using System.Net;
using Calmebex.AppUtils;
using Calmebex.Enums;
using PosZTInfoModel = Calmebex.PosModel.PosZTInfoModel;

namespace Calmebex.PosLiveUpdate
{
    public class MasterFormManager
    {
        /// <summary>
        /// 从配置文件中获取数据库的类型
        /// </summary>
        private static string dalAssembleName
        {
            get
            {
                string serverDalAssembleName = "";
                // SqlLite selects the SQLite implementation. Every other value, including any new
                // enum member, falls back to the SQL Server name.
                switch (Settings.DbTypeConfig)
                {
                    case DataBaseType.SqlLite:
                        serverDalAssembleName = "PosZTInfo_SqlLite";
                        break;
                    default:
                        serverDalAssembleName = "PosZTInfo_SqlServer";
                        break;
                }
                return serverDalAssembleName;
            }
        }
        /// <summary>
        /// This static initializer runs on first use of the class. If the factory throws here, the
        /// exception surfaces wrapped in a TypeInitializationException.
        /// </summary>
        private static IPosZTInfo MasterMan = AbstractDALFactory<IPosZTInfo>.ChooseFactory(dalAssembleName);


        private static List<PosZTInfoModel> getAllLedger;
        /// <summary>
        /// 获取所有的帐套
        /// </summary>
        public static List<PosZTInfoModel> GetAllLedger
        {
            get
            {
                // A null result is fetched again on the next read. Any non-null list, even an
                // empty one, stays cached.
                if (getAllLedger == null)
                    getAllLedger = MasterMan.GetAllLedger();
                return getAllLedger;
            }
        }
        private static PosZTInfoModel currentLedger;
        /// <summary>
        /// 当前登录的帐套
        /// </summary>
        public static PosZTInfoModel CurrentLedger
        {
            get
            {
                // PosZTInfo_SqlLite returns a default-valued model rather than null when no active
                // ledger exists. That empty model is then cached and read by ServiceUrl, DataBase
                // and PosId.
                if (currentLedger == null)
                    currentLedger = MasterMan.GetCurrentLedger();
                return currentLedger;
            }
        }

        /// <summary>
        /// WebService地址
        /// </summary>
        public static string ServiceUrl
        {
            get
            {
                return CurrentLedger.WebServiceUrl;
            }
        }
        /// <summary>
        /// 数据库
        /// </summary>
        public static string DataBase
        {
            get
            {
                return CurrentLedger.ServerDbName;
            }
        }
        /// <summary>
        /// POS号
        /// </summary>

        public static int PosId
        {
            get
            {
                return CurrentLedger.PosId;
            }
        }






        /// <summary>
        /// 注册代理
        /// </summary>
        public static void RegisterWebProxy()
        {

            //从数据库读取代理信息
            ProxyModel proxy = MasterMan.GetProxyConfig();
            //数据库中是否有代理信息
            if (proxy == null || string.IsNullOrEmpty(proxy.Address))
            {
                //无代理则注销
                WebRequest.DefaultWebProxy = null;
            }
            else
            {
                //构建代理
                WebProxy webProxy = new WebProxy(proxy.Address + ":" + proxy.Port, true);
                // Credentials are attached when either a user name or a domain is set. With both
                // empty, the proxy is used without credentials, even if a password is stored.
                if (!(string.IsNullOrEmpty(proxy.UserName) && string.IsNullOrEmpty(proxy.Domain)))
                {
                    webProxy.Credentials = new System.Net.NetworkCredential(proxy.UserName, proxy.PassWord, proxy.Domain);
                }
                //注册代理
                WebRequest.DefaultWebProxy = webProxy;
            }

        }


    }
}
