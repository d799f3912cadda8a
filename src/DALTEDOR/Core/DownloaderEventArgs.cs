/*
 * Carries the Downloader an event concerns and, through the two-argument constructor, a WillStart
 * flag; the one-argument constructor leaves WillStart false.
 */
using System;

namespace DALTEDOR.Core
{
	/// <summary>
	/// Used for Downloader events.
	/// </summary>
	public class DownloaderEventArgs : EventArgs
	{
		private Downloader download;
		private bool willStart;
		public DownloaderEventArgs(Downloader download)
		{
			this.download = download;
		}

		public DownloaderEventArgs(Downloader download, bool willStart) : this(download)
		{
			this.willStart = willStart;
		}

		public Downloader Downloader
		{
			get
			{
				return download;
			}
		}

		public bool WillStart
		{
			get
			{
				return willStart;
			}
		}
	}
}
