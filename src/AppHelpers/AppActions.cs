using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DALTEDOR;

namespace AppHelpers
{
	/// <summary>
	/// Application-wide helpers. Settings live in one INI file in the per-user data folder; the
	/// registration state lives only in memory and is set by LicenseManager or RegesterForm.
	/// </summary>
	public static class AppActions
	{
		private static bool registered;
		private static RegVerType regVerType = RegVerType.None;
		private static string regName;

		public static event EventHandler PlayerStopped;

		#region Paths and files

		public static string GetAppPath()
		{
			return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		}

		public static string GetDataPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VDS") + Path.DirectorySeparatorChar;
		}

		private static string GetSettingsFile()
		{
			return GetDataPath() + "settings.ini";
		}

		public static bool IsFile(string path)
		{
			return File.Exists(path);
		}

		public static bool DirectoryExists(string path)
		{
			return Directory.Exists(path);
		}

		public static void pu(string path)
		{
			Directory.CreateDirectory(path);
		}

		public static void DeleteFile(string path)
		{
			if (File.Exists(path))
				File.Delete(path);
		}

		public static string GetFileTitle(string path)
		{
			return Path.GetFileNameWithoutExtension(path);
		}

		public static string GetFileExtension(string path)
		{
			return Path.GetExtension(path).TrimStart('.').ToLower();
		}

