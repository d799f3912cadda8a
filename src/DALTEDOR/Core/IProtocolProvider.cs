using System.IO;

namespace DALTEDOR.Core
{
	/// <summary>
	/// Fetches one URL scheme for a <see cref="Downloader"/>.
	/// </summary>
	public interface IProtocolProvider
	{
		void Initialize(Downloader downloader);

		/// <summary>
		/// A stream of the resource from initialPosition up to endPosition (exclusive; 0 or less
		/// for the end of the resource).
		/// </summary>
		Stream CreateStream(ResourceLocation rl, long initialPosition, long endPosition);

		/// <summary>
		/// The remote file's size, range support and date; stream is the already open body when
		/// the provider has one, else null.
		/// </summary>
		RemoteFileInfo GetFileInfo(ResourceLocation rl, out Stream stream, string useragent);
	}
}
