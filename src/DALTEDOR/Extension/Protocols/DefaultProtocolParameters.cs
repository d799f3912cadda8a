namespace DALTEDOR.Extension.Protocols
{
	/// <summary>
	/// The proxy parameters as saved by the Proxy settings view; read on every request.
	/// </summary>
	public class DefaultProtocolParameters : IHttpFtpProtocolParameters
	{
		public bool UseProxy
		{
			get { return Settings.Default.UseProxy; }
		}

		public string ProxyAddress
		{
			get { return Settings.Default.ProxyAddress; }
		}

		public int ProxyPort
		{
			get { return Settings.Default.ProxyPort; }
		}

		public bool ProxyByPassOnLocal
		{
			get { return Settings.Default.ProxyByPassOnLocal; }
		}

		public string ProxyUserName
		{
			get { return Settings.Default.ProxyUserName; }
		}

		public string ProxyPassword
		{
			get { return Settings.Default.ProxyPassword; }
		}

		public string ProxyDomain
		{
			get { return Settings.Default.ProxyDomain; }
		}
	}
}