		/// <summary>
		/// A folder is valid when it is a rooted path without characters the file system refuses.
		/// </summary>
		public static bool IsValidDirectory(string path)
		{
			return !string.IsNullOrEmpty(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0 && Path.IsPathRooted(path);
		}

		public static bool CheckPath(string path)
		{
			return !ContainsInvalidFileNameChars(path);
		}

		public static bool ContainsInvalidFileNameChars(string name)
		{
			string badChar;
			return App.PathSafety.PathValidator.HasInvalidChar(App.PathSafety.PathKind.CheckFilderName, name, out badChar);
		}

		public static string RemoveInvalidFileNameChars(string name)
		{
			return App.PathSafety.PathValidator.ReplaceInvalidChars(name);
		}

		/// <summary>
		/// Creates the folder that the given file path lies in.
		/// </summary>
		public static void PreparePath(string path)
		{
			string folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
		}

		/// <summary>
		/// Reads a table from an XML data file; null when the file is missing.
		/// </summary>
		public static DataTable LoadDataTable(string path, string tableName)
		{
			if (!File.Exists(path))
				return null;
			DataSet dataSet = new DataSet();
			dataSet.ReadXml(path);
			return dataSet.Tables[tableName];
		}

		public static string ToText(object value)
		{
			return value == null || value == DBNull.Value ? "" : value.ToString();
		}

		#endregion

		#region Settings

		public static string ReadIniValue(string section, string key, string iniPath)
		{
			string current = null;
			if (File.Exists(iniPath))
			{
				foreach (string line in File.ReadAllLines(iniPath, Encoding.UTF8))
				{
					string text = line.Trim();
					if (text.StartsWith("[") && text.EndsWith("]"))
						current = text.Substring(1, text.Length - 2);
					else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && text.IndexOf('=') > 0
						&& string.Equals(text.Substring(0, text.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
						return text.Substring(text.IndexOf('=') + 1).Trim();
				}
			}
			return "";
		}

		public static string ReadSetting(string section, string key)
		{
			return ReadIniValue(section, key, GetSettingsFile());
		}

		public static void WriteSetting(string section, string key, string value)
		{
			string path = GetSettingsFile();
			List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
			int sectionLine = -1;
			int insertAt = lines.Count;
			for (int i = 0; i < lines.Count; i++)
			{
				string text = lines[i].Trim();
				if (text.StartsWith("[") && text.EndsWith("]"))
				{
					if (sectionLine >= 0)
					{
						insertAt = i;
						break;
					}
					if (string.Equals(text.Substring(1, text.Length - 2), section, StringComparison.OrdinalIgnoreCase))
						sectionLine = i;
				}
				else if (sectionLine >= 0 && text.IndexOf('=') > 0
					&& string.Equals(text.Substring(0, text.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					lines[i] = key + "=" + value;
					insertAt = -1;
					break;
				}
			}
			if (sectionLine < 0)
			{
				lines.Add("[" + section + "]");
				insertAt = lines.Count;
			}
			if (insertAt >= 0)
				lines.Insert(insertAt, key + "=" + value);
			Directory.CreateDirectory(GetDataPath());
			File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
		}

		private static bool ReadFlag(string section, string key, bool defaultValue)
		{
			string value = ReadSetting(section, key);
			return value.Length > 0 ? bool.Parse(value) : defaultValue;
		}

		public static string GetDownloadDir()
		{
			string dir = ReadSetting("DirOption", "DownloadFolder");
			return dir.Length > 0 ? dir : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VDSDownload");
		}

		public static string GetConvertDir()
		{
			string dir = ReadSetting("DirOption", "ConvertFolder");
			return dir.Length > 0 ? dir : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VDSConvert");
		}

		/// <summary>
		/// The download folder of the engine's settings, or else the Options download folder.
		/// </summary>
		public static string GetDefaultSavePath()
		{
			string dir = DALTEDOR.Core.UI.Properties.Settings.Default.DownloadFolder;
			return dir.Length > 0 ? dir : GetDownloadDir();
		}

		public static string GetDefaultVideoFolder()
		{
			string dir = ReadSetting("DirOption", "DefaultFolder");
			return dir.Length > 0 ? dir : GetDownloadDir();
		}

		public static bool GetConfirmRemoveDownload()
		{
			return ReadFlag("Option", "ConfirmRemoveDownload", true);
		}

		public static bool GetConfirmStopDownload()
		{
			return ReadFlag("Option", "ConfirmStopDownload", true);
		}

		public static bool GetConfirmRemoveConvert()
		{
			return ReadFlag("Option", "ConfirmRemoveConvert", true);
		}

		public static bool GetConfirmStopConvert()
		{
			return ReadFlag("Option", "ConfirmStopConvert", true);
		}

		public static bool GetMinSysTray()
		{
			return ReadFlag("Option", "MinSysTray", false);
		}

		public static bool GetConvertAutoPlay()
		{
			return ReadFlag("Option", "ConvertAutoPlay", false);
		}

		public static bool IsPopMenuEnabled()
		{
			return ReadFlag("Option", "PopMenu", true);
		}

		public static bool HasProfileMenu()
		{
			return ReadFlag("Option", "ProfileMenu", true);
		}

		public static void SaveSecurityFlag(bool flag)
		{
			WriteSetting("Option", "SecurityFlag", flag.ToString());
		}

		/// <summary>
		/// Stores the auto-catch tip's "don't remind me again" choice.
		/// </summary>
		public static void SetNewAutoCatchVideo(bool dontRemind)
		{
			WriteSetting("Option", "NoAutoCatchVideoTip", dontRemind.ToString());
		}

		public static bool GetNewAutoCatchVideo()
		{
			return ReadFlag("Option", "NoAutoCatchVideoTip", false);
		}

		#endregion

		#region Application information

		public static string GetLanguageCode()
		{
			return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
		}

		public static string GetModuleName()
		{
			return Path.GetFileName(Assembly.GetEntryAssembly() != null ? Assembly.GetEntryAssembly().Location : Application.ExecutablePath);
		}

		public static string GetAppVer()
		{
			Version version = typeof(AppActions).Assembly.GetName().Version;
			return version.Major + "." + version.Minor;
		}

		public static string GetAppBuild()
		{
			return typeof(AppActions).Assembly.GetName().Version.Build.ToString();
		}

		public static string GetProductCode()
		{
			return GlobalVariable.strAppName;
		}

		public static string GetProductVersion()
		{
			return typeof(AppActions).Assembly.GetName().Version.ToString();
		}

		public static string GetUserAgent()
		{
			return "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)";
		}

		public static void OnPlayerStopped()
		{
			if (PlayerStopped != null)
				PlayerStopped(null, EventArgs.Empty);
		}

		public static void OpenUrl(string url)
		{
			try
			{
				Process.Start(url);
			}
			catch (Exception ex)
			{
				Logging.ErrorLogger.Log("OpenUrl", ex.Message);
			}
		}

		/// <summary>
		/// Opens a page of the product's homepage.
		/// </summary>
		public static void OpenLink(string page)
		{
			OpenUrl(h.Translator.GetLocaleTag() + page);
		}

		public static void OpenFileLocation(string path)
		{
			OpenUrl(Path.GetDirectoryName(path));
		}

		#endregion

		#region Registration

		public static string CfdgxoPsLF()
		{
			try
			{
				return DriveSerial.DriveIdentifier.GetSerialNumber(0);
			}
			catch (NotSupportedException)
			{
				return "";
			}
		}

		public static bool IsRegistered()
		{
			return registered;
		}

		public static void SetRegistered(bool value)
		{
			registered = value;
		}

		public static RegVerType GetRegVerType()
		{
			return regVerType;
		}

		public static void SetRegVerType(RegVerType value)
		{
			regVerType = value;
		}

		public static string GetRegName()
		{
			return regName;
		}

		public static void SetRegName(string name)
		{
			regName = name;
		}

		/// <summary>
		/// The registered name, or null while the product is unregistered.
		/// </summary>
		public static string GetRegCode()
		{
			return registered ? regName : null;
		}

		/// <summary>
		/// A name may not hold the characters that separate the fields of a licence.
		/// </summary>
		public static bool IsValidRegName(string name)
		{
			return name.Trim().Length > 0 && name.IndexOfAny(new char[] { ';', ':', '@', '!' }) < 0;
		}

		public static void CancelRegistration()
		{
			SetRegVerType(RegVerType.Free);
			SetRegistered(false);
		}

		#endregion
	}
}
