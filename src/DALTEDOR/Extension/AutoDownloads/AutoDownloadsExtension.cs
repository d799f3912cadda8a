/*
 * Starts queued downloads according to a day-and-hour schedule taken from the parameters. Update
 * runs on a one-minute timer and on download manager events. It does nothing while inactive or
 * during a batch add. Otherwise it applies a temporary speed limit in limited hours and restores
 * it in other hours, then starts idle downloads until MaxJobs are working. The modifiedSpeedLimit
 * flag links Update and ReturnToNormal, so a rate is restored only after this class changed it.
 */
namespace DALTEDOR.Extension.AutoDownloads
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Threading;
	using DALTEDOR.Core;
	using DALTEDOR.Core.Extensions;
	using DALTEDOR.Core.UI;

	public class AutoDownloadsExtension : IExtension, IDisposable
	{
		private DayHourMatrix matrix;
		private bool active;
		/// <summary>
		/// Set only when Update applied the temporary rate, which makes ReturnToNormal a no-op
		/// otherwise.
		/// </summary>
		private bool modifiedSpeedLimit;
		private Timer updateTimer;
		private IAutoDownloadsParameters autoDownloadsParameters;

		public string Name { get { return "Auto Downloads"; } }
		public IUIExtension UIExtension { get { return new AutoDownloadsUIExtension(); } }

		public bool Active
		{
			get { return active; }
			set
			{
				active = value;
				// Turning on acts at once instead of waiting for the next timer tick or download
				// event.
				if (active)
					Update();
				else
					ReturnToNormal();
			}
		}

		public void Dispose()
		{
			ReturnToNormal();
			if (updateTimer != null)
			{
				updateTimer.Dispose();
				updateTimer = null;
			}
		}

		private void TimerCallBack(object state)
		{
			Update();
		}

		private void UpdateMatrix()
		{
			this.matrix = new DayHourMatrix(autoDownloadsParameters.TimesToWork);
		}

		private void Parameters_ParameterChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the schedule is cached; the other parameters are read again on every Update.
			if (e.PropertyName == "TimesToWork")
				UpdateMatrix();
		}

		private void DownloadEnded(object sender, DownloaderEventArgs e)
		{
			Update();
		}

		private void Application_DownloadAdded(object sender, DownloaderEventArgs e)
		{
			Update();
		}

		private void AddBatchDownload_End(object sender, EventArgs e)
		{
			Update();
		}

		private void DownloaderAdded(object sender, DownloaderEventArgs e)
		{
			// Downloads that will start on their own neither trigger Update nor get the reconnect
			// handler.
			if (e.WillStart)
				return;

			Update();
			e.Downloader.StateChanged += Downloader_Changed;
		}

		private int GetActiveDownloadCount()
		{
			int activeCount = 0;

			for (int i = 0; i < DownloadManager.Instance.Downloads.Count; i++)
			{
				// A download waiting to reconnect does not take a slot, and Downloader_Changed
				// reruns Update when one enters that state.
				if (DownloadManager.Instance.Downloads[i].IsWorking()
					 && DownloadManager.Instance.Downloads[i].State != DownloaderState.WaitingForReconnect)
					activeCount++;
			}

			return activeCount;
		}

		private void Update()
		{
			// Skipped while a batch add is in progress; AddBatchDownload_End reruns it once the
			// batch ends.
			if (!Active || DownloadManager.Instance.AddBatchCount > 0)
			{
				Debug.WriteLine("AutoDownloadsExtension: no Update");
				return;
			}

			DateTime now = DateTime.Now;

			EnableMode enableMode = matrix[now.DayOfWeek, now.Hour];

			// A disabled hour blocks starting only when WorkOnlyOnSpecifiedTimes is set; otherwise
			// downloads still start, at normal speed.
			if (autoDownloadsParameters.WorkOnlyOnSpecifiedTimes && enableMode == EnableMode.Disabled)
			{
				ReturnToNormal();
				return;
			}

			if (enableMode == EnableMode.ActiveWithLimit)
			{
				var speedLimit = (SpeedLimit.SpeedLimitExtension)AppManager.Instance.Application.GetExtensionByType(typeof(SpeedLimit.SpeedLimitExtension));
				if (speedLimit.Parameters.MaxRate != autoDownloadsParameters.MaxRateOnTime)
				{
					speedLimit.SetMaxRateTemp(autoDownloadsParameters.MaxRateOnTime);
					modifiedSpeedLimit = true;
				}
			}
			else
				ReturnToNormal();

			int maxWork = autoDownloadsParameters.MaxJobs;

			using (DownloadManager.Instance.LockDownloadList(false))
			{

				int activeCount = GetActiveDownloadCount();

				if (activeCount < maxWork)
				{
					// Starts idle, not-ended downloads in list order until MaxJobs are working.
					// For example, with MaxJobs 3 and 1 active, the first two such downloads
					// start.
					for (int i = 0; activeCount < maxWork && i < DownloadManager.Instance.Downloads.Count; i++)
					{
						var download = DownloadManager.Instance.Downloads[i];
						if (download.State != DownloaderState.Ended && !download.IsWorking())
						{
							DownloadManager.Instance.Downloads[i].Start();
							activeCount++;
						}
					}
				}
			}
		}

		private void ReturnToNormal()
		{
			if (modifiedSpeedLimit)
			{
				var speedLimit = (SpeedLimit.SpeedLimitExtension)AppManager.Instance.Application.GetExtensionByType(typeof(SpeedLimit.SpeedLimitExtension));
				speedLimit.RestoreMaxRateFromParameters();
				modifiedSpeedLimit = false;
			}
		}
		public AutoDownloadsExtension()
			: this(new ParameterDefaults.DefaultAutoDownloadsParameters())
		{
		}
		public AutoDownloadsExtension(IAutoDownloadsParameters parameters)
		{
			if (parameters == null)
				throw new ArgumentNullException("parameters");

			this.autoDownloadsParameters = parameters;
			parameters.ParameterChanged += Parameters_ParameterChanged;

			DownloadManager.Instance.EndAddBatchDownloads += AddBatchDownload_End;
			DownloadManager.Instance.DownloadAdded += DownloaderAdded;
			DownloadManager.Instance.DownloadEnded += DownloadEnded;

			// The matrix must exist before Active is set below, since Update reads it.
			UpdateMatrix();

			// The one-minute period reruns Update so that hour changes in the schedule take effect
			// without other events.
			this.updateTimer = new Timer(TimerCallBack, null, new TimeSpan(-1), TimeSpan.FromMinutes(1));

			if (parameters.AutoStart)
				Active = true;
		}

		private void Downloader_Changed(object sender, EventArgs e)
		{
			var down = (Downloader)sender;
			if (down.State == DownloaderState.WaitingForReconnect)
				Update();
		}
	}
}
