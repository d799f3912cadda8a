namespace DALTEDOR
{
	/// <summary>
	/// Messages and keys of the FLV reader.
	/// </summary>
	public static class MainDic
	{
		/// <summary>
		/// Name of the FLV script tag that an FLV file carries at byte 27.
		/// </summary>
		public const string UM_FlvInfo_key = "onMetaData";
		public const string UM_FlvInfoError_NoFile = "does not exist.";
		public const string UM_TO_Double = "Eight bytes are needed to read a double.";
	}
}
