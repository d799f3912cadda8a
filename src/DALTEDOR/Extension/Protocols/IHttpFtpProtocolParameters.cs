namespace DALTEDOR.Extension.Protocols
{
	/// <summary>
	/// The proxy that BaseProtocolProvider.SetProxy puts on every HTTP and FTP request.
	/// </summary>
	public interface IHttpFtpProtocolParameters
	{
		bool UseProxy { get; }

		string ProxyAddress { get; }

		int ProxyPort { get; }

		bool ProxyByPassOnLocal { get; }

		string ProxyUserName { get; }

		string ProxyPassword { get; }

		string ProxyDomain { get; }
	}
}
