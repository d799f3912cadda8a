using System;

namespace DALTEDOR.Core
{
	/// <summary>
	/// What a protocol provider learned about the remote file before the download.
	/// </summary>
	public class RemoteFileInfo
	{
		/// <summary>
		/// The size in bytes, or a negative number when the server does not tell it.
		/// </summary>
		public long FileSize { get; set; }

		public bool AcceptRanges { get; set; }

		public DateTime LastModified { get; set; }
	}
}
