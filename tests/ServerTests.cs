using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.CarpaServer;
using Calmebex.PosBLL;
using Calmebex.PosDataDown;
using Calmebex.PosModel;
using LitJson;
using Xunit;

namespace Calmebex.Tests
{
    /// <summary>
    /// 替身后台服务器 stubs/PosServer：在空闲的本机端口上启动，通过 POS 自己的调用代码（001 InvokeService、005 管理类、012 下载）访问
    /// </summary>
    [Collection("PosServer")]
    public class ServerTests : IDisposable
    {
        // 登录成功后 CheckLimit 查本机库的挂单：用临时程序目录的新库（也复位前面测试类留下的窗体、定时器和同步上下文）
        private readonly UiSaleFormTests env = new UiSaleFormTests();
        /// <summary>
        /// Started in the constructor; its Url addresses every request and its Data lets tests
        /// query the server's store directly.
        /// </summary>
        private readonly PosServer server;
        /// <summary>
        /// Sent as the database parameter in every request and login.
        /// </summary>
        private const string Db = "CalmebexDemo";

        public ServerTests()
        {
            server = env.StartServer();
        }

        public void Dispose()
        {
            env.Dispose();
        }

        private string Call(string serviceMethod, JsonData param)
        {
            // For example, "PosLoginService.ajax/DandingMac" becomes server.Url +
            // "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/DandingMac", with a 10-second
            // timeout.
            HttpRequestResult<string, string> r = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = server.Url + "CarpaServer/CarpaServer.Pos." + serviceMethod,
                MethodParams = param,
                Timeout = 10000
            });
            // A failed request fails the test with the server's error text; on success the raw
            // string is returned, which may still carry JSON quotes.
            Assert.True(r.Status, r.ErrMsg);
            return r.Value;
        }

        private Dictionary<string, string> Login(string userCode, string password)
        {
            Dictionary<string, string> user = null;
            using (Form form = new Form())
            {
                // Reading Handle forces the native window to exist before ServerLogin receives the
                // form.
                IntPtr handle = form.Handle;
                LoginUserManager.ServerLogin(form, userCode, password, Db, u => user = u, 0);
                // Waits up to 60 seconds, pumping messages so the callback can run; if it never
                // fires, user stays null and the NotNull assertion fails.
                DateTime until = DateTime.Now.AddSeconds(60);
                while (user == null && DateTime.Now < until)
                    Application.DoEvents();
            }
            Assert.NotNull(user);
            return user;
        }

        [Fact]
        public void BindThenLoginWithCashierPassword()
        {
            string mac = ComputerInfo.GetMacAddress();
            JsonData bind = new JsonData();
            bind["macAddr"] = mac;
            bind["posid"] = "1";
            bind["database"] = Db;
            // The reply is a JSON string, so its quotes are stripped before comparing.
            Assert.Equal("绑定成功！", Call("PosLoginService.ajax/DandingMac", bind).Replace("\"", ""));
            // A different MAC for the same posid must not get the success message.
            bind["macAddr"] = mac + "-other";
            Assert.NotEqual("绑定成功！", Call("PosLoginService.ajax/DandingMac", bind).Replace("\"", ""));

            // A wrong password still completes the login callback; the error is carried in
            // LoginMsg.
            Assert.Equal("密码错误，请重新输入密码！", Login("002", "999")["LoginMsg"]);
            Dictionary<string, string> user = Login("002", "123");
            Assert.Equal("登录成功！", user["LoginMsg"]);
            Assert.Equal("张丽", user["FullName"]);
            Assert.Equal("2", user["Eid"]);
        }

        [Fact]
        public void VipLookupAndStoredValueDeduction()
        {
            // Looks up card V0001 by code with an empty Tel and VipCardID -1, expects exactly one
            // match and returns its stored-value balance.
            Func<decimal> balance = () =>
            {
                JsonData q = new JsonData();
                q["VipCardCode"] = "V0001";
                q["Tel"] = "";
                q["database"] = Db;
                q["VipCardID"] = -1;
                List<VipCardInfo> cards = JsonMapper.ToObject<List<VipCardInfo>>(Call("PosLoginService.ajax/GetVipCardInfoByCode", q));
                Assert.Single(cards);
                Assert.Equal("V0001", cards[0].VipCardCode);
                return cards[0].czYeMoney;
            };
            // Sends the same amount as both vipmoney and totalmoney and parses the reply as a
            // boolean.
            Func<string, bool> pay = money =>
            {
                JsonData p = new JsonData();
                p["VipCardCode"] = "V0001";
                p["vipmoney"] = money;
                p["totalmoney"] = money;
                p["database"] = Db;
                return Convert.ToBoolean(Call("PosBillSaveService.ajax/UpdateVipCardInfo", p));
            };

            Assert.Equal(500m, balance());
            Assert.True(pay("120.5"));
            // 500 − 120.5 = 379.5.
            Assert.Equal(379.5m, balance());
            // 1000 exceeds the 379.5 balance, so the deduction is refused and the balance stays
            // unchanged.
            Assert.False(pay("1000"));
            Assert.Equal(379.5m, balance());

            JsonData jf = new JsonData();
            jf["vipCardID"] = 1;
            jf["posId"] = 1;
            jf["dataBase"] = Db;
            VipCardInfo points = JsonMapper.ToObject<List<VipCardInfo>>(Call("PosLoginService.ajax/GetJFPayVipCardInfoByCode", jf))[0];
            Assert.Equal(100, points.CentToMoney);
            Assert.Equal(12d, points.JFPayTotal);
        }

        [Fact]
        public void UploadedBillIsHeldOnce()
        {
            // One detail line of 3 × 3 = 9 matches TotalMoney.
            BillIndex bill = new BillIndex { BillCode = "001-20261214-0001", POSID = 1, KID = 1, EID = 2, BillDate = DateTime.Now, TotalMoney = 9m, Draft = 0 };
            bill.details.Add(new BillDetail { PID = 2, Qty = 3, RetailPrice = 3, Price = 3, Total = 9, UnitID = 21 });
            JsonData param = new JsonData();
            // The bill list is sent as a JSON string nested inside the parameters.
            param["billstring"] = JsonMapper.ToJson(new List<BillIndex> { bill });
            param["database"] = Db;

            Assert.Equal("true", Call("PosBillSaveService.ajax/SaveBill", param));
            // A repeated upload still reports "true", yet only one row exists for that billcode
            // and posid.
            Assert.Equal("true", Call("PosBillSaveService.ajax/SaveBill", param));
            Assert.Equal(1L, server.Data.Scalar("select count(*) from UploadBill where billcode=@p0 and posid=1", bill.BillCode));
            Assert.Contains("\"PID\":2", (string)server.Data.Scalar("select billjson from UploadBill where billcode=@p0", bill.BillCode));
        }

        [Fact]
        public void LicenceCheckIsRefused()
        {
            Assert.False(CommonUtils.PosDogValidate());
        }

        [Fact]
        public void DataPackageReadsBackAsTable()
        {
            // The trailing separator is needed because the file name is appended by plain
            // concatenation.
            string folder = Path.Combine(env.programDir, "down") + Path.DirectorySeparatorChar;
            AcsyPosData.DownLoadFile(server.Url + "Pos/PosData/LoginUser", "LoginUser.rar", folder);
            DataTable users = AcsyPosData.DecompressData(folder + "LoginUser.rar");
            Assert.Equal(3, users.Rows.Count);
            Assert.True(users.Columns.Contains("Lim") && users.Columns.Contains("MaxPre"));
        }
    }
}
