namespace DALTEDOR
{
	public enum RegVerType
	{
		None,
		Free,
		Lite,
		Std,
		Pro
	}
}
