namespace DALTEDOR.Core
{
	public enum DownloaderState
	{
		NeedToPrepare,
		Preparing,
		WaitingForReconnect,
		Working,
		Ended,
		EndedWithError
	}
}
