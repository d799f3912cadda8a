using System;
using System.Net;
using DALTEDOR.Core;

namespace DALTEDOR.Extension.Protocols
{
    public class BaseProtocolProvider
    {
        #region public

        static BaseProtocolProvider()
        {
            ServicePointManager.DefaultConnectionLimit = Int32.MaxValue;
        }

        protected WebRequest GetRequest(ResourceLocation location)
        {
            WebRequest request = WebRequest.Create(location.URL);
            request.Timeout = 30000; //30 seconds
            SetProxy(request);
            return request;
        }

        protected void SetProxy(WebRequest request)
        {
            if (HttpFtpProtocolExtension.ProtocolParameters.UseProxy)
            {
                WebProxy proxy = new WebProxy(
                            HttpFtpProtocolExtension.ProtocolParameters.ProxyAddress,
                            HttpFtpProtocolExtension.ProtocolParameters.ProxyPort);
                proxy.BypassProxyOnLocal = HttpFtpProtocolExtension.ProtocolParameters.ProxyByPassOnLocal;
                request.Proxy = proxy;

                if (!String.IsNullOrEmpty(HttpFtpProtocolExtension.ProtocolParameters.ProxyUserName))
                {
                    request.Proxy.Credentials = new NetworkCredential(
                        HttpFtpProtocolExtension.ProtocolParameters.ProxyUserName,
                        HttpFtpProtocolExtension.ProtocolParameters.ProxyPassword,
                        HttpFtpProtocolExtension.ProtocolParameters.ProxyDomain);
                }
            }
        }

        #endregion
    }
}
