using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DALTEDOR.Core;
using DALTEDOR.Extension.AutoDownloads;

namespace DALTEDOR
{
	/// <summary>
	/// The Downloads page: DownloadManager's downloads with their size, progress and state, and
	/// the buttons that add a download, set the advanced search codes and play an ended download.
	/// </summary>
	public class DownloadSearch : UserControl
	{
		private FlowLayoutPanel panButtons = new FlowLayoutPanel();
		private Button btnAdd = new Button();
		private Button btnAdvanced = new Button();
		private Button btnPlay = new Button();
		private ListView lvDownloads = new ListView();
		private Timer timerRefresh = new Timer();
		private DownloadEndedPopup popup;

		// The advanced search codes, kept for the next open of SearchAdvancedForm.
		private int duration;
		private int downloadDate;

		public DownloadSearch()
		{
			btnAdd.Text = "Add";
			btnAdd.Click += btnAdd_Click;
			btnAdvanced.Text = "Advanced";
			btnAdvanced.Click += btnAdvanced_Click;
			btnPlay.Text = "Play";
			btnPlay.Enabled = false;
			btnPlay.Click += btnPlay_Click;
			panButtons.Dock = DockStyle.Top;
			panButtons.Height = 32;
			panButtons.Controls.AddRange(new Control[] { btnAdd, btnAdvanced, btnPlay });

			lvDownloads.Dock = DockStyle.Fill;
			lvDownloads.View = View.Details;
			lvDownloads.FullRowSelect = true;
			lvDownloads.HideSelection = false;
			lvDownloads.MultiSelect = false;
			lvDownloads.Columns.Add("Name", 300);
			lvDownloads.Columns.Add("Size", 100);
			lvDownloads.Columns.Add("Progress", 80);
			lvDownloads.Columns.Add("State", 140);
			lvDownloads.SelectedIndexChanged += delegate { RefreshList(); };

			Controls.Add(lvDownloads);
			Controls.Add(panButtons);

			timerRefresh.Interval = 500;
			timerRefresh.Tick += delegate { RefreshList(); };
			timerRefresh.Start();
			DownloadManager.Instance.DownloadEnded += DownloadManager_DownloadEnded;
		}

		public int Duration
		{
			get { return duration; }
		}

		public int DownloadDate
		{
			get { return downloadDate; }
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			using (AddSearchFlvURLForm form = new AddSearchFlvURLForm())
			{
				if (form.ShowDialog(this) == DialogResult.OK)
					AddDownload(form);
			}
		}

		/// <summary>
		/// Downloads the accepted form's URL into its folder, under the typed name or else the
		/// URL's file name. While the auto downloads are active they start it, else it starts now.
		/// An address the form found invalid adds nothing: the user gets the form's wrong-URL text.
		/// </summary>
		internal Downloader AddDownload(AddSearchFlvURLForm form)
		{
			if (!form.GetSupportWeb)
			{
				MessageBox.Show(this, form.GetWrongInfo);
				return null;
			}
			Uri uri = new Uri(form.GetURL);
			string fileName = form.GetFileName;
			if (fileName.Length == 0)
				fileName = Uri.UnescapeDataString(Path.GetFileName(uri.AbsolutePath));
			if (fileName.Length == 0)
				fileName = uri.Host;

			AutoDownloadsExtension autoDownloads = (AutoDownloadsExtension)AppManager.Instance.Application.GetExtensionByType(typeof(AutoDownloadsExtension));
			Downloader downloader = DownloadManager.Instance.Add(ResourceLocation.FromURL(form.GetURL),
				Path.Combine(form.GetSaveAsPath, AppHelpers.AppActions.RemoveInvalidFileNameChars(fileName)),
				autoDownloads == null || !autoDownloads.Active);
			RefreshList();
			return downloader;
		}

		private void btnAdvanced_Click(object sender, EventArgs e)
		{
			using (SearchAdvancedForm form = new SearchAdvancedForm(duration, downloadDate))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					duration = form.Duration;
					downloadDate = form.DownloadDate;
				}
			}
		}

		private Downloader SelectedDownload
		{
			get { return lvDownloads.SelectedItems.Count == 0 ? null : (Downloader)lvDownloads.SelectedItems[0].Tag; }
		}

		private void btnPlay_Click(object sender, EventArgs e)
		{
			Downloader downloader = SelectedDownload;
			if (downloader == null || downloader.State != DownloaderState.Ended)
				return;
			using (PlayMediaForm form = new PlayMediaForm(downloader.LocalFile))
				form.ShowDialog(this);
		}

		internal void RefreshList()
		{
			ReadOnlyCollection<Downloader> downloads = DownloadManager.Instance.Downloads;
			// Downloads are only ever appended, so the rows follow the list's order.
			for (int i = lvDownloads.Items.Count; i < downloads.Count; i++)
			{
				ListViewItem item = new ListViewItem(new string[4]);
				item.Tag = downloads[i];
				lvDownloads.Items.Add(item);
			}

			foreach (ListViewItem item in lvDownloads.Items)
			{
				Downloader downloader = (Downloader)item.Tag;
				SetText(item, 0, Path.GetFileName(downloader.LocalFile));
				SetText(item, 1, downloader.FileSize < 0 ? "?" : (downloader.FileSize / 1024.0).ToString("N1") + " KB");
				SetText(item, 2, downloader.Progress.ToString("0") + "%");
				SetText(item, 3, downloader.State.ToString());
			}

			btnPlay.Enabled = SelectedDownload != null && SelectedDownload.State == DownloaderState.Ended;
		}

		private static void SetText(ListViewItem item, int column, string text)
		{
			if (item.SubItems[column].Text != text)
				item.SubItems[column].Text = text;
		}

		private void DownloadManager_DownloadEnded(object sender, DownloaderEventArgs e)
		{
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(delegate { ShowEnded(e.Downloader); }));
		}

		/// <summary>
		/// Refreshes the list and, when the notification setting is on, rises the popup for
		/// BallonTimeout milliseconds.
		/// </summary>
		internal void ShowEnded(Downloader downloader)
		{
			RefreshList();
			if (!Extension.Notifications.Settings.Default.ShowBallon)
				return;

			// A popup that has hidden is replaced: ShowWindow maps its X window again, but Mono's
			// WinForms does not learn of it and would neither size nor paint it.
			if (popup == null || popup.TaskbarState == TaskFormBase.TaskbarStates.hidden)
			{
				if (popup != null)
					popup.Dispose();
				popup = new DownloadEndedPopup();
			}
			popup.Show(Path.GetFileName(downloader.LocalFile),
				downloader.State == DownloaderState.Ended ? "Download complete." : "Download failed.",
				500, Extension.Notifications.Settings.Default.BallonTimeout, 500);
		}

		internal DownloadEndedPopup Popup
		{
			get { return popup; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DownloadManager.Instance.DownloadEnded -= DownloadManager_DownloadEnded;
				timerRefresh.Dispose();
				if (popup != null)
					popup.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The popup on a download's end: TaskFormBase with its title and text drawn.
	/// </summary>
	internal class DownloadEndedPopup : TaskFormBase
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Font bold = new Font(Font, FontStyle.Bold))
				e.Graphics.DrawString("" + titleText, bold, Brushes.Black, new RectangleF(8, 24, Width - 16, 20));
			e.Graphics.DrawString("" + contentText, Font, Brushes.Black, new RectangleF(8, 46, Width - 16, 40));
		}
	}
}
