namespace App.Configuration
{
	/// <summary>
	/// Messages shown when a picked folder holds a character that PathValidator forbids.
	/// </summary>
	internal static class SettingsReader
	{
		public static string GetSetting03()
		{
			return "The download folder may not contain any of these characters: # : ? < * \" or a space.";
		}

		public static string GetSetting06()
		{
			return "The convert folder may not contain any of these characters: # : ? < * \" or a space.";
		}
	}
}
