using System;
using System.IO;
using System.Text;
using AppHelpers;
using DALTEDOR;
using SecretCipher;
using t;
using Logging;

namespace Registration
{
	internal sealed class LicenseManager
	{
		private string[] moduleNames;

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool TryActivate ()
		{
			bool flag = false;
			string[] array = this.ReadLicenseFields ();
			bool result;
			if (array == null) {
				result = flag;
			} else if (array.Length != 6) {
				result = flag;
			} else {
				string text = array [0];
				string text3 = array [2];
				string text4 = array [3];
				string target = array [4];
				this.moduleNames = new string[] {
					"dvdsc.dll",
					"dvdsc_sx.dll",
					"scc.dll"
				};
				string text5 = null;
				string[] array2 = this.moduleNames;
				for (int i = 0; i < array2.Length; i++) {
					string text6 = array2 [i];
					if (text6.Contains (text3.ToLower())) {
						text5 = text4 + text6;
						break;
					}
				}
				string localKey = AppActions.CfdgxoPsLF ();
				if (this.EqualsIgnoreCase (localKey, text) && this.VerifyModuleHash (text5, target)) {
					AppActions.SetRegName (text4);
					AppActions.SetRegistered (true);
					if (this.EqualsIgnoreCase (text3, "lite")) {
						AppActions.SetRegVerType (RegVerType.Lite);
					} else if (this.EqualsIgnoreCase (text3, "pro")) {
						AppActions.SetRegVerType (RegVerType.Pro);
					} else if (this.EqualsIgnoreCase (text3, "std")) {
						AppActions.SetRegVerType (RegVerType.Std);
					}
					flag = true;
				}
				this.moduleNames = null;
				result = flag;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool VerifyModuleHash (string modulePath, string target)
		{
			bool flag = false;
			KeyHasher keyHasher = new KeyHasher ();
			string trez = modulePath;
			bool result;
			if (keyHasher.tf4ScSwng (trez).Trim ().Equals (target.Trim (), StringComparison.OrdinalIgnoreCase)) {
				flag = true;
				result = flag;
			} else {
				result = flag;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool EqualsIgnoreCase (string s1, string s2)
		{
			return s1.ToLower ().Equals (s2.ToLower ());
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ExportLicense (string str)
		{
			bool result = false;
			string s = null;
			DesStringCipher desStringCipher = new DesStringCipher ();
			s = desStringCipher.Encrypt (str, "sun123");
			result = this.WriteLicenseFile (s);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string[] ReadLicenseFields ()
		{
			string path = AppActions.GetDataPath () + "\\reg.txt";
			string[] result;
			if (!File.Exists (path)) {
				AppActions.SetRegistered (false);
				result = null;
			} else {
				string text = null;
				StreamReader streamReader = this.OpenReader (path);
				text = streamReader.ReadLine ();
				streamReader.Close ();
				string text2 = null;
				DesStringCipher desStringCipher = new DesStringCipher ();
				text2 = desStringCipher.Decrypt (text, "sun123");
				if (text2 == null) {
					AppActions.SetRegistered (false);
					result = null;
				} else {
					result = text2.Split (new char[] {
						';'
					});
				}
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool WriteLicenseFile (string str)
		{
			bool result = false;
			FileStream fileStream = null;
			StreamWriter streamWriter = null;
			try {
				string text = AppActions.GetDataPath ();
				if (!AppActions.DirectoryExists (text)) {
					AppActions.pu (text);
				}
				string path = text + "\\reg.txt";
				fileStream = new FileStream (path, FileMode.Create);
				streamWriter = new StreamWriter (fileStream, Encoding.ASCII);
				streamWriter.WriteLine (str);
				result = true;
			} catch (Exception ex) {
				ErrorLogger.Log ("RW Error", ex.Message);
			} finally {
				if (streamWriter != null) {
					streamWriter.Close ();
				}
				if (fileStream != null) {
					fileStream.Close();
				}
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private StreamReader OpenReader (string path)
		{
			FileStream fileStream = new FileStream (path, FileMode.Open, FileAccess.Read);
			StreamReader streamReader = new StreamReader (fileStream, Encoding.ASCII);
			streamReader.BaseStream.Seek (0L, SeekOrigin.Begin);
			return streamReader;
		}
	}
}
