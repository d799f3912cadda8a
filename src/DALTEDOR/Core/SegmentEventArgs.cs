namespace DALTEDOR.Core
{
	/// <summary>
	/// Used for events raised by a <see cref="Segment"/>.
	/// </summary>
	public class SegmentEventArgs : DownloaderEventArgs
	{
		private Segment segment;
		public SegmentEventArgs(Downloader d, Segment segment) : base(d)
		{
			this.segment = segment;
		}

		/// <summary>
		/// Unlike Downloader, this is settable, so a handler can replace the segment carried by
		/// this same instance.
		/// </summary>
		public Segment Segment
		{
			get
			{
				return segment;
			}
			set
			{
				segment = value;
			}
		}
	}
}
