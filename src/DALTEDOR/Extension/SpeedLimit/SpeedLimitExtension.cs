using System;
using System.Threading;
using DALTEDOR.Core;
using DALTEDOR.Core.Extensions;

namespace DALTEDOR.Extension.SpeedLimit
{
	/// <summary>
	/// Keeps the total download rate under MaxRate: every provider is wrapped in a
	/// ProtocolProviderProxy, whose streams wait here before each read.
	/// </summary>
	public class SpeedLimitExtension : IExtension
	{
		private ISpeedLimitParameters parameters;
		private double tempMaxRate = double.NaN;
		private readonly object waitLock = new object();
		private DateTime windowStart;
		private DateTime lastRead;
		private long windowBytes;
		private double windowRate;

		public string Name
		{
			get { return "Speed Limit"; }
		}

		public IUIExtension UIExtension
		{
			get { return new SpeedLimitUIExtension(); }
		}

		public ISpeedLimitParameters Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// The limit in force: a temporary one while set, else the parameters'.
		/// </summary>
		public double CurrentMaxRate
		{
			get { return double.IsNaN(tempMaxRate) ? parameters.MaxRate : tempMaxRate; }
		}

		public SpeedLimitExtension() : this(new DefaultSpeedLimitParameters())
		{
		}

		public SpeedLimitExtension(ISpeedLimitParameters parameters)
		{
			if (parameters == null)
				throw new ArgumentNullException("parameters");

			this.parameters = parameters;
			ProtocolProviderFactory.ResolvingProtocolProvider += delegate(object sender, ResolvingProtocolProviderEventArgs e)
			{
				e.ProtocolProvider = new ProtocolProviderProxy(e.ProtocolProvider, this);
			};
		}

		public void SetMaxRateTemp(double maxRate)
		{
			tempMaxRate = maxRate;
		}

		public void RestoreMaxRateFromParameters()
		{
			tempMaxRate = double.NaN;
		}

		/// <summary>
		/// Waits until the bytes all downloads received since the window began fit under the
		/// limit. A new window begins after a second without reads, when the limit changes and
		/// when a download starts over.
		/// </summary>
		internal void WaitForRateLimit()
		{
			double maxRate = CurrentMaxRate;
			if (maxRate <= 0)
				return;

			lock (waitLock)
			{
				long total = 0;
				foreach (Downloader downloader in DownloadManager.Instance.Downloads)
					total += downloader.Transfered;

				DateTime now = DateTime.UtcNow;
				if ((now - lastRead).TotalSeconds > 1 || maxRate != windowRate || total < windowBytes)
				{
					windowStart = now;
					windowBytes = total;
					windowRate = maxRate;
				}

				double ahead = (total - windowBytes) / maxRate - (now - windowStart).TotalSeconds;
				if (ahead > 0)
					Thread.Sleep(TimeSpan.FromSeconds(ahead));
				lastRead = DateTime.UtcNow;
			}
		}
	}
}
