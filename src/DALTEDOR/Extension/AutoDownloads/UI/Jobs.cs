using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALTEDOR.Extension.AutoDownloads.UI
{
	/// <summary>
	/// The auto downloads settings view; a click on an hour of the schedule turns it to the next
	/// EnableMode (white Disabled, green Active, yellow ActiveWithLimit).
	/// </summary>
	public class Jobs : UserControl
	{
		private static readonly Color[] ModeColors = { Color.White, Color.LightGreen, Color.Khaki };

		private CheckBox chkAutoStart = new CheckBox();
		private NumericUpDown numMaxJobs = new NumericUpDown();
		private CheckBox chkWorkOnlyOnSpecifiedTimes = new CheckBox();
		private NumericUpDown numMaxRateOnTime = new NumericUpDown();
		private DataGridView gridTimes = new DataGridView();
		private DayHourMatrix matrix;

		public Jobs()
		{
			Text = "Auto Downloads";
			Size = new Size(420, 300);

			chkAutoStart.Text = "Start downloads automatically";
			chkAutoStart.SetBounds(3, 3, 260, 22);
			chkAutoStart.Checked = Settings.Default.AutoStart;
			AddLabeled("Max jobs:", numMaxJobs, 28);
			numMaxJobs.Minimum = 1;
			numMaxJobs.Value = Math.Max(1, Settings.Default.MaxJobs);
			chkWorkOnlyOnSpecifiedTimes.Text = "Work only on the specified times";
			chkWorkOnlyOnSpecifiedTimes.SetBounds(3, 53, 260, 22);
			chkWorkOnlyOnSpecifiedTimes.Checked = Settings.Default.WorkOnlyOnSpecifiedTimes;
			AddLabeled("Limited rate (KB/s):", numMaxRateOnTime, 78);
			numMaxRateOnTime.Maximum = 1000000;
			numMaxRateOnTime.Value = (decimal)(Settings.Default.MaxRateOnTime / 1024);

			matrix = new DayHourMatrix(Settings.Default.TimesToWork);
			gridTimes.SetBounds(3, 105, 410, 190);
			gridTimes.AllowUserToAddRows = false;
			gridTimes.ReadOnly = true;
			gridTimes.RowHeadersWidth = 44;
			gridTimes.ColumnHeadersHeight = 20;
			gridTimes.ColumnHeadersDefaultCellStyle.Font = new Font(Font.FontFamily, 6);
			for (int hour = 0; hour < 24; hour++)
				gridTimes.Columns[gridTimes.Columns.Add(hour.ToString(), hour.ToString())].Width = 15;
			for (int day = 0; day < 7; day++)
			{
				gridTimes.Rows.Add();
				gridTimes.Rows[day].HeaderCell.Value = ((DayOfWeek)day).ToString().Substring(0, 3);
				for (int hour = 0; hour < 24; hour++)
					ShowMode(day, hour);
			}
			gridTimes.CellClick += gridTimes_CellClick;

			Controls.AddRange(new Control[] { chkAutoStart, chkWorkOnlyOnSpecifiedTimes, gridTimes });
		}

		private void AddLabeled(string text, NumericUpDown box, int top)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(3, top + 3, 150, 20);
			box.SetBounds(160, top, 80, 22);
			Controls.Add(label);
			Controls.Add(box);
		}

		private void gridTimes_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			DayOfWeek day = (DayOfWeek)e.RowIndex;
			matrix[day, e.ColumnIndex] = (EnableMode)(((int)matrix[day, e.ColumnIndex] + 1) % ModeColors.Length);
			ShowMode(e.RowIndex, e.ColumnIndex);
		}

		private void ShowMode(int day, int hour)
		{
			// The selected cell keeps its mode's colour.
			Color color = ModeColors[(int)matrix[(DayOfWeek)day, hour]];
			gridTimes[hour, day].Style.BackColor = color;
			gridTimes[hour, day].Style.SelectionBackColor = color;
		}

		public bool AutoStart
		{
			get { return chkAutoStart.Checked; }
		}

		public int MaxJobs
		{
			get { return (int)numMaxJobs.Value; }
		}

		public bool WorkOnlyOnSpecifiedTimes
		{
			get { return chkWorkOnlyOnSpecifiedTimes.Checked; }
		}

		/// <summary>
		/// In bytes per second.
		/// </summary>
		public double MaxRateOnTime
		{
			get { return (double)numMaxRateOnTime.Value * 1024; }
		}

		public string TimesToWork
		{
			get { return matrix.ToString(); }
		}
	}
}
