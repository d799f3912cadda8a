// Stand-in for the media-info library wrapper the player reads file facts through. It hands on to
// Debian's libmediainfo (package libmediainfo0v5, libmediainfo.so.0) through its C API.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace MediaInfoLib
{
	public class MediaInfoReader
	{
		public enum InfoKind
		{
			Duration,
			VideoFormat,
			VideoCodec,
			Width,
			Height
		}

		private const string Lib = "libmediainfo.so.0";
		private IntPtr handle = IntPtr.Zero;

		/// <summary>
		/// Opens the file; false when the library cannot read it.
		/// </summary>
		public bool Open(string fileName)
		{
			Close();
			handle = MediaInfo_New();
			return MediaInfo_Open(handle, ToWide(fileName)) != IntPtr.Zero;
		}

		/// <summary>
		/// The asked fact of the opened file, "" when it has none. Duration is in whole seconds.
		/// </summary>
		public string GetInfo(InfoKind kind)
		{
			switch (kind)
			{
				case InfoKind.Duration:
					double ms;
					string d = Get(0, "Duration");
					if (!double.TryParse(d, NumberStyles.Float, CultureInfo.InvariantCulture, out ms)) return "";
					return ((long)(ms / 1000)).ToString(CultureInfo.InvariantCulture);
				case InfoKind.VideoFormat:
					return Get(1, "Format");
				case InfoKind.VideoCodec:
					return Get(1, "CodecID");
				case InfoKind.Width:
					return Get(1, "Width");
				case InfoKind.Height:
					return Get(1, "Height");
			}
			return "";
		}

		public void Close()
		{
			if (handle == IntPtr.Zero) return;
			MediaInfo_Close(handle);
			MediaInfo_Delete(handle);
			handle = IntPtr.Zero;
		}

		~MediaInfoReader()
		{
			Close();
		}

		// streamKind: 0 general, 1 video; the value as text (info kind 1), searched by name (0).
		private string Get(int streamKind, string parameter)
		{
			if (handle == IntPtr.Zero) return "";
			IntPtr p = MediaInfo_Get(handle, (IntPtr)streamKind, IntPtr.Zero, ToWide(parameter), (IntPtr)1, IntPtr.Zero);
			return FromWide(p);
		}

		// The library's wchar_t strings are UTF-32 on Linux.
		private static readonly Encoding Wide = new UTF32Encoding(false, false);

		private static byte[] ToWide(string s)
		{
			return Wide.GetBytes(s + "\0");
		}

		private static string FromWide(IntPtr p)
		{
			if (p == IntPtr.Zero) return "";
			int len = 0;
			while (Marshal.ReadInt32(p, len) != 0) len += 4;
			byte[] bytes = new byte[len];
			Marshal.Copy(p, bytes, 0, len);
			return Wide.GetString(bytes);
		}

		[DllImport(Lib)]
		private static extern IntPtr MediaInfo_New();
		[DllImport(Lib)]
		private static extern IntPtr MediaInfo_Open(IntPtr handle, byte[] fileName);
		[DllImport(Lib)]
		private static extern IntPtr MediaInfo_Get(IntPtr handle, IntPtr streamKind, IntPtr streamNumber, byte[] parameter, IntPtr infoKind, IntPtr searchKind);
		[DllImport(Lib)]
		private static extern void MediaInfo_Close(IntPtr handle);
		[DllImport(Lib)]
		private static extern void MediaInfo_Delete(IntPtr handle);
	}
}
