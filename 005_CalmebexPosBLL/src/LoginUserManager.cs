/*
 * Handles cashier authentication, either against the server's login service or against the local
 * database. The outcome goes to a callback as a string dictionary whose "LoginMsg" carries the
 * result text. Both login paths fill the same user fields and then run CheckLimit, which may
 * delete drafts or overwrite LoginMsg based on the permission string. Other members verify
 * credentials online or offline, switch a standalone session online, log out on the server, and
 * check a master account, all through one ILoginService chosen by the DAL factory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.Enums;
using LitJson;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 登录POS的用户业务逻辑
    /// </summary>
    public class LoginUserManager
    {
        /// <summary>
        /// 登录完成后的回调
        /// </summary>
        /// <param name="User">登录用户信息</param>
        public delegate void LoginedMethod(Dictionary<string, string> User);

        /// <summary>
        /// Shared by every local-database member of the class.
        /// </summary>
        private static ILoginService loginService = AbstractDALFactory<ILoginService>.ChooseFactory();//注入Dal接口
        /// <summary>
        /// POS机登录，异步WebServie方式
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="PassWord"></param>
        /// <param name="database"></param>
        /// <param name="method"></param>
        public static void ServerLogin(Form form, string UserCode, string PassWord, string database, LoginedMethod method, int type)
        {
            var serviceParams = new ServiceRequestParams();
            serviceParams.Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/PosLogin");
            var jsonData = new JsonData();
            jsonData["UserCode"] = UserCode;
            // Only the MD5 hash of the typed password is sent. The plain text is kept in loginUser
            // for later use.
            jsonData["PassWord"] = AppUtil.GetMd5(PassWord);
            jsonData["database"] = database;
            jsonData["kid"] = PosConfigInfo.KID;
            jsonData["posid"] = MasterFormManager.PosId;
            jsonData["macaddress"] = ComputerInfo.GetMacAddress(); //修改为批发使用网卡mac地址判断 
            serviceParams.MethodParams = jsonData;
            serviceParams.KeepAlive = true;
            WebServiceProxy<string, string> webServiceProxy = new WebServiceProxy<string, string>();
            webServiceProxy.OwningForm = form;
            webServiceProxy.ServiceRequest(serviceParams, reslut =>
            {
                var loginUser = new Dictionary<string, string>();
                // When the request fails, LoginMsg holds a connection failure text and the
                // callback still runs.
                if (reslut.Status) //访问REST服务成功
                {
                    var data = JsonMapper.ToObject(reslut.Value);
                    //直接使用键，并不知道是否存在对应的键
                    loginUser["LoginMsg"] = data["Msg"].ToString();
                    // The server text must equal the success string exactly. CheckLimit may then
                    // replace it with the pending-draft refusal.
                    if (type == 0 && loginUser["LoginMsg"] == "登录成功！")
                    {
                        loginUser["FullName"] = data["FullName"].ToString();
                        loginUser["Eid"] = data["Eid"].ToString();
                        loginUser["Lim"] = data["Lim"].ToString();
                        loginUser["Etypeid"] = data["Etypeid"].ToString();
                        loginUser["UserCode"] = data["UserCode"].ToString();
                        loginUser["PassWord"] = PassWord;
                        loginUser["maxpre"] = data["MaxPre"].ToString();
                        CheckLimit(UserCode, database, loginUser);
                    }
                }
                else
                {
                    loginUser["LoginMsg"] = "连接服务器失败！";
                }
                // Reached in every branch, so the caller always receives a dictionary that holds
                // at least LoginMsg.
                method(loginUser);
            }
            );
        }
        /// <summary>
        /// Pos机登录,本地数据库方式
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="PassWord"></param>
        /// <param name="database"></param>
        /// <param name="method"></param>
        public static void Login(Form form, string UserCode, string PassWord, string database, LoginedMethod method)
        {
            Dictionary<string, string> LoginUser = new Dictionary<string, string>();

            // A null table means the user was not found. A table with no rows means the password
            // did not match. Only the first row is read.
            DataTable LoginInfo = loginService.Login(UserCode, PassWord);
            if (LoginInfo == null)
                LoginUser["LoginMsg"] = "请输入正确的用户名";
            else
                if (LoginInfo.Rows.Count == 0)
                {
                    LoginUser["LoginMsg"] = "密码错误，请重新输入密码！";
                }
                else
                {
                    LoginUser["FullName"] = LoginInfo.Rows[0]["fullname"].ToString();
                    LoginUser["Eid"] = LoginInfo.Rows[0]["eid"].ToString();
                    LoginUser["Lim"] = LoginInfo.Rows[0]["lim"].ToString();
                    LoginUser["Etypeid"] = LoginInfo.Rows[0]["etypeid"].ToString();
                    LoginUser["UserCode"] = LoginInfo.Rows[0]["usercode"].ToString();
                    LoginUser["PassWord"] = PassWord;
                    LoginUser["maxpre"] = LoginInfo.Rows[0]["maxpre"].ToString();
                    CheckLimit(UserCode, database, LoginUser);
                }
            method(LoginUser);
        }

        /// <summary>
        /// 收银员改价时允许的最小折扣（本机下载的收银员资料），0 表示不限制
        /// </summary>
        public static decimal GetSaleMinValue(string UserCode)
        {
            return loginService.GetSaleMinValue(UserCode);
        }

        /// <summary>
        /// 判断用户终端权限
        /// </summary>
        private static void CheckLimit(string UserCode, string database, Dictionary<string, string> LoginUser)
        {
            //收银员
            string lim = LoginUser["Etypeid"] == "00001" ? "1" : LoginUser["Lim"].ToString().Substring(2632, 1);
            // lim is "1" for employee type "00001" whatever the permissions are. Otherwise lim is
            // the single character at index 2632 of Lim, and a Lim shorter than 2633 characters
            // makes Substring throw ArgumentOutOfRangeException. With "1", this Eid's other drafts
            // are deleted and login succeeds.
            if (lim == "1")
            {
                //删除该收银员的单据
                loginService.DeleteOtherDraftBill(LoginUser["Eid"]);
                LoginUser["LoginMsg"] = "登录成功！";
            }
            else
            {

                // Without that permission, login is refused whenever the service reports drafts
                // for this Eid, and nothing is deleted.
                if (loginService.CheckNotSelfDarftBill(LoginUser["Eid"]))
                {
                    LoginUser["LoginMsg"] = "系统中存在有挂单，不能登录！";
                }
                else
                {
                    LoginUser["LoginMsg"] = "登录成功！";
                }
            }
        }

        /// <summary>
        /// 判断用户是否存在挂单
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetLimit(string UserCode, string PassWord, string database)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // The network flag chooses between the server check and the local database check.
            if (NetWork.IsNetWorking)
            {
                string param = "{\"UserCode\":\"" + UserCode + "\",\"PassWord\":\"" + AppUtil.GetMd5(PassWord) + "\",\"database\":\"" + database + "\"}";
                string reslut = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetLimit", param);
                JsonData reslutData = JsonMapper.ToObject(reslut);
                result["Msg"] = reslutData["Msg"].ToString();
                // Any message other than the success text returns at once with only Msg, so
                // callers must test Msg before reading Lim.
                if (result["Msg"] != "验证成功！")
                    return result;
                result["Lim"] = reslutData["Lim"].ToString();
            }
            else
            {
                // Applies the same not-found and wrong-password rules as the local Login.
                DataTable LoginInfo = loginService.Login(UserCode, PassWord);
                if (LoginInfo == null)
                {
                    result["Msg"] = "请输入正确的用户名";
                    return result;
                }
                if (LoginInfo.Rows.Count == 0)
                {
                    result["Msg"] = "密码错误，请重新输入密码！";
                    return result;
                }
                result["Msg"] = "验证成功！";
                result["Lim"] = LoginInfo.Rows[0]["lim"].ToString();
            }
            return result;
        }

        /// <summary>
        /// 退出Pos机
        /// </summary>
        /// <returns></returns>
        public static bool ExitLogin(string UserCode, string database)
        {
            string param = "{\"UserCode\":\"" + UserCode + "\",\"database\":\"" + database + "\"}";
            string reslut = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/ExitLogin", param);
            // Quotes are stripped from the JSON reply before parsing. A reply other than true or
            // false makes Convert.ToBoolean throw FormatException.
            return Convert.ToBoolean(reslut.Replace("\"", ""));
        }

        /// <summary>
        /// 删除草稿单据
        /// </summary>
        public static void DeleteDraftBill()
        {
            loginService.DeleteDraftBill();
        }

        /// <summary>
        /// 单机切换到联机：用当前操作员向服务器登录，成功返回 true
        /// </summary>
        public static bool LoginSwitch(string userCode, string database)
        {
            // Returns false without sending a request when the server is unreachable. The stored
            // operator password is hashed, and a missing one is treated as empty. The call waits
            // up to 30 seconds. It neither runs CheckLimit nor changes UserInfo.
            if (!NetWork.CheckIsOnline(MasterFormManager.ServiceUrl)) return false;
            JsonData jsonData = new JsonData();
            jsonData["UserCode"] = userCode;
            jsonData["PassWord"] = AppUtil.GetMd5(UserInfo.PassWord ?? string.Empty);
            jsonData["database"] = database;
            jsonData["kid"] = PosConfigInfo.KID;
            jsonData["posid"] = MasterFormManager.PosId;
            jsonData["macaddress"] = ComputerInfo.GetMacAddress();
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/PosLogin"),
                MethodParams = jsonData,
                Timeout = 30 * 1000
            });
            if (!result.Status || string.IsNullOrEmpty(result.Value)) return false;
            JsonData data = JsonMapper.ToObject(result.Value);
            // Checks that the key exists before reading it, so a reply without Msg gives false
            // instead of an exception.
            return data.Keys.Contains("Msg") && data["Msg"].ToString() == "登录成功！";
        }

        #region 解锁功能

        /// <summary>
        /// 验证总台账户
        /// </summary>
        /// <param name="FullName"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public static Dictionary<string, string> LoginMaster(string FullName, string PassWord)
        {
            // Codes in Msg: "0" when no row comes back, "1" when the row's own Msg column is "1",
            // and "2" otherwise. Only "2" adds the name, the power column as Lim, and the id as
            // Eid.
            DataRow loginInfo = loginService.LoginMaster(FullName, PassWord);
            Dictionary<string, string> LoginInfo = new Dictionary<string, string>();

            if (loginInfo == null)
                LoginInfo["Msg"] = "0";
            else if (loginInfo["Msg"].ToString() == "1")
                LoginInfo["Msg"] = "1";
            else
            {
                LoginInfo["Msg"] = "2";
                LoginInfo["FullName"] = loginInfo["fullname"].ToString();
                LoginInfo["Lim"] = loginInfo["power"].ToString();
                LoginInfo["Eid"] = loginInfo["id"].ToString();
            }
            return LoginInfo;
        }
        #endregion
    }
}
