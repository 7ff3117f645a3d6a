/*
 * Keeps the HTTP proxy setting and applies it process-wide. Saving stores the model through the
 * data-access service and immediately re-registers the proxy as WebRequest.DefaultWebProxy. With
 * no address configured, null is registered.
 */
using Calmebex.PosModel;
using System.Net;
using Calmebex.AppUtils;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public static class ProxyConfigManager
    {
        private static IProxyConfigService Service = AbstractDALFactory<IProxyConfigService>.ChooseFactory();


        public static void Save(ProxyModel model)
        {
            // A port of 0 is stored as 80.
            if (model.Port == 0)
                model.Port = 80;
            Service.Save(model);
            RegisterWebProxy();
        }

        public static IWebProxy GetWebProxy()
        {
            var config = GetProxyConfig();
            if (config == null || string.IsNullOrEmpty(config.Address))
            {
                return null;
            }
            // The proxy URI is "address:port", for example "proxyhost:8080". The false argument
            // keeps local addresses going through the proxy too.
            var proxy = new WebProxy(config.Address + ":" + config.Port, false);
            // Credentials are attached only when a user name or domain is set. A password alone is
            // ignored.
            if (!string.IsNullOrEmpty(config.UserName) || !string.IsNullOrEmpty(config.Domain))
            {
                proxy.Credentials = new NetworkCredential(config.UserName, config.PassWord, config.Domain);
            }
            return proxy;
        }

        public static ProxyModel GetProxyConfig()
        {
            return Service.GetProxyConfig();

        }

        public static void RegisterWebProxy()
        {
            WebRequest.DefaultWebProxy = GetWebProxy();
        }

    }
}
