namespace Profiles
{
	internal class ProfileData
	{
		/// <summary>
		/// Only label starts as an empty string. Every other string field stays null until its
		/// setter runs, so those getters can return null.
		/// </summary>
		private string label = "";

		public string GetLabel()
		{
			return label;
		}

		public void SetLabel(string value)
		{
			label = value;
		}

		public int GetLevel()
		{
			return level;
		}

		public void SetLevel(int value)
		{
			// The int is cut to 16 bits with no range check, so in an unchecked context values
			// outside -32768..32767 wrap. For example, 40000 is stored as -25536, and GetLevel
			// then returns -25536.
			level = (short)value;
		}

		public int GetWidth()
		{
			return width;
		}

		public void SetWidth(int value)
		{
			// Same 16-bit narrowing as SetLevel, so a width over 32767 comes back negative.
			width = (short)value;
		}

		public int GetHeight()
		{
			return height;
		}

		public void SetHeight(int value)
		{
			// Same 16-bit narrowing as SetLevel, so a height over 32767 comes back negative.
			height = (short)value;
		}

		public int GetDepth()
		{
			return depth;
		}

		public void SetDepth(int value)
		{
			// Same 16-bit narrowing as SetLevel, so a depth over 32767 comes back negative.
			depth = (short)value;
		}

		public string GetTitle()
		{
			return title;
		}

		public void SetTitle(string value)
		{
			title = value;
		}

		public string GetSummary()
		{
			return summary;
		}

		public void SetSummary(string value)
		{
			summary = value;
		}

		public string GetAuthor()
		{
			return author;
		}

		public void SetAuthor(string value)
		{
			author = value;
		}

		public string GetUrl()
		{
			return url;
		}

		public void SetUrl(string value)
		{
			url = value;
		}

		public int GetRating()
		{
			return rating;
		}

		public void SetRating(int value)
		{
			// Rating and version keep the full int range, unlike the short-backed fields.
			rating = value;
		}

		public string GetNotes()
		{
			return notes;
		}

		public void SetNotes(string value)
		{
			notes = value;
		}

		public short GetFlags()
		{
			return flags;
		}

		public void SetFlags(short value)
		{
			flags = value;
		}

		public string GetCode()
		{
			return code;
		}

		public void SetCode(string value)
		{
			code = value;
		}

		public int GetVersion()
		{
			return version;
		}

		public void SetVersion(int value)
		{
			version = value;
		}

		public string GetComment()
		{
			return comment;
		}

		public void SetComment(string value)
		{
			comment = value;
		}

		private short level;

		private short width;

		private short height;

		private short depth;

		private string code;

		private string title;

		private string summary;

		private short flags;

		private string author;

		private string url;

		private int rating;

		private string notes;

		private string comment;

		private int version;
	}
}
