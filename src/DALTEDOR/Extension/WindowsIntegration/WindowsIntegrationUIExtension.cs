using System.Windows.Forms;
using DALTEDOR.Core.Extensions;

namespace DALTEDOR.Extension.WindowsIntegration
{
    /// <summary>
    /// WindowsIntegrationExtension has no option, so it offers no settings view.
    /// </summary>
    public class WindowsIntegrationUIExtension : IUIExtension
    {
        public Control[] CreateSettingsView()
        {
            return new Control[0];
        }

        public void PersistSettings(Control[] settingsView)
        {
        }
    }
}
