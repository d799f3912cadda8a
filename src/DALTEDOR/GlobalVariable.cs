namespace DALTEDOR
{
	public static class GlobalVariable
	{
		public static string strAppName = "VDS";
		public static string strSystransMore = "more";
		public static string strSystransLess = "less";
	}
}
