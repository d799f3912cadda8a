using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace t
{
	/// <summary>
	/// Hex MD5 digests of a text or of a file's bytes.
	/// </summary>
	internal class KeyHasher
	{
		public string ComputeHash(string text)
		{
			using (MD5 md5 = MD5.Create())
				return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
		}

		public string tf4ScSwng(string path)
		{
			using (MD5 md5 = MD5.Create())
			using (FileStream stream = File.OpenRead(path))
				return ToHex(md5.ComputeHash(stream));
		}

		private static string ToHex(byte[] hash)
		{
			StringBuilder builder = new StringBuilder();
			foreach (byte b in hash)
				builder.Append(b.ToString("x2"));
			return builder.ToString();
		}
	}
}
