using System;
using System.Diagnostics;
using System.IO;
using DALTEDOR.Core;
using DALTEDOR.Core.Extensions;

namespace DALTEDOR.Extension.AntiVirus
{
    /// <summary>
    /// Checks finished downloads: when CheckFileWithAV is on, a file whose extension is among
    /// FileTypes (separated by ';') is handed to the AVFileName program after AVParameter.
    /// </summary>
    public class AntiVirusExtension : IExtension
    {
        public string Name
        {
            get { return "Anti-Virus"; }
        }

        public IUIExtension UIExtension
        {
            get { return new AntiVirusUIExtension(); }
        }

        public AntiVirusExtension()
        {
            DownloadManager.Instance.DownloadEnded += DownloadEnded;
        }

        private void DownloadEnded(object sender, DownloaderEventArgs e)
        {
            Settings settings = Settings.Default;
            if (e.Downloader.State != DownloaderState.Ended || !settings.CheckFileWithAV || settings.AVFileName.Length == 0)
                return;

            string extension = Path.GetExtension(e.Downloader.LocalFile).TrimStart('.');
            foreach (string type in settings.FileTypes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (type.Trim().TrimStart('.').Equals(extension, StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        ProcessStartInfo info = new ProcessStartInfo(settings.AVFileName, settings.AVParameter + " \"" + e.Downloader.LocalFile + "\"");
                        info.UseShellExecute = false;
                        Process.Start(info);
                    }
                    catch (Exception ex)
                    {
                        Logging.ErrorLogger.Log("AntiVirus", ex.Message);
                    }
                    return;
                }
            }
        }
    }
}
