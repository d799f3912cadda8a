namespace DALTEDOR.Extension.SpeedLimit
{
	/// <summary>
	/// The limit as saved by the speed limit settings view.
	/// </summary>
	public class DefaultSpeedLimitParameters : ISpeedLimitParameters
	{
		public double MaxRate
		{
			get { return Settings.Default.MaxRate; }
		}
	}
}
