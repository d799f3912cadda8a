using System;
using System.Collections;
using System.Windows.Forms;

namespace ControlState
{
	/// <summary>
	/// 保存用户的ComoBox选择
	/// </summary>
	internal class SelectionStateKeeper
	{
		private Hashtable textByName = new Hashtable();
        public SelectionStateKeeper(Control control)
		{
			foreach(Control c in control.Controls)
			{
				if(c is i.ItemListControl)
				{
					textByName.Add(c.Name, c.Text);
					((i.ItemListControl)c).SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
				}
			}
		}

		private void OnSelectedIndexChanged(object sender,EventArgs e)
		{
			textByName[((Control)sender).Name] = ((Control)sender).Text;
		}

		public void RestoreValues(Control control)
		{
			foreach(Control c in control.Controls)
			{
				if(c is i.ItemListControl)
				{
					c.Text = textByName[c.Name] as string;
				}
			}
		}
	}
}
