using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALTEDOR
{
	/// <summary>
	/// One row of the profile list: image, name and a line with format, size and audio rate.
	/// A click on the row or on its menu item raises ProfileClick.
	/// </summary>
	public class ProfileRight : UserControl
	{
		public delegate void ClickDelegate(ProfileRight profile);
		public event ClickDelegate ProfileClick;

		private PictureBox picProfile = new PictureBox();
		private Label labName = new Label();
		private Label labDetail = new Label();

		public ProfileRight(string sortKey, string profileName, string videoFormat, string audioBps, string width, string height,
			string profileClass, string description, Image image, string profileKey, string profileShortKey, ToolStripMenuItem tsmProfile)
		{
			Height = 40;
			picProfile.SetBounds(4, 4, 32, 32);
			picProfile.SizeMode = PictureBoxSizeMode.Zoom;
			picProfile.Image = image;
			labName.SetBounds(40, 3, 300, 16);
			labName.Font = new Font("Arial", 9F, FontStyle.Bold);
			labName.Text = profileName;
			labDetail.SetBounds(40, 20, 300, 16);
			labDetail.Text = videoFormat + " " + width + "x" + height + " " + audioBps;
			new ToolTip().SetToolTip(labName, description);
			foreach (Control c in new Control[] { picProfile, labName, labDetail })
			{
				c.Click += new EventHandler(Row_Click);
				Controls.Add(c);
			}
			if (tsmProfile != null)
			{
				tsmProfile.Click += new EventHandler(Row_Click);
			}
		}

		/// <summary>Background of the row.</summary>
		public Color SetBackColor
		{
			set { BackColor = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Row_Click(this, e);
		}

		private void Row_Click(object sender, EventArgs e)
		{
			if (ProfileClick != null)
			{
				ProfileClick(this);
			}
		}
	}
}
