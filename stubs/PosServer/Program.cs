// 替身：后台服务器 CarpaServer 的 HTTP 入口（真实后台是远程的 Carpa 服务器）。
// 只在 127.0.0.1 上监听，回答：
//   POST /CarpaServer/CarpaServer.Pos.<服务>.ajax/<方法>   POS 的 ajax 服务（PosServices.cs）
//   GET  /Pos/PosData/<表名>                                资料下载包（gzip 的 BinaryFormatter DataTable）
//   GET  /Pos/LiveUpdate/<文件>                             在线升级文件（取自升级文件目录）
//   /allinpay/<操作>（或 …/unitorder/<操作>）、/wxpay/refund?…   通联支付网关、微信退款地址（PayGateway.cs）
//   POST /__test/setpaid?reqsn=…                            仅供测试：把一笔支付设为已付
//   GET  /                                                  联网探测
// 用法：mono PosServer.exe <端口> <数据目录> [升级文件目录] [种子文件]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Calmebex.CarpaServer
{
    /// <summary>
    /// 本机后台服务器
    /// </summary>
    public class PosServer
    {
        private HttpListener listener;
        private Thread thread;
        private PosServices services;
        private PayGateway gateway;

        /// <summary>
        /// 服务器数据
        /// </summary>
        public ServerData Data { get; private set; }

        /// <summary>
        /// 升级文件目录（Pos/LiveUpdate/*.zip）
        /// </summary>
        public string LiveUpdateDir { get; private set; }

        /// <summary>
        /// 服务地址，POS 首次运行时填入的 WebServiceUrl，以 / 结尾
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// 在 127.0.0.1:port 上启动
        /// </summary>
        public static PosServer Start(int port, string dataDir, string liveUpdateDir = null, string seedFile = null)
        {
            PosServer server = new PosServer();
            server.Url = "http://127.0.0.1:" + port + "/";
            server.Data = new ServerData(dataDir, seedFile);
            server.LiveUpdateDir = liveUpdateDir ?? Path.Combine(dataDir, "LiveUpdate");
            server.services = new PosServices(server.Data, server.Url);
            server.gateway = new PayGateway(server.Data);
            server.listener = new HttpListener();
            server.listener.Prefixes.Add(server.Url);
            server.listener.Start();
            server.thread = new Thread(server.Loop) { IsBackground = true, Name = "PosServer" };
            server.thread.Start();
            return server;
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
            Data.Dispose();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch
                {
                    break;
                }
                try
                {
                    Handle(ctx);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    try { Send(ctx, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.Message)); }
                    catch { }
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
            string body;
            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = r.ReadToEnd();
            const string json = "application/json; charset=utf-8";
            const string ajax = "/CarpaServer/CarpaServer.Pos.";

            if (path.StartsWith(ajax))
            {
                string rest = path.Substring(ajax.Length);
                int i = rest.IndexOf(".ajax/");
                string result = i < 0 ? null : services.Call(rest.Substring(0, i), rest.Substring(i + 6), body);
                Log(path, body, result);
                Send(ctx, 200, json, Encoding.UTF8.GetBytes(result ?? "null"));
            }
            else if (path.StartsWith("/Pos/PosData/"))
            {
                string table = path.Substring("/Pos/PosData/".Length);
                if (!services.IsDownTable(table) || !Data.TableExists(table))
                    Send(ctx, 404, json, new byte[0]);
                else
                    Send(ctx, 200, "application/octet-stream", Data.Package(table, ctx.Request.QueryString["posid"]));
            }
            else if (path.StartsWith("/Pos/LiveUpdate/"))
            {
                string name = path.Substring("/Pos/LiveUpdate/".Length);
                string file = Path.Combine(LiveUpdateDir, name);
                if (name.Contains("/") || name.Contains("\\") || name.Contains("..") || !File.Exists(file))
                    Send(ctx, 404, json, new byte[0]);
                else
                    Send(ctx, 200, "application/octet-stream", File.ReadAllBytes(file));
            }
            else if (path == "/__test/setpaid")
            {
                gateway.SetPaid(ctx.Request.QueryString["reqsn"] ?? ctx.Request.QueryString["out_trade_no"], ctx.Request.QueryString["amount"]);
                Send(ctx, 200, json, Encoding.UTF8.GetBytes("true"));
            }
            else if (path.StartsWith("/allinpay/") || path.Contains("/unitorder/") || path.StartsWith("/wxpay/"))
            {
                string result = gateway.Call(path, ctx.Request.Url.Query, body);
                Log(path, body, result);
                Send(ctx, 200, json, Encoding.UTF8.GetBytes(result));
            }
            else if (path == "/")
            {
                Send(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("CarpaServer"));
            }
            else
            {
                Send(ctx, 404, json, new byte[0]);
            }
        }

        /// <summary>
        /// 不压缩，带 Content-Length（009 的下载要求）
        /// </summary>
        private static void Send(HttpListenerContext ctx, int status, string contentType, byte[] data)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        private static void Log(string path, string body, string result)
        {
            if (Environment.GetEnvironmentVariable("POSSERVER_LOG") == "1")
                Console.WriteLine("{0:HH:mm:ss} {1} {2} -> {3}", DateTime.Now, path, body, result);
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("用法: mono PosServer.exe <端口> <数据目录> [升级文件目录] [种子文件]");
                return 1;
            }
            PosServer server = PosServer.Start(port, args[1], args.Length > 2 ? args[2] : null, args.Length > 3 ? args[3] : null);
            Console.WriteLine("PosServer 已启动: {0}  数据: {1}  升级文件: {2}", server.Url, server.Data.DbFile, server.LiveUpdateDir);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
