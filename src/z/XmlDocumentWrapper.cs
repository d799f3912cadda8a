using System.Xml;

namespace z
{
	internal class XmlDocumentWrapper
	{
		private readonly XmlDocument document = new XmlDocument();

		public XmlDocumentWrapper(string path)
		{
			document.Load(path);
		}

		public XmlNodeList SelectNodes(string xpath)
		{
			return document.SelectNodes(xpath);
		}
	}
}
