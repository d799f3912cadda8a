/*
 * Shows proxy settings as a user control. The constructor fills each field from Settings.Default.
 * Each public property reads or writes its control directly, so callers get whatever is on screen.
 * The Use Proxy check box enables or disables every other child control through
 * Proxy_CheckedChanged.
 */
using System;
using System.Windows.Forms;

namespace DALTEDOR.Extension.Protocols.UI
{
    public partial class Proxy : UserControl
    {
        public Proxy()
        {
            InitializeComponent();

            Text = "Proxy";

            UseProxy = Settings.Default.UseProxy;
            ProxyAddress = Settings.Default.ProxyAddress;
            // The port control accepts only 1 to 65535, as set in the designer, so a stored value
            // outside that range makes NumericUpDown throw here.
            ProxyPort = Settings.Default.ProxyPort;
            ProxyByPassOnLocal = Settings.Default.ProxyByPassOnLocal;
            ProxyUserName = Settings.Default.ProxyUserName;
            ProxyPassword = Settings.Default.ProxyPassword;
            ProxyDomain = Settings.Default.ProxyDomain;

            // Called directly because assigning Checked raises CheckedChanged only when the value
            // changes. If UseProxy stays false, no event fires and the other controls would stay
            // enabled.
            Proxy_CheckedChanged(null, null);
        }

        public bool UseProxy
        {
            get { return UseProxyCheckBox.Checked; }
            set { UseProxyCheckBox.Checked = value; }
        }

        public string ProxyAddress
        {
            get { return ProxyAddressTextBox.Text; }
            set { ProxyAddressTextBox.Text = value; }
        }

        public int ProxyPort
        {
            get { return (int)ProxyPortUpDown.Value; }
            set { ProxyPortUpDown.Value = value; }
        }

        public bool ProxyByPassOnLocal
        {
            get { return ProxyByPassOnLocalCheckBox.Checked; }
            set { ProxyByPassOnLocalCheckBox.Checked = value; }
        }

        public string ProxyUserName
        {
            get { return ProxyUserNameTextBox.Text; }
            set { ProxyUserNameTextBox.Text = value; }
        }

        public string ProxyPassword
        {
            get { return ProxyPasswordTextBox.Text; }
            set { ProxyPasswordTextBox.Text = value; }
        }

        public string ProxyDomain
        {
            get { return ProxyDomainTextBox.Text; }
            set { ProxyDomainTextBox.Text = value; }
        }

        /// <summary>
        /// Labels are switched too, because the loop touches every child except the check box.
        /// Sender and e are unused, which lets the constructor pass null.
        /// </summary>
        private void Proxy_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] != UseProxyCheckBox)
                {
                    Controls[i].Enabled = UseProxyCheckBox.Checked;
                }
            }
        }
    }
}
