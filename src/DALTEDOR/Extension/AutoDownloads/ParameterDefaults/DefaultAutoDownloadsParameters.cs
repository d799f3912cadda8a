using System.ComponentModel;

namespace DALTEDOR.Extension.AutoDownloads.ParameterDefaults
{
	/// <summary>
	/// The parameters as saved by the auto downloads settings view.
	/// </summary>
	public class DefaultAutoDownloadsParameters : IAutoDownloadsParameters
	{
		public event PropertyChangedEventHandler ParameterChanged
		{
			add { Settings.Default.PropertyChanged += value; }
			remove { Settings.Default.PropertyChanged -= value; }
		}

		public string TimesToWork
		{
			get { return Settings.Default.TimesToWork; }
		}

		public bool WorkOnlyOnSpecifiedTimes
		{
			get { return Settings.Default.WorkOnlyOnSpecifiedTimes; }
		}

		public double MaxRateOnTime
		{
			get { return Settings.Default.MaxRateOnTime; }
		}

		public int MaxJobs
		{
			get { return Settings.Default.MaxJobs; }
		}

		public bool AutoStart
		{
			get { return Settings.Default.AutoStart; }
		}
	}
}
