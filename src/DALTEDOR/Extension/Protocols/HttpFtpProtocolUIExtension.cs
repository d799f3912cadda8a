using System.Windows.Forms;

namespace DALTEDOR.Extension.Protocols
{
    public class HttpFtpProtocolUIExtension : DALTEDOR.Core.Extensions.IUIExtension
    {
        #region IUIExtension Members

        public Control[] CreateSettingsView()
        {
            return new Control[]{new DALTEDOR.Extension.Protocols.UI.Proxy()};
        }

        public void PersistSettings(Control[] settingsView)
        {
            DALTEDOR.Extension.Protocols.UI.Proxy control = (DALTEDOR.Extension.Protocols.UI.Proxy)settingsView[0];

            Settings.Default.UseProxy = control.UseProxy;
            Settings.Default.ProxyAddress = control.ProxyAddress;
            Settings.Default.ProxyPort = control.ProxyPort;
            Settings.Default.ProxyByPassOnLocal = control.ProxyByPassOnLocal;
            Settings.Default.ProxyUserName = control.ProxyUserName;
            Settings.Default.ProxyPassword = control.ProxyPassword;
            Settings.Default.ProxyDomain = control.ProxyDomain;
            Settings.Default.Save();
        }

        #endregion
    }
}
