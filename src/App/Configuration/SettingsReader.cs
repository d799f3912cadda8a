namespace App.Configuration
{
	/// <summary>
	/// Messages shown when a picked folder holds a character that PathValidator forbids.
	/// </summary>
	internal static class SettingsReader
	{
		public static string GetDownloadFolderMessage()
		{
			return "The download folder may not contain any of these characters: # : ? < * \" or a space.";
		}

		public static string GetConvertFolderMessage()
		{
			return "The convert folder may not contain any of these characters: # : ? < * \" or a space.";
		}
	}
}
