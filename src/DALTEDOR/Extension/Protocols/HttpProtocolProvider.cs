using System;
using System.IO;
using System.Net;
using DALTEDOR.Core;

namespace DALTEDOR.Extension.Protocols
{
	/// <summary>
	/// Fetches http:// and https:// resources, through the proxy BaseProtocolProvider sets.
	/// </summary>
	public class HttpProtocolProvider : BaseProtocolProvider, IProtocolProvider
	{
		private string userAgent;

		public void Initialize(Downloader downloader)
		{
		}

		private HttpWebRequest CreateRequest(ResourceLocation rl)
		{
			HttpWebRequest request = (HttpWebRequest)GetRequest(rl);
			request.UserAgent = userAgent;
			if (rl.Authenticate)
				request.Credentials = new NetworkCredential(rl.Login, rl.Password);
			if (!String.IsNullOrEmpty(rl.Cookie))
				request.Headers.Set("Cookie", rl.Cookie);
			return request;
		}

		public Stream CreateStream(ResourceLocation rl, long initialPosition, long endPosition)
		{
			HttpWebRequest request = CreateRequest(rl);
			if (endPosition > 0)
				request.AddRange(initialPosition, endPosition - 1);
			else if (initialPosition > 0)
				request.AddRange(initialPosition);

			// The caller closes the stream, which releases the response.
			return request.GetResponse().GetResponseStream();
		}

		public RemoteFileInfo GetFileInfo(ResourceLocation rl, out Stream stream, string useragent)
		{
			userAgent = useragent;
			HttpWebResponse response = (HttpWebResponse)CreateRequest(rl).GetResponse();

			RemoteFileInfo rfi = new RemoteFileInfo();
			rfi.FileSize = response.ContentLength;
			rfi.AcceptRanges = String.Equals(response.Headers["Accept-Ranges"], "bytes", StringComparison.OrdinalIgnoreCase);
			rfi.LastModified = response.LastModified;

			// The body is already on its way: a download without ranges reads it from here.
			stream = response.GetResponseStream();
			return rfi;
		}
	}
}
