namespace DALTEDOR.Extension.AutoDownloads
{
	/// <summary>
	/// What the auto downloads do in one hour of the week.
	/// </summary>
	public enum EnableMode
	{
		Disabled,
		Active,
		ActiveWithLimit
	}
}
