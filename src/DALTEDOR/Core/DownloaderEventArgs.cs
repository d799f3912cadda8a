using System;
using System.Runtime.CompilerServices;

namespace DALTEDOR.Core
{
	/// <summary>
	/// Used for Downloader events.
	/// </summary>
	public class DownloaderEventArgs : EventArgs
	{
		private Downloader download;
		private bool willStart;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DownloaderEventArgs(Downloader download)
		{
			this.download = download;
		}

		/// <summary>
		/// willStart stays false when the one-argument constructor is used, because only this
		/// overload sets it after chaining.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DownloaderEventArgs(Downloader download, bool willStart) : this(download)
		{
			this.willStart = willStart;
		}

		public Downloader Downloader
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return download;
			}
		}

		public bool WillStart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return willStart;
			}
		}
	}
}
