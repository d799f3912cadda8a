namespace App.PathSafety
{
	internal enum PathKind
	{
		CheckFilderName,
		CheckFilePath
	}
}
