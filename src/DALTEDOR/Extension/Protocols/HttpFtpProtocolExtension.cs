using System;
using DALTEDOR.Core.Extensions;



/// <summary>
/// DALTEDOR.Extension.Protocols namespaces contains classes that implement Http\Ftp protocols of file load.
/// </summary>
namespace DALTEDOR.Extension.Protocols
{
	/// <summary>
	/// Http FTp protocols provider extension class
	/// </summary>
	public class HttpFtpProtocolExtension : IExtension
	{
		
		/// <summary>
		/// Static, so every new instance replaces the parameters for the whole process. The null
		/// check below keeps a constructor from ever storing null here.
		/// </summary>
		internal static IHttpFtpProtocolParameters ProtocolParameters;
		/// <summary>
		/// Extension name
		/// </summary>
		public string Name
		{
			get
			{
				return "Http\\Ftp Protocol Extension";
			}
		}

        public IUIExtension UIExtension
		{
			get
			{
				return new HttpFtpProtocolUIExtension();
			}
		}


		/// <summary>
	/// HttpFtpProtocolExtension class ctor
	/// </summary>
		public HttpFtpProtocolExtension() : this(new DefaultProtocolParameters())
		{
		}
		 
		/// <summary>
		/// HttpFtpProtocolExtension class ctor
		/// </summary>
		/// <param name="parameters"></param>
		public HttpFtpProtocolExtension( IHttpFtpProtocolParameters parameters )
		{
			if(parameters == null)
			{
				throw new ArgumentNullException("parameters");
			}
			
			ProtocolParameters = parameters;
			// Both web schemes map to the same provider. Registration runs on every construction,
			// not once per process.
			DALTEDOR.Core.ProtocolProviderFactory.RegisterProtocolHandler("http://", typeof(HttpProtocolProvider));
			DALTEDOR.Core.ProtocolProviderFactory.RegisterProtocolHandler("https://", typeof(HttpProtocolProvider));
			DALTEDOR.Core.ProtocolProviderFactory.RegisterProtocolHandler("ftp://", typeof(FtpProtocolProvider));

		}

	}
	 
}
