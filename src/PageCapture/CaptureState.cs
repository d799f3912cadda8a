namespace PageCapture
{
	internal enum CaptureState
	{
		Initial,
		FormSubmitted,
		Completed
	}
}
