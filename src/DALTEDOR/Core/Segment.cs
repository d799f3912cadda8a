namespace DALTEDOR.Core
{
	/// <summary>
	/// One byte range of a download, fetched by its own connection.
	/// </summary>
	public class Segment
	{
		public int Index { get; set; }

		public long InitialStartPosition { get; set; }

		/// <summary>
		/// The next byte to fetch; it moves on as data arrives.
		/// </summary>
		public long StartPosition { get; set; }

		/// <summary>
		/// The first byte after the range, or 0 or less when the size is unknown.
		/// </summary>
		public long EndPosition { get; set; }

		public long Transfered
		{
			get { return StartPosition - InitialStartPosition; }
		}
	}
}
