using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppHelpers;
using DALTEDOR;
using Xunit;

// WinForms under Mono keeps one display connection: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VDS.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowHoldsThePagesAndStartsUnregistered()
		{
			// A licence file that names no known edition: VDS still starts, unregistered.
			new Registration.LicenseManager().ExportLicense(";x;y;z;w;v");
			try
			{
				using (MainFrm main = new MainFrm())
				{
					Assert.Equal(GlobalVariable.strAppName, main.Text);
					TabControl pages = main.Controls.OfType<TabControl>().Single();
					Assert.Equal(new[] { "Downloads", "Convert", "Player" }, pages.TabPages.Cast<TabPage>().Select(p => p.Text));
					Assert.Same(main.DownloadSearch, pages.TabPages[0].Controls[0]);
					Assert.Same(main.ConvertVideo, pages.TabPages[1].Controls[0]);
					Assert.Same(main.VideoPlayer, pages.TabPages[2].Controls[0]);
					Assert.Equal(new[] { "Options", "Settings", "About" }, main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
				}
			}
			finally { File.Delete(AppActions.GetDataPath() + "reg.txt"); }
			Assert.False(AppActions.IsRegistered());
			Assert.Null(AppActions.GetRegCode());
			Assert.Contains("[Licence]", File.ReadAllText(Logging.ErrorLogger.LogFile));
		}

		[Fact]
		public void SettingsAreKeptPerSectionAndKey()
		{
			AppActions.WriteSetting("StartTestsA", "Key", "one");
			AppActions.WriteSetting("StartTestsB", "Key", "two");
			AppActions.WriteSetting("StartTestsA", "Other", "three");
			AppActions.WriteSetting("StartTestsA", "Key", "four");

			Assert.Equal("four", AppActions.ReadSetting("StartTestsA", "Key"));
			Assert.Equal("two", AppActions.ReadSetting("StartTestsB", "Key"));
			Assert.Equal("three", AppActions.ReadSetting("StartTestsA", "Other"));
			Assert.Equal("", AppActions.ReadSetting("StartTestsA", "Missing"));
			Assert.Equal("", AppActions.ReadIniValue("StartTestsA", "Key", Path.Combine(Path.GetTempPath(), "no-such-file.ini")));
		}
	}
}
