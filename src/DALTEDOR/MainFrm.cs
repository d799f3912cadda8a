using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppHelpers;
using DALTEDOR.Core;
using DALTEDOR.Core.Extensions;
using DALTEDOR.Extension.AntiVirus;
using DALTEDOR.Extension.AutoDownloads;
using DALTEDOR.Extension.Protocols;
using DALTEDOR.Extension.SpeedLimit;
using DALTEDOR.Extension.WindowsIntegration;

namespace DALTEDOR
{
	/// <summary>
	/// The main window: the Downloads, Convert and Player pages, and the menu that opens the
	/// Options, Settings and About dialogs.
	/// </summary>
	public class MainFrm : Form
	{
		private readonly TabControl pages = new TabControl();

		public MainFrm()
		{
			Text = GlobalVariable.strAppName;
			Size = new Size(900, 600);
			StartPosition = FormStartPosition.CenterScreen;

			// A licence file that cannot be read leaves VDS unregistered; the error goes to the log.
			try { new Registration.LicenseManager().TryActivate(); }
			catch (Exception ex) { Logging.ErrorLogger.Log("Licence", ex.Message); }

			// The speed limit is registered before the auto downloads, which look it up.
			List<IExtension> extensions = AppManager.Instance.Application.Extensions;
			extensions.Add(new HttpFtpProtocolExtension());
			extensions.Add(new SpeedLimitExtension());
			extensions.Add(new AutoDownloadsExtension());
			extensions.Add(new WindowsIntegrationExtension());
			extensions.Add(new AntiVirusExtension());

			DownloadSearch = new DownloadSearch();
			ConvertVideo = new ConvertVideo();
			VideoPlayer = new VideoPlayerNew();
			AddPage("Downloads", DownloadSearch);
			AddPage("Convert", ConvertVideo);
			AddPage("Player", VideoPlayer);
			pages.Dock = DockStyle.Fill;
			Controls.Add(pages);

			MenuStrip menu = new MenuStrip();
			menu.Items.Add("Options", null, delegate { ShowOptions(); });
			menu.Items.Add("Settings", null, delegate { ShowSettings(); });
			menu.Items.Add("About", null, delegate { using (AboutForm about = new AboutForm()) about.ShowDialog(this); });
			MainMenuStrip = menu;
			Controls.Add(menu);

			Shown += delegate
			{
				if (!AppActions.GetNewAutoCatchVideo())
					using (AutoCatchVideoTipForm tip = new AutoCatchVideoTipForm())
						tip.ShowDialog(this);
			};
		}

		public DownloadSearch DownloadSearch { get; private set; }
		public ConvertVideo ConvertVideo { get; private set; }
		public VideoPlayerNew VideoPlayer { get; private set; }

		private void AddPage(string title, Control page)
		{
			TabPage tab = new TabPage(title);
			page.Dock = DockStyle.Fill;
			tab.Controls.Add(page);
			pages.TabPages.Add(tab);
		}

		private void ShowOptions()
		{
			using (OptionsForm options = new OptionsForm())
				options.ShowDialog(this);
		}

		private void ShowSettings()
		{
			using (SettingsForm settings = new SettingsForm(AppManager.Instance.Application.Extensions))
				settings.ShowDialog(this);
		}
	}
}
