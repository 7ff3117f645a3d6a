/*
 * Gathers assorted till-wide operations. Most methods pass straight through to a common
 * data-access service chosen by the DAL factory. Password change and check, version lookup and
 * dongle validation instead post to the back-office web service at MasterFormManager.ServiceUrl.
 * There they send the account's server database name taken from the current ledger. A password
 * change falls back to the local store when the web call returns an empty answer. The first-run
 * flag is cached in a static field that is set only by CheckFisrtTime or by direct assignment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using LitJson;
using System.Text.RegularExpressions;

namespace Calmebex.PosBLL
{
    public static class CommonUtils
    {
        /// <summary>
        /// 更改密码
        /// </summary>
        /// <param name="UserCode">操作员全代码</param>
        /// <param name="database"></param>
        /// <param name="NewPWord"></param>
        /// <returns>当前数据库无修改，请去系统管理服务中重置密码，远程Web修改成功，本地无法修改</returns>
        public static string ModifyPassWord(string UserCode,string database,string NewPWord)
        {
            // The JSON body is built by string concatenation, so the three values are placed
            // between quotes exactly as given.
            string JsonStr = "{\"UserCode\":\"" + UserCode + "\",\"database\":\""+database+"\",\"NewPassWord\":\"" + NewPWord + "\"}";
            string str = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/ModifyPassWord", JsonStr);
            // The web answer arrives as a JSON string, so the quotes are stripped first. An empty
            // answer means the server made no change, and the new password is then written locally
            // through UtilsService. Any other text is returned as the message.
            if (str.Replace("\"", "") == "")
                return UtilsService.ModifyPassWord(UserCode, NewPWord);
            else
                return str.Replace("\"", "");
        }

        /// <summary>
        /// 验证密码
        /// </summary>
        /// <param name="UserCode">操作员全代码</param>
        /// <param name="database"></param>
        /// <param name="LocalPassWord">明文</param>
        /// <returns></returns>
        public static bool CheckPassWord(string UserCode, string database,string LocalPassWord)
        {
            // Only the MD5 of the plain-text password is sent, not the password itself.
            string JsonStr = "{\"UserCode\":\"" + UserCode + "\",\"database\":\"" + database + "\",\"LocalPassWord\":\"" + AppUtil.GetMd5(LocalPassWord) + "\"}";
            string result = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/CheckPassWord", JsonStr);
            // The server answer, with its quotes stripped, must be "true" or "false" in any letter
            // case. Any other text makes Convert.ToBoolean throw FormatException.
            return Convert.ToBoolean(result.Replace("\"",""));
        }

        /// <summary>
        /// Static fields initialise before any static method of the class runs. The methods above
        /// can therefore use this field even though it is declared below them.
        /// </summary>
        private static ICommonUtilsService UtilsService = AbstractDALFactory<ICommonUtilsService>.ChooseFactory();

        public static DataRow GetBaseCurrencyInfo()
        {
            return UtilsService.GetBaseCurrencyInfo();
        }

        /// <summary>
        /// 取单据号的种子
        /// </summary>
        /// <returns></returns>
        public static int GetBillCodeSeed()
        {
            PosFlowNoConfigModel PosFlow = new PosFlowNoConfigModel();
            PosFlow = PosFlowNoConfig.GetPosFlowNoConfig();
            // When a split sign is configured, it is removed from the prefix before the seed
            // lookup. For example, a prefix "A-01" with split sign "-" is passed as "A01".
            if (!string.IsNullOrEmpty(PosFlowNoConfig.SplitSign))
            {
                PosFlow.Prefix = PosFlowNoConfig.GetPrefix().Replace(PosFlowNoConfig.SplitSign, "");
            }
            else
            {
                 PosFlow.Prefix = PosFlowNoConfig.GetPrefix();
            }
            return UtilsService.GetBillCodeSeed(PosFlowNoConfig.IsDiy, PosFlow);
        }


        /// <summary>
        /// 经营日结转现金流水账
        /// </summary>
        public static void CarryOverCashTotal()
        {
            UtilsService.CarryOverCashTotal();
        }

        /// <summary>
        /// 本日经营是否存在现金流水账
        /// </summary>
        /// <returns></returns>
        public static bool IsHasCashFlow()
        {
            return UtilsService.IsHasCashFlow();
        }

        /// <summary>
        /// 是否需要备用金
        /// </summary>
        /// <returns></returns>
        public static bool IsNeedInMoney()
        {
            // The check is made for the operator in UserInfo.EID.
            return UtilsService.IsNeedInMoney(UserInfo.EID);
        }
        /// <summary>
        /// 得到所有的数据库
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAllDataBase()
        {

            return UtilsService.GetAllDataBase();
        }

        /// <summary>
        /// 判断数据库文件和网站部分是否在同一台电脑上
        /// <remarks>在同一台电脑则允许直接拷贝文件，否则调用Web方法备份数据库，然后将备份文件拿下来还原</remarks>
        /// </summary>
        /// <returns></returns>
        public static bool IsWebHostSep()
        {
            return UtilsService.IsWebHostSep();
        }
        /// <summary>
        /// 远程将数据备份到另外一个文件中
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool SaveBackUpFile(Dictionary<string, string> data)
        {
            return UtilsService.SaveBackUpFile(data);
        }

        /// <summary>
        /// 恢复数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool RestoreDataBase(Dictionary<string, string> data)
        {
            return UtilsService.RestoreDataBase(data);
        }
        /// <summary>
        /// 关闭连接数据库的进程
        /// </summary>
        /// <param name="databaseName"></param>
        public static void DelSqlProcess(string databaseName)
        {
            UtilsService.DelSqlProcess(databaseName);
        }
        /// <summary>
        /// 判断软件是否第一次启动
        /// </summary>
        public static bool CheckFisrtTime()
        {
            // Stores the answer as well as returning it, so later reads of IsFirstTime see it
            // without querying again.
            IsFirstTime = UtilsService.CheckFisrtTime();
            return IsFirstTime;
        }


        static bool isfirsttime = false;

        /// <summary>
        /// 基础数据是否是第一次初始化
        /// </summary>
        public static bool IsFirstTime
        {
            get { return isfirsttime; }
            set { isfirsttime = value; }
        }


        public static bool SavePosZTInfo(Calmebex.PosModel.PosZTInfoModel info)
        {
            return UtilsService.SavePosZTInfo(info);
        }

        public static bool SaveVipCardConfigInfo(VipCardConfigModel config)
        {
            return UtilsService.SaveVipCardConfigInfo(config);
        }

        public static VipCardConfigModel GetVipCardConfigInfo()
        {
            return UtilsService.GetVipCardConfigInfo();
        }

        /// <summary>
        /// Returns null when the request fails, when the server answers the literal text "null", or
        /// when anything inside throws, including a JSON parse error. Callers cannot tell these
        /// cases apart.
        /// </summary>
        public static JsonData GetVersionFromServerDB()
        {
            try
            {
                JsonData param = new JsonData();
                param["database"] = MasterFormManager.DataBase; 
                Calmebex.AppUtils.ServiceRequestParams serviceRequestParams =
                   new Calmebex.AppUtils.ServiceRequestParams()
                       {
                           Address = string.Format("{0}{1}",
                                                   MasterFormManager.ServiceUrl,
                                                   "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/CheckPosVersion"),
                           MethodParams = param,
                           Timeout = 30000
                       };

                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(serviceRequestParams);

                if (!result.Status)
                {
                    return null;
                }
                else
                {
                    if (result.Value != "null")
                    {
                        string json = result.Value;
                        // The pattern is a character class holding ']' and '[', so every square
                        // bracket is removed. A one-element JSON array such as [{...}] therefore
                        // parses as the single object it contains.
                        json = Regex.Replace(json, @"[][]", "");
                        JsonData jsonData = JsonMapper.ToObject(json);
                        return jsonData;
                    }
                    else
                        return null;
                }
            }
            catch
            {
                return null;
            }
        }

        public static bool PosDogValidate()
        {
            JsonData param = new JsonData();
            param["posid"] = MasterFormManager.PosId;
            param["database"] = MasterFormManager.DataBase; 
            param["macaddress"] = ComputerInfo.GetMacAddress();

            // The timeout is 1000 * 10 * 60 ms, which is ten minutes, against thirty seconds for
            // the version check.
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address =
                    string.Format(@"{0}{1}", MasterFormManager.ServiceUrl, "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/PosDogValidate"),
                MethodParams = param,
                Timeout = 1000 * 10 * 60
            });

            // If the request itself fails, the method returns true. Only a successful answer,
            // converted with Convert.ToBoolean, can give false.
            if (result.Status)
            {
                return System.Convert.ToBoolean(result.Value);
            }
            else
                return true;
        }

        /// <summary>
        /// 销售界面保存的编码录入方式
        /// </summary>
        public static int GetBarcodeInputType()
        {
            return UtilsService.GetBarcodeInputType();
        }

        public static void SaveBarcodeInputType(int inputType)
        {
            UtilsService.SaveBarcodeInputType(inputType);
        }

        /// <summary>
        /// 电子秤设置，没有保存过时为 null
        /// </summary>
        public static ElecScaleConfigModel GetElecScaleConfigInfo()
        {
            return UtilsService.GetElecScaleConfigInfo();
        }

        public static bool SaveElecScaleConfigInfo(ElecScaleConfigModel config)
        {
            return UtilsService.SaveElecScaleConfigInfo(config);
        }

        /// <summary>
        /// 其他单据（如 427 积分转储值）当天的流水号种子加 step
        /// </summary>
        public static void UpdateOtherBillCodeSeed(string billType, int step)
        {
            UtilsService.UpdateOtherBillCodeSeed(billType, step);
        }

        /// <summary>
        /// 释放绑定：删除账套绑定，下次启动为首次运行
        /// </summary>
        public static bool DeletePosZTInfo()
        {
            return UtilsService.DeletePosZTInfo();
        }
    }
}
