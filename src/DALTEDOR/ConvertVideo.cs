using System.Collections.Generic;
using System.Windows.Forms;

namespace DALTEDOR
{
	/// <summary>
	/// The Convert page: the profile list that ConvertPopPanel builds from the profile table.
	/// </summary>
	public class ConvertVideo : UserControl
	{
		private readonly List<ToolStripMenuItem> profileMenu = new List<ToolStripMenuItem>();
		private readonly List<string> profileNames = new List<string>();

		public ConvertVideo()
		{
			Text = "Convert";
			PopPanel = new ConvertPopPanel(profileMenu);
			PopPanel.Dock = DockStyle.Left;
			Controls.Add(PopPanel);
			PopPanel.AddProfile(profileNames);
		}

		public ConvertPopPanel PopPanel { get; private set; }

		public List<string> ProfileNames
		{
			get { return profileNames; }
		}
	}
}
