using System;
using System.Text;

namespace DALTEDOR.Extension.AutoDownloads
{
	/// <summary>
	/// An EnableMode for each hour of the week, kept as 168 digits (day-major, Sunday first).
	/// Hours the text does not cover are Active.
	/// </summary>
	public class DayHourMatrix
	{
		private EnableMode[] modes = new EnableMode[7 * 24];

		public DayHourMatrix(string data)
		{
			for (int i = 0; i < modes.Length; i++)
			{
				int digit = data != null && i < data.Length ? data[i] - '0' : -1;
				modes[i] = Enum.IsDefined(typeof(EnableMode), digit) ? (EnableMode)digit : EnableMode.Active;
			}
		}

		public EnableMode this[DayOfWeek day, int hour]
		{
			get { return modes[(int)day * 24 + hour]; }
			set { modes[(int)day * 24 + hour] = value; }
		}

		public override string ToString()
		{
			StringBuilder data = new StringBuilder(modes.Length);
			foreach (EnableMode mode in modes)
				data.Append((int)mode);
			return data.ToString();
		}
	}
}
