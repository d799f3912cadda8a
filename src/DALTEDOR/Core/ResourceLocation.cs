using System;

namespace DALTEDOR.Core
{
	/// <summary>
	/// Where a download comes from, with the credentials and cookie the providers send.
	/// </summary>
	public class ResourceLocation
	{
		public string URL { get; set; }

		public bool Authenticate { get; set; }

		public string Login { get; set; }

		public string Password { get; set; }

		public string Cookie { get; set; }

		public static ResourceLocation FromURL(string url)
		{
			ResourceLocation rl = new ResourceLocation();
			rl.URL = url;
			return rl;
		}

		/// <summary>
		/// True for an absolute address whose scheme has a registered protocol provider.
		/// </summary>
		public static bool IsURL(string url)
		{
			Uri uri;
			return Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Host.Length > 0
				&& ProtocolProviderFactory.GetProtocolHandlerType(url) != null;
		}
	}
}
