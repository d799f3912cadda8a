using System.Runtime.CompilerServices;

namespace Profiles
{
	internal class ProfileData
	{
		/// <summary>
		/// Only label starts as an empty string. Every other string field stays null until its
		/// setter runs, so those getters can return null.
		/// </summary>
		private string label = "";

		/// <summary>
		/// NoInlining keeps every accessor here a real call that the JIT never inlines.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLabel()
		{
			return label;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLabel(string value)
		{
			label = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetLevel()
		{
			return level;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLevel(int value)
		{
			// The int is cut to 16 bits with no range check, so in an unchecked context values
			// outside -32768..32767 wrap. For example, 40000 is stored as -25536, and GetLevel
			// then returns -25536.
			level = (short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetWidth()
		{
			return width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetWidth(int value)
		{
			// Same 16-bit narrowing as SetLevel, so a width over 32767 comes back negative.
			width = (short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetHeight()
		{
			return height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetHeight(int value)
		{
			// Same 16-bit narrowing as SetLevel, so a height over 32767 comes back negative.
			height = (short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetDepth()
		{
			return depth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDepth(int value)
		{
			// Same 16-bit narrowing as SetLevel, so a depth over 32767 comes back negative.
			depth = (short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetTitle()
		{
			return title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTitle(string value)
		{
			title = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSummary()
		{
			return summary;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSummary(string value)
		{
			summary = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetAuthor()
		{
			return author;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAuthor(string value)
		{
			author = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetUrl()
		{
			return url;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUrl(string value)
		{
			url = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetRating()
		{
			return rating;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRating(int value)
		{
			// Rating and version keep the full int range, unlike the short-backed fields.
			rating = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetNotes()
		{
			return notes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNotes(string value)
		{
			notes = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public short GetFlags()
		{
			return flags;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFlags(short value)
		{
			flags = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetCode()
		{
			return code;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCode(string value)
		{
			code = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetVersion()
		{
			return version;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetVersion(int value)
		{
			version = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetComment()
		{
			return comment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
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
