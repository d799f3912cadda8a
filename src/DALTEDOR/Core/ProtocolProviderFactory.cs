using System;
using System.Collections.Generic;

namespace DALTEDOR.Core
{
	/// <summary>
	/// Raised when a provider is made for a download, so an extension can replace it (for
	/// example with a wrapper).
	/// </summary>
	public class ResolvingProtocolProviderEventArgs : EventArgs
	{
		public IProtocolProvider ProtocolProvider { get; set; }
	}

	/// <summary>
	/// Maps URL prefixes ("http://") to the provider types that fetch them.
	/// </summary>
	public static class ProtocolProviderFactory
	{
		private static Dictionary<string, Type> handlers = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

		public static event EventHandler<ResolvingProtocolProviderEventArgs> ResolvingProtocolProvider;

		public static void RegisterProtocolHandler(string prefix, Type protocolProvider)
		{
			lock (handlers)
			{
				handlers[prefix] = protocolProvider;
			}
		}

		/// <summary>
		/// The provider type registered for the URL's prefix, or null.
		/// </summary>
		public static Type GetProtocolHandlerType(string url)
		{
			lock (handlers)
			{
				foreach (KeyValuePair<string, Type> handler in handlers)
				{
					if (url.StartsWith(handler.Key, StringComparison.OrdinalIgnoreCase))
						return handler.Value;
				}
			}
			return null;
		}

		public static IProtocolProvider CreateProvider(string url, Downloader downloader)
		{
			Type type = GetProtocolHandlerType(url);
			if (type == null)
				throw new NotSupportedException("No protocol provider is registered for " + url);

			ResolvingProtocolProviderEventArgs e = new ResolvingProtocolProviderEventArgs();
			e.ProtocolProvider = (IProtocolProvider)Activator.CreateInstance(type);
			if (ResolvingProtocolProvider != null)
				ResolvingProtocolProvider(null, e);

			e.ProtocolProvider.Initialize(downloader);
			return e.ProtocolProvider;
		}
	}
}
