using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppHelpers;
using DALTEDOR;
using DALTEDOR.Core.Extensions;
using DALTEDOR.Core.UI;
using DALTEDOR.Extension.Protocols;
using DALTEDOR.Extension.Protocols.UI;
using DALTEDOR.Extension.WindowsIntegration;
using Registration;
using Xunit;

namespace VDS.Tests
{
	/// <summary>
	/// The settings, options and registration dialogs, driven as a user drives them.
	/// </summary>
	public class DialogTests
	{
		private static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true)[0];
		}

		private static IEnumerable<Control> All(Control root)
		{
			foreach (Control child in root.Controls)
			{
				yield return child;
				foreach (Control inner in All(child))
					yield return inner;
			}
		}

		private static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Runs open while a timer hands each modal window that opens over it (message box,
		/// folder picker, dialog) once to answer, which must close it.
		/// </summary>
		internal static void Modal(Action open, Action<Form> answer)
		{
			List<Form> seen = new List<Form>();
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToList())
				{
					seen.Add(form);
					answer(form);
				}
			};
			timer.Start();
			try { open(); }
			finally { timer.Dispose(); }
		}

		/// <summary>The text a modal window shows; Mono's message box keeps it in msgbox_text.</summary>
		internal static string Shown(Form modal)
		{
			FieldInfo text = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return modal.GetType().Name + ":" + (text != null ? text.GetValue(modal) : modal.Text);
		}

		private static string BackupIni()
		{
			string ini = AppActions.GetDataPath() + "settings.ini";
			return File.Exists(ini) ? File.ReadAllText(ini) : null;
		}

		private static void RestoreIni(string text)
		{
			string ini = AppActions.GetDataPath() + "settings.ini";
			if (text == null) File.Delete(ini); else File.WriteAllText(ini, text);
		}

		[Fact]
		public void SettingsDialogPersistsEveryViewAndShowsThemAfterReload()
		{
			var core = DALTEDOR.Core.UI.Properties.Settings.Default;
			var proxySettings = DALTEDOR.Extension.Protocols.Settings.Default;
			int oldSegments = core.MaxSegments;
			string oldAddress = proxySettings.ProxyAddress;
			bool oldUseProxy = proxySettings.UseProxy;
			IExtension[] extensions = { new HttpFtpProtocolExtension(), new WindowsIntegrationExtension() };
			try
			{
				using (SettingsForm form = new SettingsForm(extensions))
				{
					Proxy proxy = All(form).OfType<Proxy>().Single();
					proxy.UseProxy = false;
					Assert.All(proxy.Controls.OfType<TextBox>(), box => Assert.False(box.Enabled));
					proxy.UseProxy = true;
					Assert.All(proxy.Controls.OfType<TextBox>(), box => Assert.True(box.Enabled));
					proxy.ProxyAddress = "127.0.0.1";
					All(form).OfType<Connection>().Single().MaxSegments = 3;
					Click(All(form).OfType<Button>().First(b => b.Text == "OK"));
					Assert.Equal(DialogResult.OK, form.DialogResult);
				}
				// Reload reads the stored file again, as a restarted program does.
				core.Reload();
				proxySettings.Reload();
				Assert.Equal(3, core.MaxSegments);
				Assert.Equal("127.0.0.1", new DefaultProtocolParameters().ProxyAddress);
				using (SettingsForm again = new SettingsForm(extensions))
				{
					Assert.Equal(3, All(again).OfType<Connection>().Single().MaxSegments);
					Assert.True(All(again).OfType<Proxy>().Single().UseProxy);
				}
			}
			finally
			{
				core.MaxSegments = oldSegments;
				core.Save();
				proxySettings.ProxyAddress = oldAddress;
				proxySettings.UseProxy = oldUseProxy;
				proxySettings.Save();
			}
		}

		[Fact]
		public void OptionsFormShowsAndSavesFoldersAndFlags()
		{
			string ini = BackupIni();
			string folder = Path.Combine(Path.GetTempPath(), "vdsoptions");
			try
			{
				using (OptionsForm form = new OptionsForm())
				{
					Assert.Equal(AppActions.GetDownloadDir(), form.DownloadDir);
					Assert.Equal(AppActions.GetConfirmStopDownload(), form.ConfirmStopDownload);
					Find<TextBox>(form, "txtDownloadDir").Text = folder;
					Find<TextBox>(form, "txtConvertDir").Text = folder;
					Find<CheckBox>(form, "chbMinSysTray").Checked = !AppActions.GetMinSysTray();
					bool minSysTray = form.MinSysTray;
					Click(Find<Control>(form, "ok"));
					Assert.Equal(DialogResult.OK, form.DialogResult);
					Assert.Equal(folder, AppActions.GetConvertDir());
					Assert.Equal(minSysTray, AppActions.GetMinSysTray());
				}
				using (OptionsForm again = new OptionsForm())
					Assert.Equal(folder, again.DownloadDir);
			}
			finally { RestoreIni(ini); }
		}

		[Fact]
		public void OptionsFormRefusesForbiddenFolderWithMessageAndReopensPicker()
		{
			string ini = BackupIni();
			try
			{
				using (OptionsForm form = new OptionsForm())
				{
					form.Show();
					Find<TextBox>(form, "txtDownloadDir").Text = Path.Combine(Path.GetTempPath(), "a#b");
					List<string> opened = new List<string>();
					Modal(() => Click(Find<Control>(form, "ok")), modal =>
					{
						opened.Add(Shown(modal));
						modal.Close();
					});
					Assert.NotEqual(DialogResult.OK, form.DialogResult);
					Assert.Contains(App.Configuration.SettingsReader.GetDownloadFolderMessage(), opened[0]);
					// The picker opens again after the message (Mono titles it "Browse For Folder").
					Assert.Equal(2, opened.Count);
					Assert.Contains("Folder", opened[1]);
				}
			}
			finally { RestoreIni(ini); }
		}

		[Fact]
		public void AdvancedSearchOpensWithKeptCodesAndKeepsThemOnCancel()
		{
			using (DownloadSearch page = new DownloadSearch())
			{
				Button advanced = All(page).OfType<Button>().First(b => b.Text == "Advanced");
				List<string> shown = new List<string>();
				Action<string, string> choose = (radio, button) => Modal(() => Click(advanced), form =>
				{
					shown.Add(Find<GroupBox>(form, "gbDownloadDate").Controls.OfType<RadioButton>().Single(r => r.Checked).Name);
					Find<RadioButton>(form, radio).Checked = true;
					Click(Find<Control>(form, button));
				});
				choose("rdoAfter", "btnOk");
				choose("rdoBefore", "btnCancel");
				choose("rdoBefore", "btnCancel");
				Assert.Equal(new[] { "rdoAnytime", "rdoAfter", "rdoAfter" }, shown);
			}
		}

		[Fact]
		public void AboutKeepsDesignerTextsWithoutLanguageFileAndClosesOnClick()
		{
			using (AboutForm form = new AboutForm())
			{
				form.Show();
				Assert.Equal("Serial: XXXXXXXXXX", Find<Label>(form, "m_regesterinfo").Text);
				Assert.Equal("Catch ,Record and Play all flash videos", Find<Label>(form, "label2").Text);
				Click(Find<Label>(form, "label1"));
				Assert.False(form.Visible);
			}
		}

		[Fact]
		public void RegistrationRefusesEmptyNameAndWrongNumberAndLicenceStaysOff()
		{
			Assert.False(new LicenseManager().TryActivate());
			using (RegesterForm form = new RegesterForm())
			{
				form.Show();
				Click(Find<Control>(form, "btnRegister"));
				Assert.True(Find<Label>(form, "lblInvalidName").Visible);
				Find<TextBox>(form, "txtRegName").Text = "someone";
				Find<TextBox>(form, "txtRegNumber").Text = "0123456789abcdef";
				Click(Find<Control>(form, "btnRegister"));
				Assert.True(Find<Label>(form, "lblInvalidNumber").Visible);
				Assert.False(AppActions.IsRegistered());
				// A middle click on "Use Activation Code" resets to unregistered Free; Exit closes.
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Control>(form, "lnkActivationCode"), new object[] { new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 0) });
				Assert.Equal(RegVerType.Free, AppActions.GetRegVerType());
				Assert.True(Find<Control>(form, "btnRegister").Visible);
				Click(Find<Control>(form, "btnExit"));
				Assert.False(form.Visible);
			}
		}

		[Fact]
		public void AutoCatchTipSavesDontRemindOnOk()
		{
			string ini = BackupIni();
			try
			{
				using (AutoCatchVideoTipForm form = new AutoCatchVideoTipForm())
				{
					Find<CheckBox>(form, "m_cb_ShowLog").Checked = true;
					Click(Find<Control>(form, "m_ayBtn"));
					Assert.Equal(DialogResult.OK, form.DialogResult);
				}
				Assert.True(AppActions.GetNewAutoCatchVideo());
			}
			finally { RestoreIni(ini); }
		}
	}
}
