using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BindingFlags = System.Reflection.BindingFlags;
using MethodInfo = System.Reflection.MethodInfo;
using System.Threading;
using System.Windows.Forms;
using DALTEDOR;
using DALTEDOR.Core;
using DALTEDOR.Extension.AntiVirus;
using DALTEDOR.Extension.AutoDownloads;
using DALTEDOR.Extension.Protocols;
using DALTEDOR.Extension.SpeedLimit;
using Xunit;
using CoreSettings = DALTEDOR.Core.UI.Properties.Settings;
using ProxySettings = DALTEDOR.Extension.Protocols.Settings;
using BalloonSettings = DALTEDOR.Extension.Notifications.Settings;
using AntiVirusSettings = DALTEDOR.Extension.AntiVirus.Settings;

namespace VDS.Tests
{
	/// <summary>
	/// Serves 300000 bytes on 127.0.0.1: with ranges unless the path holds "norange", after
	/// Failures answers of 503, and paths under /slow/ wait for Gate.
	/// </summary>
	public sealed class DownloadServer : IDisposable
	{
		public readonly byte[] Data = new byte[300000];
		public readonly List<string> Ranges = new List<string>();
		public readonly ManualResetEvent Gate = new ManualResetEvent(true);
		public readonly string Url;
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "vds-downloads-" + Guid.NewGuid().ToString("N"));
		public readonly SpeedLimitExtension SpeedLimit;
		public int Failures;
		private readonly HttpListener listener = new HttpListener();

		public DownloadServer()
		{
			new Random(3).NextBytes(Data);
			Url = "http://127.0.0.1:" + DownloadTests.FreePort() + "/";
			listener.Prefixes.Add(Url);
			listener.Start();
			new Thread(delegate() { while (true) { HttpListenerContext c = listener.GetContext(); ThreadPool.QueueUserWorkItem(delegate { Answer(c); }); } }) { IsBackground = true }.Start();

			// As MainFrm registers them at the start.
			new HttpFtpProtocolExtension();
			SpeedLimit = (SpeedLimitExtension)AppManager.Instance.Application.GetExtensionByType(typeof(SpeedLimitExtension));
			if (SpeedLimit == null)
				AppManager.Instance.Application.Extensions.Add(SpeedLimit = new SpeedLimitExtension());
		}

