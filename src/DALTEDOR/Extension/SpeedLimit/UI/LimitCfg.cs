using System.Windows.Forms;

namespace DALTEDOR.Extension.SpeedLimit.UI
{
	/// <summary>
	/// The speed limit settings view: the highest rate in KB/s, 0 for none.
	/// </summary>
	public class LimitCfg : UserControl
	{
		private Label lblMaxRate;
		private NumericUpDown numMaxRate;

		public LimitCfg()
		{
			lblMaxRate = new Label();
			lblMaxRate.AutoSize = true;
			lblMaxRate.Location = new System.Drawing.Point(3, 8);
			lblMaxRate.Text = "Max rate (KB/s, 0 = no limit):";

			numMaxRate = new NumericUpDown();
			numMaxRate.Location = new System.Drawing.Point(180, 5);
			numMaxRate.Maximum = 1000000;
			numMaxRate.Value = (decimal)(Settings.Default.MaxRate / 1024);

			Controls.Add(lblMaxRate);
			Controls.Add(numMaxRate);
			Size = new System.Drawing.Size(320, 40);
			Text = "Speed Limit";
		}

		/// <summary>
		/// In bytes per second.
		/// </summary>
		public double MaxRate
		{
			get { return (double)numMaxRate.Value * 1024; }
		}
	}
}
