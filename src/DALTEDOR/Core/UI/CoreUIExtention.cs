/*
 * Builds the core settings UI as two controls, a connection panel and a download-folder panel, and
 * writes their values back to the application settings. PersistSettings depends on the order that
 * CreateSettingsView returns.
 */
using System.Windows.Forms;
using DALTEDOR.Core.Extensions;
using DALTEDOR.Core.UI.Properties;

namespace DALTEDOR.Core.UI
{
    public class CoreUIExtention : IUIExtension
    {
        #region IUIExtension Members

        public System.Windows.Forms.Control[] CreateSettingsView()
        {
            return new Control[]
              {
                new Connection(),
                new DownloadFolder()
              };
        }

        public void PersistSettings(System.Windows.Forms.Control[] settingsView)
        {
            // Index 0 must be a Connection and index 1 a DownloadFolder. Any other order throws
            // InvalidCastException, and an array shorter than two throws IndexOutOfRangeException.
            Connection connectionView = (Connection)settingsView[0];
            DownloadFolder downloadFolderView = (DownloadFolder)settingsView[1];
            Settings.Default.MaxRetries = connectionView.MaxRetries;
            Settings.Default.MinSegmentSize = connectionView.MinSegmentSize;
            Settings.Default.RetryDelay = connectionView.RetryDelay;
            Settings.Default.MaxSegments = connectionView.MaxSegments;
            Settings.Default.DownloadFolder = downloadFolderView.Folder;

            // Until Save is called, the assigned values live only in memory for this session.
            Settings.Default.Save();
        }

        #endregion
    }
}