		private void Answer(HttpListenerContext c)
		{
			try
			{
				HttpListenerResponse res = c.Response;
				string range = c.Request.Headers["Range"];
				lock (Ranges) Ranges.Add(range);
				if (Interlocked.Decrement(ref Failures) >= 0) { res.StatusCode = 503; res.Close(); return; }
				if (c.Request.Url.AbsolutePath.StartsWith("/slow/")) Gate.WaitOne();

				int from = 0, to = Data.Length - 1;
				if (!c.Request.Url.AbsolutePath.Contains("norange"))
				{
					res.AddHeader("Accept-Ranges", "bytes");
					if (range != null)
					{
						string[] ends = range.Substring(6).Split('-');
						from = int.Parse(ends[0]);
						if (ends[1].Length > 0) to = int.Parse(ends[1]);
						res.StatusCode = 206;
						res.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + Data.Length);
					}
				}
				res.ContentLength64 = to - from + 1;
				res.OutputStream.Write(Data, from, to - from + 1);
				res.Close();
			}
			catch (Exception)
			{
				// The engine drops the first answer's body once it knows the ranges.
			}
		}

		public void Dispose()
		{
			Gate.Set();
			listener.Close();
		}
	}

	public class DownloadTests : IClassFixture<DownloadServer>
	{
		private readonly DownloadServer server;

		public DownloadTests(DownloadServer server)
		{
			this.server = server;
			CoreSettings.Default.MaxSegments = 4;
			CoreSettings.Default.MinSegmentSize = 50000;
			CoreSettings.Default.MaxRetries = 3;
			CoreSettings.Default.RetryDelay = 0;
			server.Failures = 0;
		}

		internal static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private static void WaitFor(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.Elapsed.TotalSeconds < 30)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(done());
		}

		private string LocalFile(string name)
		{
			return Path.Combine(server.Dir, name);
		}

		private static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true).Single();
		}

		private static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void PageAddsTheDialogsUrlAsADownload()
		{
			using (DownloadSearch page = new DownloadSearch())
			{
				// A malformed address passes the form's prefix check, but the page adds nothing
				// and shows the form's wrong-URL text.
				using (AddSearchFlvURLForm bad = new AddSearchFlvURLForm())
				{
					bad.Show();
					Find(bad, "txtURL").Text = "http://bad host/x.bin";
					Click(Find(bad, "picOK"));
					Assert.Equal(DialogResult.OK, bad.DialogResult);
					int count = DownloadManager.Instance.Downloads.Count;
					List<string> shown = new List<string>();
					DialogTests.Modal(() => Assert.Null(page.AddDownload(bad)), modal => { shown.Add(DialogTests.Shown(modal)); modal.Close(); });
					Assert.Single(shown);
					Assert.EndsWith(bad.GetWrongInfo, shown[0]);
					Assert.Equal(count, DownloadManager.Instance.Downloads.Count);
				}

				using (AddSearchFlvURLForm form = new AddSearchFlvURLForm())
				{
					form.Show();
					Find(form, "txtURL").Text = server.Url.Substring(7) + "clip.flv";
					Click(Find(form, "picOK"));
					Assert.True(Find(form, "labWrongInfo").Visible);
					Assert.Equal(DialogResult.None, form.DialogResult);

					Find(form, "txtURL").Text = server.Url + "video/clip%20one.flv";
					Find(form, "txtSaveFilder").Text = server.Dir;
					Click(Find(form, "picOK"));
					Assert.Equal(DialogResult.OK, form.DialogResult);
					Downloader byUrl = page.AddDownload(form);

					Find(form, "txtSaveFileName").Text = "typed.flv";
					Click(Find(form, "picOK"));
					Downloader typed = page.AddDownload(form);

					WaitFor(() => byUrl.State == DownloaderState.Ended && typed.State == DownloaderState.Ended);
					Assert.Equal(server.Data, File.ReadAllBytes(LocalFile("clip one.flv")));
					Assert.Equal(server.Data, File.ReadAllBytes(LocalFile("typed.flv")));

					page.RefreshList();
					ListView list = page.Controls.OfType<ListView>().Single();
					ListViewItem row = list.Items.Cast<ListViewItem>().Single(i => i.Tag == typed);
					Assert.Equal(new[] { "typed.flv", "293.0 KB", "100%", "Ended" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
				}
			}

			using (AddSearchFlvURLForm form = new AddSearchFlvURLForm())
			{
				form.Show();
				Click(Find(form, "picCancel"));
				Assert.True(form.IsDisposed);
			}
		}

		[Fact]
		public void EngineSplitsARangedFileIntoSegmentsOfAtLeastTheMinimum()
		{
			Downloader download = new Downloader(ResourceLocation.FromURL(server.Url + "seg.bin"), LocalFile("seg.bin"));
			lock (server.Ranges) server.Ranges.Clear();
			download.Start();
			WaitFor(() => !download.IsWorking());

			Assert.Equal(DownloaderState.Ended, download.State);
			Assert.Equal(server.Data, File.ReadAllBytes(LocalFile("seg.bin")));
			Assert.Equal(4, download.Segments.Count);
			Assert.All(download.Segments, s => Assert.True(s.EndPosition - s.InitialStartPosition >= 50000));
			Assert.Equal(new[] { null, "bytes=0-74999", "bytes=150000-224999", "bytes=225000-299999", "bytes=75000-149999" }, server.Ranges.OrderBy(r => r));
		}

		[Fact]
		public void EngineRetriesAfterFailuresAndEndsInErrorWhenTheyRunOut()
		{
			CoreSettings.Default.RetryDelay = 1;
			server.Failures = 2;
			Downloader download = new Downloader(ResourceLocation.FromURL(server.Url + "retry.bin"), LocalFile("retry.bin"));
			List<DownloaderState> states = new List<DownloaderState>();
			download.StateChanged += delegate { lock (states) states.Add(download.State); };
			download.Start();
			WaitFor(() => !download.IsWorking());
			Assert.Equal(DownloaderState.Ended, download.State);
			Assert.Equal(2, states.Count(s => s == DownloaderState.WaitingForReconnect));
			Assert.Equal(server.Data, File.ReadAllBytes(LocalFile("retry.bin")));

			CoreSettings.Default.RetryDelay = 0;
			server.Failures = 100;
			lock (server.Ranges) server.Ranges.Clear();
			download.Start();
			WaitFor(() => !download.IsWorking());
			Assert.Equal(DownloaderState.EndedWithError, download.State);
			Assert.Equal(4, server.Ranges.Count);
			Assert.IsType<WebException>(download.LastError);
		}

		[Fact]
		public void EngineGoesThroughTheProxySettings()
		{
			TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
			proxy.Start();
			string requestLine = null;
			new Thread(delegate()
			{
				using (TcpClient client = proxy.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream);
					requestLine = reader.ReadLine();
					while (reader.ReadLine().Length > 0) { }
					byte[] head = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + server.Data.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(server.Data, 0, server.Data.Length);
				}
			}) { IsBackground = true }.Start();

			ProxySettings.Default.UseProxy = true;
			ProxySettings.Default.ProxyAddress = "127.0.0.1";
			ProxySettings.Default.ProxyPort = ((IPEndPoint)proxy.LocalEndpoint).Port;
			try
			{
				// Mono never sends a loopback address through a proxy: this name is never resolved,
				// only the proxy on 127.0.0.1 answers it.
				Downloader download = new Downloader(ResourceLocation.FromURL("http://proxied.invalid/proxied.bin"), LocalFile("proxied.bin"));
				download.Start();
				WaitFor(() => !download.IsWorking());
				Assert.Equal(DownloaderState.Ended, download.State);
				Assert.Equal("GET http://proxied.invalid/proxied.bin HTTP/1.1", requestLine);
				Assert.Single(download.Segments);
				Assert.Equal(server.Data, File.ReadAllBytes(LocalFile("proxied.bin")));
			}
			finally
			{
				ProxySettings.Default.UseProxy = false;
				proxy.Stop();
			}
		}

		private TimeSpan TimedDownload(string name)
		{
			Stopwatch watch = Stopwatch.StartNew();
			Downloader download = DownloadManager.Instance.Add(ResourceLocation.FromURL(server.Url + name), LocalFile(name), true);
			WaitFor(() => download.State == DownloaderState.Ended);
			return watch.Elapsed;
		}

		[Fact]
		public void SpeedLimitKeepsTheRateUnderMaxRate()
		{
			const double limit = 100 * 1024;
			server.SpeedLimit.SetMaxRateTemp(limit);
			TimeSpan limited;
			try
			{
				limited = TimedDownload("limited.bin");
			}
			finally
			{
				server.SpeedLimit.RestoreMaxRateFromParameters();
			}
			TimeSpan free = TimedDownload("free.bin");

			Assert.InRange(server.Data.Length / limited.TotalSeconds / limit, 0.5, 1.25);
			Assert.True(limited.TotalSeconds > 3 * free.TotalSeconds);

			// Closing the limited stream closes the response it wraps, so no connection stays open.
			MemoryStream wrapped = new MemoryStream();
			new LimitedRateStreamProxy(wrapped, server.SpeedLimit).Close();
			Assert.False(wrapped.CanRead);
		}

		private class Parameters : IAutoDownloadsParameters
		{
			public event PropertyChangedEventHandler ParameterChanged;
			public string TimesToWork { get; set; }
			public bool WorkOnlyOnSpecifiedTimes { get; set; }
			public double MaxRateOnTime { get; set; }
			public int MaxJobs { get; set; }
			public bool AutoStart { get; set; }

			public void Change(string name)
			{
				ParameterChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		[Fact]
		public void AutoDownloadsStartQueuedDownloadsUpToMaxJobsInsideTheSchedule()
		{
			Parameters parameters = new Parameters { TimesToWork = new string('0', 168), WorkOnlyOnSpecifiedTimes = true, MaxJobs = 1, MaxRateOnTime = 4 * 1024 * 1024, AutoStart = true };
			using (AutoDownloadsExtension autoDownloads = new AutoDownloadsExtension(parameters))
			{
				AppManager.Instance.Application.Extensions.Add(autoDownloads);
				try
				{
					server.Gate.Reset();
					Downloader first = DownloadManager.Instance.Add(ResourceLocation.FromURL(server.Url + "slow/first.bin"), LocalFile("first.bin"), false);
					Downloader second = DownloadManager.Instance.Add(ResourceLocation.FromURL(server.Url + "second.bin"), LocalFile("second.bin"), false);
					Thread.Sleep(200);
					Assert.Equal(DownloaderState.NeedToPrepare, first.State);

					parameters.TimesToWork = new string('2', 168);
					parameters.Change("TimesToWork");
					autoDownloads.Active = true;
					Assert.True(first.IsWorking());
					Assert.Equal(DownloaderState.NeedToPrepare, second.State);
					Assert.Equal(parameters.MaxRateOnTime, server.SpeedLimit.CurrentMaxRate);

					server.Gate.Set();
					WaitFor(() => first.State == DownloaderState.Ended && second.State == DownloaderState.Ended);
					Assert.Equal(server.Data, File.ReadAllBytes(LocalFile("second.bin")));

					autoDownloads.Active = false;
					Assert.Equal(server.SpeedLimit.Parameters.MaxRate, server.SpeedLimit.CurrentMaxRate);
				}
				finally
				{
					server.Gate.Set();
					autoDownloads.Active = false;
					AppManager.Instance.Application.Extensions.Remove(autoDownloads);
				}
			}
		}

		[Fact]
		public void PopupRisesWhenADownloadEndsAndHidesAfterTheTimeout()
		{
			// A popup not shown yet covers none of the work area until Show places it.
			using (TaskFormBase idle = new TaskFormBase())
				Assert.False(Screen.GetWorkingArea(idle).IntersectsWith(idle.Bounds));
			int timeout = BalloonSettings.Default.BallonTimeout;
			BalloonSettings.Default.ShowBallon = true;
			BalloonSettings.Default.BallonTimeout = 300;
			using (DownloadSearch page = new DownloadSearch())
			{
				Assert.NotEqual(IntPtr.Zero, page.Handle);
				Downloader download = DownloadManager.Instance.Add(ResourceLocation.FromURL(server.Url + "popup.bin"), LocalFile("popup.bin"), true);
				WaitFor(() => page.Popup != null);
				TaskFormBase popup = page.Popup;
				Assert.Equal(TaskFormBase.TaskbarStates.appearing, popup.TaskbarState);

				// An end while the popup hides brings it back for the whole timeout.
				WaitFor(() => popup.TaskbarState == TaskFormBase.TaskbarStates.disappearing);
				page.ShowEnded(download);
				Assert.Equal(TaskFormBase.TaskbarStates.visible, popup.TaskbarState);
				WaitFor(() => popup.TaskbarState == TaskFormBase.TaskbarStates.hidden);

				// Once hidden, the next end rises a new popup.
				page.ShowEnded(download);
				Assert.NotSame(popup, page.Popup);
				Assert.True(popup.IsDisposed);
				Assert.Equal(TaskFormBase.TaskbarStates.appearing, page.Popup.TaskbarState);

				LinkLabel link = page.Popup.Controls.OfType<LinkLabel>().Single();
				MethodInfo clicked = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
				clicked.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
				Assert.Equal(GlobalVariable.strSystransLess, link.Text);
				clicked.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
				Assert.Equal(GlobalVariable.strSystransMore, link.Text);
			}

			BalloonSettings.Default.ShowBallon = false;
			using (DownloadSearch page = new DownloadSearch())
			{
				page.ShowEnded(DownloadManager.Instance.Downloads.Last());
				Assert.Null(page.Popup);
			}
			BalloonSettings.Default.ShowBallon = true;
			BalloonSettings.Default.BallonTimeout = timeout;
		}
	

		[Fact]
		public void AntiVirusRunsOnEndedFilesOfTheListedTypesOnly()
		{
			Directory.CreateDirectory(server.Dir);
			string marker = LocalFile("scanned.txt");
			string program = LocalFile("av.sh");
			File.WriteAllText(program, "#!/bin/sh\necho \"$@\" >> '" + marker + "'\n");
			Process.Start("chmod", "+x " + program).WaitForExit();
			AntiVirusSettings settings = AntiVirusSettings.Default;
			settings.CheckFileWithAV = true;
			settings.AVFileName = program;
			settings.AVParameter = "--scan";
			settings.FileTypes = "zip;exe";
			// As MainFrm registers it.
			new AntiVirusExtension();
			try
			{
				Downloader skipped = DownloadManager.Instance.Add(ResourceLocation.FromURL(server.Url + "skip.bin"), LocalFile("skip.bin"), true);
				WaitFor(() => skipped.State == DownloaderState.Ended);
				DownloadManager.Instance.Add(ResourceLocation.FromURL(server.Url + "setup.exe"), LocalFile("setup.exe"), true);
				WaitFor(() => File.Exists(marker));
				Thread.Sleep(200);
				Assert.Equal("--scan " + LocalFile("setup.exe"), File.ReadAllLines(marker).Distinct().Single());
			}
			finally
			{
				settings.AVFileName = "";
			}
		}
}
}
