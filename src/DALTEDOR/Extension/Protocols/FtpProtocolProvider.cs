/*
 * Downloads files over FTP: GetFileInfo reads the size and the modification time through two
 * separate requests, and CreateStream opens a download that begins at a given byte offset. All
 * requests get their credentials from the same helper.
 */
using System;
using System.IO;
using System.Net;


using DALTEDOR.Core;

namespace DALTEDOR.Extension.Protocols
{
	/// <summary>
	/// Summary description for FtpProtocolProvider.
	/// </summary>
	public class FtpProtocolProvider : BaseProtocolProvider, IProtocolProvider
	{

		#region IProtocolProvider Members
		private void SetAuthCredentials(FtpWebRequest request, ResourceLocation location)
		{
			if(location.Authenticate)
			{
				string user = location.Login; 
				string domain = String.Empty;
				int separatorIndex = user.IndexOf('\\');
				if(separatorIndex >= 0)
				{
					domain = user.Substring(0, separatorIndex);
					user = user.Substring(separatorIndex + 1);
				}
				NetworkCredential credential = new NetworkCredential(user, location.Password);
				credential.Domain = domain;
				request.Credentials = credential;
			}
		}

		public void Initialize(Downloader downloader)
		{
			// do nothing
		}


		public Stream CreateStream(ResourceLocation rl, long initialPosition, long endPosition)
		{
			FtpWebRequest request = (FtpWebRequest)GetRequest( rl );
			SetAuthCredentials(request, rl);

			request.Method = WebRequestMethods.Ftp.DownloadFile;

			// The server starts sending at this byte, so a download can resume partway through the
			// file.
			request.ContentOffset = initialPosition;
			request.Headers.Set("Cookie", rl.Cookie);

			return request.GetResponse().GetResponseStream();
		}


		public RemoteFileInfo GetFileInfo( ResourceLocation rl, out Stream stream, string useragent )
		{
			RemoteFileInfo rfi= new RemoteFileInfo(); 
			rfi.AcceptRanges = true;
			stream = null;
 
			FtpWebRequest request = (FtpWebRequest)GetRequest(rl);
			request.Method = WebRequestMethods.Ftp.GetFileSize;
			SetAuthCredentials(request, rl);
			
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				rfi.FileSize = response.ContentLength;
			}

			//Create the request
			request = (FtpWebRequest)GetRequest(rl);
			// A fresh request is needed here because each FtpWebRequest carries a single method.
			request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
			SetAuthCredentials(request, rl);

			//Get the result
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				rfi.LastModified = response.LastModified;
			}
			
			return rfi;
		}

		#endregion
	}
}
