/*
 * Tests the low layer: a SQLite-backed DBHelper, HTTP service calls against a local listener,
 * payment totals in BalanceContext, conversion of DataRows into models, enum display texts, and
 * process-wide caches. Each test gets its own instance of the class, so each test has its own temp
 * database file, which Dispose deletes afterwards. HTTP tests start FakeServer on a background
 * thread, which records the last request for assertions. WebServiceProxy tests run a WinForms
 * message loop on an STA thread and compare the callback thread with the form thread. Cache tests
 * sit in a non-parallel collection because the caches are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosModel;
using LitJson;
using Xunit;

namespace Calmebex.Tests
{
    /// <summary>
    /// 低层：010 Calmebex.Enums / BalanceContext，001 AppUtils（DBHelper、InvokeService、WebServiceProxy、缓存、模型转换）
    /// </summary>
    public class LowLayerTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance means each test writes to its own database file.
        /// </summary>
        private readonly string dbFile = Path.Combine(Path.GetTempPath(), "lowlayer-" + Guid.NewGuid().ToString("N") + ".s3db");

        /// <summary>
        /// Deletes the database only if a test created it.
        /// </summary>
        public void Dispose()
        {
            if (File.Exists(dbFile)) File.Delete(dbFile);
        }

        #region DBHelper

        /// <summary>
        /// Builds the connection string from the directory and file name joined with a backslash,
        /// which is the format Settings uses.
        /// </summary>
        private DBHelper NewDb()
        {
            // 与 Settings 相同的连接串格式（路径中用 \）
            return new DBHelper(string.Format("data source={0}\\{1};New=False;Compress=True;Synchronous=Off;UTF8Encoding=True;Version=3",
                Path.GetDirectoryName(dbFile), Path.GetFileName(dbFile)));
        }

        [Fact]
        public void DBHelper_ParametersTransactionsAndFirstRow()
        {
            using (DBHelper db = NewDb())
            {
                db.ExecuteNonQuerySQL("create table t(id integer primary key autoincrement, name text, money numeric)");
                // Rolling back with no open transaction is expected not to throw.
                db.RollbackTransaction(); // 没有事务时无害

                // 名称带或不带 @；同名参数后加的覆盖先加的
                db.AddParameter("name", "甲");
                db.AddParameter("@money", 1);
                db.AddParameter("@money", 12.5m);
                // One command text runs the insert and then selects last_insert_rowid, so the
                // returned table holds the new id.
                DataTable inserted = db.ExecuteDataTable("insert into t(name,money) values(@name,@money); select last_insert_rowid() as id");
                Assert.Equal(1L, Convert.ToInt64(inserted.Rows[0]["id"]));

                db.BeginTransaction();
                Assert.True(db.HasBegunTransaction);
                db.AddParameter("name", "乙");
                db.ExecuteNonQuerySQL("insert into t(name) values(@name)");
                db.RollbackTransaction();
                Assert.False(db.HasBegunTransaction);

                db.BeginTransaction();
                // Runs two inserts through the raw Command inside the transaction, bypassing the
                // parameter helpers.
                db.Command.CommandText = "insert into t(name) values('丙'); insert into t(name) values('丁');";
                db.Command.ExecuteNonQuery();
                db.CommitTransaction();

                // Three rows survive: 甲, 丙 and 丁.
                Assert.Equal(3, db.ExecuteDataTable("select * from t").Rows.Count);
                db.AddParameter("@name", "乙");
                // ExecuteFirstRowSQL is expected to return null when the query yields no rows.
                Assert.Null(db.ExecuteFirstRowSQL("select * from t where name=@name"));
                db.AddParameter("@name", "甲");
                Assert.Equal(12.5m, Convert.ToDecimal(db.ExecuteFirstRowSQL("select * from t where name=@name")["money"]));

                // 零行探测仍有列；左连接产生的空键与同名列不套约束
                Assert.True(db.ExecuteSQL("select * from t limit 0").Columns.Contains("money"));
                // No row matches b.id = a.id + 100 (ids are 1 to 3), so every b column is null and
                // column names repeat; the fill is expected to succeed with 3 rows.
                DataTable joined = db.ExecuteDataSet("select a.*, b.* from t a left join t b on b.id = a.id + 100").Tables[0];
                Assert.Equal(3, joined.Rows.Count);
                // A statement that returns no result set also yields null.
                Assert.Null(db.ExecuteFirstRowSQL("drop table t"));
            }
            // 一个未提交的事务在 Dispose 时回滚
            using (DBHelper db = NewDb())
            {
                // Created outside any transaction, so table u persists after this helper is
                // disposed.
                db.ExecuteNonQuerySQL("create table u(x integer)");
                db.BeginTransaction();
                // The insert is left uncommitted when the using block ends.
                db.ExecuteNonQuerySQL("insert into u values(1)");
            }
            // A fresh connection counts 0 rows: the insert was rolled back, but the table remains.
            using (DBHelper db = NewDb())
                Assert.Equal(0L, Convert.ToInt64(db.ExecuteFirstRowSQL("select count(*) as c from u")["c"]));
            // Settings 的静态构造读取本程序集的 Guid
            Assert.Contains("posdata.s3db", Calmebex.AppUtils.Settings.DbConnectionString);
        }

        #endregion

        #region InvokeService / WebServiceProxy

        /// <summary>
        /// 本机 HttpListener：记下请求，回应 reply（gzip 为真时压缩）
        /// </summary>
        private sealed class FakeServer : IDisposable
        {
            /// <summary>
            /// The listener is started in the constructor and closed by Dispose, which ends the
            /// serving thread.
            /// </summary>
            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// HttpListener prefixes must end with "/", so Url keeps the trailing slash and tests
            /// append relative paths to it.
            /// </summary>
            public readonly string Url;
            /// <summary>
            /// Written by the listener thread and read by the test after each synchronous request
            /// returns.
            /// </summary>
            public string LastPath, LastBody, LastContentType, LastMethod;

            /// <summary>
            /// Sends reply to every request; with gzip true and compress false, the gzip header
            /// goes out with a plain body, making the response unreadable.
            /// </summary>
            public FakeServer(string reply, bool gzip, bool compress = true)
            {
                int port = TestEnv.FreePort();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        // Serves one request at a time until the listener closes.
                        while (listener.IsListening)
                        {
                            HttpListenerContext ctx = listener.GetContext();
                            LastPath = ctx.Request.Url.AbsolutePath;
                            LastMethod = ctx.Request.HttpMethod;
                            LastContentType = ctx.Request.ContentType;
                            // The body is read before the reply is written, so LastBody is set by
                            // the time the client gets its answer.
                            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                                LastBody = r.ReadToEnd();
                            byte[] data = Encoding.UTF8.GetBytes(reply);
                            if (gzip)
                            {
                                ctx.Response.AddHeader("Content-Encoding", "gzip");
                                // The body is compressed with AppUtil.ComPress, so the client must
                                // decompress it to match reply.
                                if (compress) data = AppUtil.ComPress(data);
                            }
                            // The length is set before writing, so the client knows where the body
                            // ends.
                            ctx.Response.ContentLength64 = data.Length;
                            ctx.Response.OutputStream.Write(data, 0, data.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                    catch (InvalidOperationException) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        [Fact]
        public void InvokeService_PostsJsonAndReturnsBody()
        {
            using (FakeServer server = new FakeServer("\"绑定成功！\"", true))
            {
                JsonData param = new JsonData();
                param["posid"] = "1";
                param["database"] = "db";
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = server.Url + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/DandingMac",
                    MethodParams = param
                });
                Assert.True(result.Status);
                Assert.Equal("\"绑定成功！\"", result.Value);
                Assert.Equal("POST", server.LastMethod);
                Assert.StartsWith("application/json", server.LastContentType);
                Assert.Equal("db", JsonMapper.ToObject(server.LastBody)["database"].ToString());

                Assert.Equal("\"绑定成功！\"", InvokeService.WebServiceRequest(server.Url, "PosLoginService.ajax/ExitLogin", "{\"UserCode\":\"001\"}"));
                Assert.Equal("/CarpaServer/CarpaServer.Pos.PosLoginService.ajax/ExitLogin", server.LastPath);
                Assert.Equal("{\"UserCode\":\"001\"}", server.LastBody);

                // 没有参数的 POST 也带 Content-Length（Mono 的 HttpListener 否则回 411）
                Assert.True(InvokeService.ServiceRequest<string>(new ServiceRequestParams { Address = server.Url + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetSystemTime" }).Status);
                // A request without MethodParams sends an empty body.
                Assert.Equal(string.Empty, server.LastBody);
                // HttpHelper POST with no body, expected to return 200 from the fake server.
                HttpResult html = new HttpHelper().GetHtml(new HttpItem { URL = server.Url + "wxpay/refund?out_trade_no=1", Method = "POST", Encoding = Encoding.UTF8 });
                Assert.Equal(HttpStatusCode.OK, html.StatusCode);
                Assert.Equal("POST", server.LastMethod);

                // Reports online because the fake server answers.
                Assert.True(NetWork.CheckIsOnline(server.Url));
            }
            // 连不上时 Status 为 false，带错误信息
            HttpRequestResult<string, string> failed = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = "http://127.0.0.1:1/CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetZTInfo",
                IgnoreConnectionFalied = true,
                Timeout = 3000
            });
            // Nothing listens on loopback port 1, so the call should fail with Status false and a
            // message rather than throw.
            Assert.False(failed.Status);
            Assert.False(string.IsNullOrEmpty(failed.ErrMsg));
            Assert.False(NetWork.CheckIsOnline("http://127.0.0.1:1/"));
        }

        /// <summary>
        /// 在一个窗体的消息循环里调用 WebServiceProxy，返回回调收到的结果（没有回调时 Status 为 false、ErrMsg 为 null）
        /// </summary>
        private static HttpRequestResult<string, string> RunProxy(string address, out bool onFormThread)
        {
            // Returned unchanged if the callback never runs, which gives Status false and a null
            // ErrMsg.
            HttpRequestResult<string, string> received = new HttpRequestResult<string, string>();
            // -1 marks an id that was never recorded.
            int callbackThread = -1, formThread = -1;
            Thread ui = new Thread(() =>
            {
                Form form = new Form();
                formThread = Thread.CurrentThread.ManagedThreadId;
                System.Windows.Forms.Timer timeout = new System.Windows.Forms.Timer { Interval = 20000 };
                timeout.Tick += (s, e) => form.Close();
                // The request starts only once the form is shown, so the form has a handle the
                // proxy can marshal back to.
                form.Shown += (s, e) =>
                {
                    timeout.Start();
                    WebServiceProxy<string, string> proxy = new WebServiceProxy<string, string>(form);
                    proxy.ServiceRequest(new ServiceRequestParams { Address = address, MethodParams = new JsonData() }, r =>
                    {
                        received = r;
                        callbackThread = Thread.CurrentThread.ManagedThreadId;
                        // Closes the form after the callback returns, which ends the message loop
                        // and the thread.
                        form.BeginInvoke(new MethodInvoker(form.Close));
                    });
                };
                Application.Run(form);
            });
            // WinForms needs an STA thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // The 30 s join allows longer than the 20 s form timer.
            Assert.True(ui.Join(30000));
            onFormThread = callbackThread == formThread;
            // received is written on the UI thread and read here only after Join has returned.
            return received;
        }

        [Fact]
        public void WebServiceProxy_CallsBackOnOwningForm()
        {
            bool onFormThread;
            // 另一个代理的请求还在等服务器答复，不挡住这个窗体的请求
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            // This listener accepts TCP connections but never replies, so the request sent to it
            // stays pending.
            silent.Start();
            // A proxy with no form and an empty callback; its pending request must not delay the
            // form's request below.
            new WebServiceProxy<string, string>().ServiceRequest(new ServiceRequestParams { Address = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/", MethodParams = new JsonData() }, r => { });
            using (FakeServer server = new FakeServer("[{\"name\":\"演示\"}]", true))
            {
                HttpRequestResult<string, string> ok = RunProxy(server.Url + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetZTInfo", out onFormThread);
                // Stopped only after the form's request finished while this one was still pending.
                silent.Stop();
                Assert.True(ok.Status);
                Assert.Equal("[{\"name\":\"演示\"}]", ok.Value);
                // The callback ran on the form's own thread.
                Assert.True(onFormThread);
            }
            // 连不上时也回调（失败结果），窗体不会一直被遮罩锁住
            HttpRequestResult<string, string> failed = RunProxy("http://127.0.0.1:1/CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetZTInfo", out onFormThread);
            // A refused connection still calls back with a failed result.
            Assert.False(failed.Status);
            Assert.False(string.IsNullOrEmpty(failed.ErrMsg));
            // 答复读不出来（声明 gzip 却不是）时同样回调失败结果
            using (FakeServer server = new FakeServer("[]", true, false))
            {
                // The gzip header comes with the plain body "[]", so decompression fails and the
                // callback receives a failed result.
                HttpRequestResult<string, string> unreadable = RunProxy(server.Url + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetZTInfo", out onFormThread);
                Assert.False(unreadable.Status);
                Assert.False(string.IsNullOrEmpty(unreadable.ErrMsg));
            }
        }

        #endregion

        #region BalanceContext

        [Fact]
        public void BalanceContext_PaidWaitingAndChange()
        {
            // The bill total is 100.
            BalanceContext context = new BalanceContext { TotalInMoney = 100 };
            // Cash 50 leaves 100 − 50 = 50 waiting.
            context.AddResult(new BalanceResult { Style = PayStyle.Cash, Money = 50 });
            Assert.Equal(50, context.WaitMoney);

            // 抹零只记入 PreMoney，不进收款明细
            context.AddResult(new BalanceResult { Style = PayStyle.Overlook, Money = 5 });
            // PreMoney is 5, Result still holds one entry, and waiting becomes 100 − 50 − 5 = 45.
            Assert.Equal(5, context.PreMoney);
            Assert.Single(context.Result);
            Assert.Equal(45, context.WaitMoney);

            BalanceResult ali = new BalanceResult { Style = PayStyle.Alipay, Money = 60 };
            // Adding Alipay 60 gives CashMoney 110 (50 + 60), change 110 + 5 − 100 = 15, and
            // nothing waiting.
            context.AddResult(ali);
            Assert.Equal(110, context.CashMoney);
            Assert.Equal(60, context.AliPayMoney);
            Assert.Equal(15, context.ChangeMoney);
            Assert.Equal(0, context.WaitMoney);

            BalanceContext copy = (BalanceContext)context.Clone();
            // Removing the Alipay entry restores waiting 45 and drops change and AliPayMoney to 0.
            context.RemoveResult(ali);
            Assert.Equal(45, context.WaitMoney);
            Assert.Equal(0, context.ChangeMoney);
            Assert.Equal(0, context.AliPayMoney);
            Assert.Equal(2, copy.Result.Count);

            // BankCard 10 and SaveInCz 5 both count toward BankMoney, giving 15.
            context.AddResult(new BalanceResult { Style = PayStyle.BankCard, Money = 10 });
            context.AddResult(new BalanceResult { Style = PayStyle.SaveInCz, Money = 5 });
            Assert.Equal(15, context.BankMoney);
        }

        #endregion

        #region 模型转换 / 枚举文本 / 缓存

        /// <summary>
        /// The column names differ from the property names only in case.
        /// </summary>
        public class Row
        {
            public int ID { get; set; }
            public decimal Price { get; set; }
            public bool Enabled { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void StringHelper_ConvertsRowsToModels()
        {
            DataTable table = new DataTable();
            // Each column type differs from the target property: long to int, string "12.50" to
            // decimal, int to bool, DBNull to null string.
            table.Columns.Add("id", typeof(long));
            table.Columns.Add("price", typeof(string));
            table.Columns.Add("enabled", typeof(int)); // SQLite INT 列读出为 int
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("paystyle", typeof(string));
            table.Columns.Add("atotal", typeof(double));
            table.Rows.Add(7L, "12.50", 1, "甲", "现金", 8.5);
            table.Rows.Add(8L, "3", 0, DBNull.Value, "微信", 1.0);

            Row row = new Row();
            // Fills the existing object's properties from the row.
            StringHelper.ConvertProperties(table.Rows[0], row);
            Assert.Equal(7, row.ID);
            Assert.Equal(12.50m, row.Price);
            Assert.True(row.Enabled);
            Assert.Equal("甲", row.Name);

            // Converts each row; in row two, 0 becomes false and DBNull becomes null.
            List<Row> list = ModelTableUtils.ToList<Row>(table);
            Assert.Equal(2, list.Count);
            Assert.Null(list[1].Name);
            Assert.False(list[1].Enabled);

            // BillAccout 用公共字段
            List<BillAccout> accounts = ModelHelper.CreateModelCollection<BillAccout>(table);
            // BillAccout exposes public fields, and the double 8.5 becomes the decimal 8.5.
            Assert.Equal("微信", accounts[1].Paystyle);
            Assert.Equal(8.5m, accounts[0].ATotal);
            // A null row yields null rather than an empty model.
            Assert.Null(ModelHelper.CreateModel<Row>(null));

            // The dictionary is keyed by column name.
            Assert.Equal("现金", table.Rows[0].ConvertDataRow2Dic()["paystyle"]);
        }

        [Fact]
        public void EnumDescription_TextsMatchStoredPayStyles()
        {
            Assert.Equal("现金", EnumDescription.GetFieldText(PayStyle.Cash));
            Assert.Equal("支付宝", PayStyle.Alipay.GetFieldText());
            Assert.Equal("会员卡", EnumDescription.GetFieldText(PayStyle.VipCard));
            Assert.Equal("零售退货", EnumDescription.GetFieldText((BillTypes)307));
            // None maps to an empty text, and so does an undefined value such as 999.
            Assert.Equal(string.Empty, EnumDescription.GetFieldText(PayStyle.None));
            Assert.Equal(string.Empty, EnumDescription.GetFieldText((BillTypes)999));

            // The list for PayStyle omits None.
            EnumDescription[] all = EnumDescription.GetFieldTexts(typeof(PayStyle));
            Assert.DoesNotContain(all, d => d.FieldName == "None");
            Assert.Contains(all, d => d.FieldName == "Cash" && d.EnumDisplayText == "现金");

            // 热键修饰键与 Keys 的值相同
            Assert.Equal((int)Keys.Control, (int)(KeyModifiers)Enum.Parse(typeof(KeyModifiers), "ctrl", true));
        }

        #endregion
    }

    /// <summary>
    /// Tests in this collection are not run in parallel with other tests.
    /// </summary>
    [CollectionDefinition("LowLayerCache", DisableParallelization = true)]
    public class LowLayerCacheCollection { }

    /// <summary>
    /// 缓存是全进程共用的，其他测试并行时可能清空它，所以单独不并行运行
    /// </summary>
    [Collection("LowLayerCache")]
    public class LowLayerCacheTests
    {
        [Fact]
        public void CacheUtils_LoadsOnceUntilInvalidated()
        {
            // Both loaders share one counter, so reads interleave as v1, v2, 3, then v4.
            int loads = 0;
            // The second argument is the key for this cache.
            CacheUtils<string> cache = new CacheUtils<string>(() => "v" + (++loads), "LowLayerTests");
            CacheUtils<int> other = new CacheUtils<int>(() => ++loads, "LowLayerTests.other");
            Assert.Equal("v1", cache.Data);
            Assert.Equal("v1", cache.Data);
            // After invalidation, the next read calls the loader again and gets v2.
            cache.InvalidateCache();
            Assert.Equal("v2", cache.Data);
            // ResetData sets the value without calling the loader, so loads stays at 2.
            cache.ResetData("x");
            Assert.Equal("x", cache.Data);
            // The first read of other runs its loader, taking loads to 3.
            Assert.Equal(3, other.Data);
            // Called on other, it also clears cache, whose next read loads v4.
            other.InvalidateAllCache(); // 所有 CacheUtils
            Assert.Equal("v4", cache.Data);

            int listLoads = 0;
            // The loader registers the value with AddCache under a lifetime of 60 and also returns
            // it.
            Func<CacheValueField> loader = () =>
            {
                listLoads++;
                CacheList.AddCache(CacheKey.ServiceSetMaxBillDate, 60, listLoads);
                return new CacheValueField { Value = listLoads };
            };
            // Starts from an empty list; this also clears CacheUtils, so the final read of cache
            // loads v5.
            CacheList.InvalidateAllCache();
            Assert.Equal(1, CacheList.GetCache(CacheKey.ServiceSetMaxBillDate, DateTime.Now, loader).Value);
            // A second read at the same time returns the cached 1 without calling the loader.
            Assert.Equal(1, CacheList.GetCache(CacheKey.ServiceSetMaxBillDate, DateTime.Now, loader).Value);
            // Reading 61 seconds later, past the 60 given to AddCache, reloads and gets 2.
            Assert.Equal(2, CacheList.GetCache(CacheKey.ServiceSetMaxBillDate, DateTime.Now.AddSeconds(61), loader).Value);
            // CacheList.InvalidateAllCache 也清空了 CacheUtils 的缓存
            Assert.Equal("v5", cache.Data);
        }
    }
}
