using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DALTEDOR.Core.UI.Properties;

namespace DALTEDOR.Core
{
	/// <summary>
	/// Fetches one resource into a local file through the provider registered for its scheme:
	/// in up to MaxSegments ranged segments of at least MinSegmentSize when the server accepts
	/// ranges, waiting RetryDelay seconds and retrying up to MaxRetries times on a failure.
	/// </summary>
	public class Downloader
	{
		private const int BufferSize = 8192;

		private readonly object stateLock = new object();
		private DownloaderState state;
		private Segment[] segments = new Segment[0];
		private FileStream file;
		private int maxRetries;
		private int retryDelay;

		/// <summary>
		/// Raised on the download's worker threads.
		/// </summary>
		public event EventHandler StateChanged;

		public Downloader(ResourceLocation rl, string localFile)
		{
			ResourceLocation = rl;
			LocalFile = localFile;
			FileSize = -1;
		}

		public ResourceLocation ResourceLocation { get; private set; }

		public string LocalFile { get; private set; }

		/// <summary>
		/// The size in bytes, or a negative number while it is unknown.
		/// </summary>
		public long FileSize { get; private set; }

		public RemoteFileInfo RemoteFileInfo { get; private set; }

		public Exception LastError { get; private set; }

		public DownloaderState State
		{
			get { return state; }
		}

		public IList<Segment> Segments
		{
			get { return segments; }
		}

		public long Transfered
		{
			get
			{
				long total = 0;
				foreach (Segment segment in segments)
					total += segment.Transfered;
				return total;
			}
		}

		/// <summary>
		/// Percent done; 0 while the size is unknown, until the download ends.
		/// </summary>
		public double Progress
		{
			get
			{
				if (state == DownloaderState.Ended)
					return 100;
				return FileSize > 0 ? Transfered * 100.0 / FileSize : 0;
			}
		}

		public bool IsWorking()
		{
			DownloaderState s = state;
			return s == DownloaderState.Preparing || s == DownloaderState.WaitingForReconnect || s == DownloaderState.Working;
		}

		/// <summary>
		/// Starts the download on a background thread; does nothing while it is working.
		/// </summary>
		public void Start()
		{
			lock (stateLock)
			{
				if (IsWorking())
					return;
				state = DownloaderState.Preparing;
			}
			OnStateChanged();

			Thread thread = new Thread(Run);
			thread.IsBackground = true;
			thread.Start();
		}

		private void SetState(DownloaderState value)
		{
			lock (stateLock)
			{
				state = value;
			}
			OnStateChanged();
		}

		private void OnStateChanged()
		{
			if (StateChanged != null)
				StateChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Counts a failure; while tries remain it waits RetryDelay in WaitingForReconnect and
		/// returns true.
		/// </summary>
		private bool WaitToRetry(ref int tries, Exception error, DownloaderState resumeState)
		{
			LastError = error;
			if (++tries > maxRetries)
				return false;

			SetState(DownloaderState.WaitingForReconnect);
			Thread.Sleep(TimeSpan.FromSeconds(retryDelay));
			SetState(resumeState);
			return true;
		}

		private void Run()
		{
			maxRetries = Settings.Default.MaxRetries;
			retryDelay = Settings.Default.RetryDelay;
			LastError = null;

			IProtocolProvider provider = null;
			Stream input = null;
			int tries = 0;
			while (true)
			{
				try
				{
					provider = ProtocolProviderFactory.CreateProvider(ResourceLocation.URL, this);
					RemoteFileInfo = provider.GetFileInfo(ResourceLocation, out input, AppHelpers.AppActions.GetUserAgent());
					break;
				}
				catch (Exception ex)
				{
					if (!WaitToRetry(ref tries, ex, DownloaderState.Preparing))
					{
						SetState(DownloaderState.EndedWithError);
						return;
					}
				}
			}

			FileSize = RemoteFileInfo.FileSize;
			segments = MakeSegments(RemoteFileInfo);
			// A ranged download opens its own stream per segment.
			if (segments.Length > 1 && input != null)
			{
				input.Close();
				input = null;
			}

			bool[] done = new bool[segments.Length];
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(LocalFile)));
				file = new FileStream(LocalFile, FileMode.Create, FileAccess.Write, FileShare.Read);
				if (FileSize > 0)
					file.SetLength(FileSize);

				SetState(DownloaderState.Working);
				Thread[] threads = new Thread[segments.Length];
				for (int i = 0; i < segments.Length; i++)
				{
					int index = i;
					Stream first = i == 0 ? input : null;
					threads[i] = new Thread(delegate() { done[index] = RunSegment(provider, segments[index], first); });
					threads[i].IsBackground = true;
					threads[i].Start();
				}
				foreach (Thread thread in threads)
					thread.Join();
			}
			catch (Exception ex)
			{
				LastError = ex;
			}
			finally
			{
				if (file != null)
					file.Close();
			}

			SetState(Array.IndexOf(done, false) < 0 ? DownloaderState.Ended : DownloaderState.EndedWithError);
		}

		private Segment[] MakeSegments(RemoteFileInfo info)
		{
			int count = 1;
			if (info.AcceptRanges && info.FileSize > 0)
				count = (int)Math.Max(1, Math.Min(Settings.Default.MaxSegments, info.FileSize / Math.Max(1, Settings.Default.MinSegmentSize)));

			long size = info.FileSize / count;
			Segment[] result = new Segment[count];
			for (int i = 0; i < count; i++)
			{
				result[i] = new Segment();
				result[i].Index = i;
				result[i].InitialStartPosition = result[i].StartPosition = i * size;
				result[i].EndPosition = i == count - 1 ? info.FileSize : (i + 1) * size;
			}
			return result;
		}

		private bool RunSegment(IProtocolProvider provider, Segment segment, Stream input)
		{
			int tries = 0;
			while (true)
			{
				try
				{
					if (input == null)
						input = provider.CreateStream(ResourceLocation, segment.StartPosition, segment.EndPosition);
					Fetch(segment, input);
					return true;
				}
				catch (Exception ex)
				{
					input = null;
					if (!WaitToRetry(ref tries, ex, DownloaderState.Working))
						return false;
					// Without ranges the server can only send the whole file again.
					if (!RemoteFileInfo.AcceptRanges)
						segment.StartPosition = segment.InitialStartPosition;
				}
			}
		}

		private void Fetch(Segment segment, Stream input)
		{
			byte[] buffer = new byte[BufferSize];
			using (input)
			{
				while (segment.EndPosition <= 0 || segment.StartPosition < segment.EndPosition)
				{
					int count = BufferSize;
					if (segment.EndPosition > 0)
						count = (int)Math.Min(BufferSize, segment.EndPosition - segment.StartPosition);

					int read = input.Read(buffer, 0, count);
					if (read <= 0)
						break;

					lock (file)
					{
						file.Position = segment.StartPosition;
						file.Write(buffer, 0, read);
					}
					segment.StartPosition += read;
				}
			}

			if (segment.EndPosition > 0 && segment.StartPosition < segment.EndPosition)
				throw new IOException("The connection closed before the end of segment " + segment.Index + ".");
		}
	}
}
