using System.Windows.Forms;
using DALTEDOR.Core;
using DALTEDOR.Core.Extensions;
using DALTEDOR.Extension.AutoDownloads.UI;

namespace DALTEDOR.Extension.AutoDownloads
{
	public class AutoDownloadsUIExtension : IUIExtension
	{
		public Control[] CreateSettingsView()
		{
			return new Control[] { new Jobs() };
		}

		public void PersistSettings(Control[] settingsView)
		{
			Jobs control = (Jobs)settingsView[0];
			Settings.Default.AutoStart = control.AutoStart;
			Settings.Default.MaxJobs = control.MaxJobs;
			Settings.Default.WorkOnlyOnSpecifiedTimes = control.WorkOnlyOnSpecifiedTimes;
			Settings.Default.MaxRateOnTime = control.MaxRateOnTime;
			Settings.Default.TimesToWork = control.TimesToWork;
			Settings.Default.Save();

			// AutoStart is read when the extension is made; the running one follows it now.
			AutoDownloadsExtension extension = (AutoDownloadsExtension)AppManager.Instance.Application.GetExtensionByType(typeof(AutoDownloadsExtension));
			if (extension != null)
				extension.Active = control.AutoStart;
		}
	}
}
