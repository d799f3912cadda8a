using System;
using System.Collections.Generic;
using DALTEDOR.Core.Extensions;

namespace DALTEDOR.Core
{
	/// <summary>
	/// The extensions the program created at its start.
	/// </summary>
	public class ExtensionHost
	{
		private List<IExtension> extensions = new List<IExtension>();

		public List<IExtension> Extensions
		{
			get { return extensions; }
		}

		/// <summary>
		/// The first registered extension of exactly this type, or null.
		/// </summary>
		public IExtension GetExtensionByType(Type type)
		{
			return extensions.Find(delegate(IExtension extension) { return extension.GetType() == type; });
		}
	}

	public class AppManager
	{
		private static AppManager instance = new AppManager();
		private ExtensionHost application = new ExtensionHost();

		public static AppManager Instance
		{
			get { return instance; }
		}

		public ExtensionHost Application
		{
			get { return application; }
		}
	}
}
