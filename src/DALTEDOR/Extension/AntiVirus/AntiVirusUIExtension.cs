using System.Windows.Forms;
using DALTEDOR.Core.Extensions;
using DALTEDOR.Extension.AntiVirus.UI;

namespace DALTEDOR.Extension.AntiVirus
{
    public class AntiVirusUIExtension : IUIExtension
    {
        #region IUIExtension Members

        public Control[] CreateSettingsView()
        {
            return new Control[] { new AVOptions() };
        }

        public void PersistSettings(Control[] settingsView)
        {
            AVOptions control = (AVOptions)settingsView[0];

            Settings.Default.AVParameter = control.AVParameter;
            Settings.Default.CheckFileWithAV = control.CheckFileWithAV;
            Settings.Default.FileTypes = control.FileTypes;
            Settings.Default.AVFileName = control.AVFileName;
            Settings.Default.Save();
        }

        #endregion
    }
}
