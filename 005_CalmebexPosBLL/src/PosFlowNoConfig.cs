/*
 * Builds POS receipt serial numbers from a per-operator configuration cached by CacheUtils under
 * "PosFlowNoConfig". GetPosFlowNo loads the config again, stores the assembled prefix without
 * separators in it, and asks the common service for the next seed. In custom mode the number is
 * the prefix with separators plus the seed left-padded with zeros to FlowNoLen. Otherwise it is
 * the operator code, a yyMMdd date and a six-digit seed. The read-only properties expose fields of
 * the cached config.
 */
using System;
using System.Collections.Generic;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public static class PosFlowNoConfig
    {

        #region 私有成员
        private static IPosFlowNoConfigService posFlowNoConfigService = AbstractDALFactory<IPosFlowNoConfigService>.ChooseFactory();//注入一个流水号配置的DAL服务（实际上是DAO类）
        private static ICommonUtilsService commonUtils = AbstractDALFactory<ICommonUtilsService>.ChooseFactory();//注入一个公共服务，这里只用获取子单据号
        //本地流水号配置工具类
        private static CacheUtils<PosFlowNoConfigModel> posFlowNoConfigUtils = new CacheUtils<PosFlowNoConfigModel>(GetPosFlowNoConfig, "PosFlowNoConfig");
        #endregion



        static PosFlowNoConfig()
        {
        }

        /// <summary>
        /// 获取本地的Pos流水号配置
        /// </summary>
        /// <returns>PosFlowNoConfigModel</returns>
        public static PosFlowNoConfigModel GetPosFlowNoConfig()
        {
            // Reads the config for PosConfigInfo.UserCode on every call, bypassing the cache. The
            // cache also fills itself through this method.
            return posFlowNoConfigService.GetFlowNoConfig(PosConfigInfo.UserCode);
        }

        /// <summary>
        /// 获取Pos流水号
        /// </summary>
        /// <returns>posFlowNoConfigService 流水号是否自定义 默认为自定义 获取流水号要获取的PosFlowNo</returns>
        public static string GetPosFlowNo()
        {
            PosFlowNoConfigModel posFlowNoConfigModel = new PosFlowNoConfigModel();
            posFlowNoConfigModel = GetPosFlowNoConfig();
            // The seed service receives the prefix without separators, but the returned number
            // keeps them.
            if (!String.IsNullOrEmpty(SplitSign))
            {
                posFlowNoConfigModel.Prefix = GetPrefix().Replace(SplitSign, "");//去除所有分割符
            }
            else
            {
                posFlowNoConfigModel.Prefix = GetPrefix();
            }
            // IsDiy comes from the cached config, while the prefix is placed in the newly loaded
            // model.
            string flowNo = commonUtils.GetBillCodeSeed(IsDiy, posFlowNoConfigModel).ToString();
            // Custom example: operator code "01", separator "-", FlowNoLen 4 and seed "7" give
            // "01-0007". Standard example: code "01" and seed "42" give "01", then yyMMdd, then
            // "000042". A seed longer than six digits makes Substring throw.
            if (IsDiy == 1)
                return GetPrefix() + GetFlowNoBySeed(flowNo);
            else
                return PosConfigInfo.UserCode + DateTime.Now.ToString("yyMMdd") + "000000".Substring(0, 6 - flowNo.Length) + flowNo;
        }

        /// <summary>
        /// 获取Pos流水号前缀
        /// </summary>
        /// <returns>返回Pos流水号前缀</returns>
        /// <summary>
        /// 其他单据（如 427 积分转储值）当天的流水号，按 pad 格式补零（如 "0000" 得 "0001"）
        /// </summary>
        public static string GetOtherBillFlowNo(string billType, string pad)
        {
            return commonUtils.GetOtherBillCodeSeed(billType).ToString(pad);
        }

        /// <summary>
        /// Each enabled entry appends its value followed by the separator, so a non-empty prefix
        /// ends with the separator. Disabled entries and unknown types add nothing, and an empty
        /// list gives "". Example: type 0 then type 3 with PrefixVal "1" and "-" gives
        /// code-year-month-.
        /// </summary>
        public static string GetPrefix()
        {
            string prefix = string.Empty;
            foreach (PosFlowNoPrefix flow in PosFlowNoConfigData.PosFlowNoPrefixList)
            {
                if (flow.IsEnabled == 1)
                {
                    switch (flow.PrefixType)
                    {
                        case 0://类型:0=操作员代号
                            prefix += PosConfigInfo.UserCode + PosFlowNoConfigData.SplitSign;
                            break;
                        case 1://类型:1=POS机汉字简称
                            prefix += PosConfigInfo.pycode + PosFlowNoConfigData.SplitSign;
                            break;
                        case 2://类型:2=自定义字母
                            prefix += flow.PrefixVal + PosFlowNoConfigData.SplitSign;
                            break;
                        case 3://类型:3=单据日期
                            // The date part appends its own separators, so none is added here.
                            prefix += GetBillDateFormat(flow.PrefixVal, PosFlowNoConfigData.SplitSign);
                            break;
                        case 4://类型:4=收银员代号
                            prefix += PosConfigInfo.KUserCode + PosFlowNoConfigData.SplitSign;
                            break;
                        //默认没有满足条件的直接略过
                    }
                }
            }
            return prefix;
        }

        /// <summary>
        /// 获取最终生成的Pos流水号
        /// </summary>
        /// <param name="seed">当前流水号种子</param>
        /// <returns>返回最终的Pos流水号</returns>
        private static string GetFlowNoBySeed(string seed)
        {
            // Pads on the left with zeros up to FlowNoLen. For example, "42" with length 5 becomes
            // "00042". A seed already that long or longer is returned unchanged, never cut.
            string newSeed = "";
            #region 获取流水号
            for (int i = 0; i < (FlowNoLen - seed.Length); i++)
            {
                newSeed += "0";
            }
            #endregion
            newSeed += seed;//补足数字为0数据
            return newSeed;
        }

        /// <summary>
        /// 根据配置格式，获取相应的颇割符格式日期
        /// </summary>
        /// <param name="prefixVal">日期格式配置0：年，1：年月，2：年月日，3：月年，4：月日年</param>
        /// <param name="splitSign">POS流水号前缀分割符</param>
        /// <returns></returns>
        private static string GetBillDateFormat(string prefixVal, string splitSign)
        {
            // The year has four digits, and month and day are padded to two digits.
            string year = DateTime.Now.Year.ToString(); //现在采取2011这样的格式，以前是取11这样的格式
            string month = DateTime.Now.Month <= 9 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString();
            string day = DateTime.Now.Day <= 9 ? "0" + DateTime.Now.Day.ToString() : DateTime.Now.Day.ToString();
            switch (prefixVal)
            {
                case "0":
                    return year + splitSign;
                case "1":
                    return year + splitSign + month + splitSign;
                case "2":
                    return year + splitSign + month + splitSign + day + splitSign;
                case "3":
                    return month + splitSign + year + splitSign;
                case "4":
                    return month + splitSign + day + splitSign + year + splitSign;
                // An unrecognised format value falls back to the same year-month-day layout as
                // "2".
                default:
                    return year + splitSign + month + splitSign + day + splitSign;
            }
        }
        #region 流水号配置属性


        /// <summary>
        /// 获取本地的Pos流水号配置
        /// </summary>
        /// <returns>本地的Pos流水号配置</returns>
        private static PosFlowNoConfigModel PosFlowNoConfigData
        {
            get
            {
                // Every property below reads from this cached object, not from a fresh database
                // call.
                return posFlowNoConfigUtils.Data;
            }
        }
        /// <summary>
        /// POS流水号配置 ID
        /// </summary>     
        public static int ID
        {
            get { return PosFlowNoConfigData.ID; }
        }

        /// <summary>
        /// POS机编号
        /// </summary>      
        public static string PosCode
        {
            get { return PosFlowNoConfigData.PosCode; }
        }

        /// <summary>
        /// 是否自定义流水号 [0:快管家标准，1：自定义]
        /// </summary>      
        public static int IsDiy
        {
            // Only 1 produces the custom format in GetPosFlowNo; any other value gives the
            // standard layout.
            get { return PosFlowNoConfigData.IsDiy; }
        }

        /// <summary>
        /// 流水号长度
        /// </summary>      
        public static int FlowNoLen
        {
            get { return PosFlowNoConfigData.FlowNoLen; }
        }


        /// <summary>
        /// 流水号起始值
        /// </summary>      
        public static int FlowNoStartVal
        {
            get { return PosFlowNoConfigData.FlowNoStartVal; }
        }


        /// <summary>
        /// Pos流水号前缀分割符
        /// </summary>   
        public static string SplitSign
        {
            get { return PosFlowNoConfigData.SplitSign; }
        }

        /// <summary>
        /// Pos流水号前缀集合
        /// </summary>      
        public static List<PosFlowNoPrefix> PosFlowNoPrefixList
        {
            get { return PosFlowNoConfigData.PosFlowNoPrefixList; }
        }
        #endregion
    }
}
