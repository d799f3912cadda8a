using System;

// The page-reading namespace the player imports; none of its types is used by the program's files.
namespace RegHtml
{
}

namespace RegHtmlFlv
{
	/// <summary>
	/// Checks a page address before the FLV search takes it.
	/// </summary>
	public static class GetFlv
	{
		/// <summary>
		/// True for an absolute http or https address with a host.
		/// </summary>
		public static bool ValidateUrl(string url)
		{
			Uri uri;
			return Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
				&& uri.Host.Length > 0;
		}
	}
}
