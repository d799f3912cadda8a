using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

namespace DALTEDOR.Core
{
	/// <summary>
	/// The program's list of downloads.
	/// </summary>
	public class DownloadManager
	{
		private static DownloadManager instance = new DownloadManager();

		private List<Downloader> downloads = new List<Downloader>();
		private ReaderWriterLockSlim listLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		/// <summary>
		/// Raised after a download joins the list; WillStart tells whether it was started at once.
		/// </summary>
		public event EventHandler<DownloaderEventArgs> DownloadAdded;

		/// <summary>
		/// Raised on the download's thread when it reaches Ended or EndedWithError.
		/// </summary>
		public event EventHandler<DownloaderEventArgs> DownloadEnded;

		/// <summary>
		/// Raised when a batch of additions ends; nothing in the program adds in batches, so
		/// AddBatchCount stays 0.
		/// </summary>
		public event EventHandler EndAddBatchDownloads;

		public static DownloadManager Instance
		{
			get { return instance; }
		}

		public ReadOnlyCollection<Downloader> Downloads
		{
			get
			{
				using (LockDownloadList(false))
				{
					return new ReadOnlyCollection<Downloader>(downloads.ToArray());
				}
			}
		}

		public int AddBatchCount
		{
			get { return 0; }
		}

		/// <summary>
		/// Holds the list lock until the result is disposed; a read lock may be taken again by
		/// the same thread.
		/// </summary>
		public IDisposable LockDownloadList(bool lockForWrite)
		{
			return new ListLock(listLock, lockForWrite);
		}

		public Downloader Add(ResourceLocation rl, string localFile, bool startNow)
		{
			Downloader downloader = new Downloader(rl, localFile);
			downloader.StateChanged += Downloader_StateChanged;
			using (LockDownloadList(true))
			{
				downloads.Add(downloader);
			}

			if (DownloadAdded != null)
				DownloadAdded(this, new DownloaderEventArgs(downloader, startNow));
			if (startNow)
				downloader.Start();
			return downloader;
		}

		private void Downloader_StateChanged(object sender, EventArgs e)
		{
			Downloader downloader = (Downloader)sender;
			if ((downloader.State == DownloaderState.Ended || downloader.State == DownloaderState.EndedWithError)
				&& DownloadEnded != null)
				DownloadEnded(this, new DownloaderEventArgs(downloader));
		}

		private class ListLock : IDisposable
		{
			private ReaderWriterLockSlim rwLock;
			private bool write;

			public ListLock(ReaderWriterLockSlim rwLock, bool write)
			{
				this.rwLock = rwLock;
				this.write = write;
				if (write)
					rwLock.EnterWriteLock();
				else
					rwLock.EnterReadLock();
			}

			public void Dispose()
			{
				if (write)
					rwLock.ExitWriteLock();
				else
					rwLock.ExitReadLock();
			}
		}
	}
}
