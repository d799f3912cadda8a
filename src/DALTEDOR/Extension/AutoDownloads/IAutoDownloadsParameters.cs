using System.ComponentModel;

namespace DALTEDOR.Extension.AutoDownloads
{
	public interface IAutoDownloadsParameters
	{
		/// <summary>
		/// Raised with the name of the parameter that changed.
		/// </summary>
		event PropertyChangedEventHandler ParameterChanged;

		/// <summary>
		/// The schedule as DayHourMatrix text.
		/// </summary>
		string TimesToWork { get; }

		/// <summary>
		/// When set, nothing starts in Disabled hours.
		/// </summary>
		bool WorkOnlyOnSpecifiedTimes { get; }

		/// <summary>
		/// The speed limit in bytes per second for ActiveWithLimit hours.
		/// </summary>
		double MaxRateOnTime { get; }

		/// <summary>
		/// How many downloads may work at once.
		/// </summary>
		int MaxJobs { get; }

		/// <summary>
		/// Whether the auto downloads are active from the program's start.
		/// </summary>
		bool AutoStart { get; }
	}
}
