using System;
using System.Text;
using Microsoft.Win32;


namespace SecretCipher
{
	/// <summary>
	/// DES 字符串加密解密
	/// </summary>
	internal class DesStringCipher
	{
		private byte[] keyIV = {0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08};

		/// <summary>
		/// 加密
		/// </summary>
		/// <param name="a_strString">要加密的字符串</param>
		/// <param name="a_strKey">密钥</param>
		/// <returns></returns>
		public string Encrypt(string a_strString,string a_strKey)
		{
            try
            {
                byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(a_strKey.Substring(0, 8));
                byte[] rgbIV = keyIV;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(a_strString);
                System.Security.Cryptography.DESCryptoServiceProvider dCSP = new System.Security.Cryptography.DESCryptoServiceProvider();
                System.IO.MemoryStream mStream = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream cStream = new System.Security.Cryptography.CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), System.Security.Cryptography.CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                return a_strString;
            }
		}

		/// <summary>
		/// 解密
		/// </summary>
		/// <param name="encryptString">要解密的字符串</param>
		/// <param name="decryptKey">密钥</param>
		/// <returns></returns>
		public string Decrypt(string encryptString,string decryptKey)
		{
            try
            {
                byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
                byte[] rgbIV = keyIV;
                byte[] inputByteArray = Convert.FromBase64String(encryptString);
                System.Security.Cryptography.DESCryptoServiceProvider dCSP = new System.Security.Cryptography.DESCryptoServiceProvider();
                System.IO.MemoryStream mStream = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream cStream = new System.Security.Cryptography.CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, rgbIV), System.Security.Cryptography.CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                return encryptString;
            }
		}
	}
}
