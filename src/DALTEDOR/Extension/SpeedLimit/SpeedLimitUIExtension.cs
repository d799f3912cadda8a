using System.Windows.Forms;
using DALTEDOR.Core.Extensions;
using DALTEDOR.Extension.SpeedLimit.UI;

namespace DALTEDOR.Extension.SpeedLimit
{
	public class SpeedLimitUIExtension : IUIExtension
	{
		public Control[] CreateSettingsView()
		{
			return new Control[] { new LimitCfg() };
		}

		public void PersistSettings(Control[] settingsView)
		{
			LimitCfg control = (LimitCfg)settingsView[0];
			Settings.Default.MaxRate = control.MaxRate;
			Settings.Default.Save();
		}
	}
}
