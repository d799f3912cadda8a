namespace DALTEDOR.Extension.SpeedLimit
{
	public interface ISpeedLimitParameters
	{
		/// <summary>
		/// The highest total download rate in bytes per second; 0 or less for no limit.
		/// </summary>
		double MaxRate { get; }
	}
}
