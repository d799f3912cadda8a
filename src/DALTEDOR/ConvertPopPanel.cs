/*
 * Fills the panel with one Profile row per row of a table read from the application path and, when
 * the pop menu is enabled, adds a menu item for each row to a list the caller owns. AddProfile
 * returns every profile name through the caller's list. It marks the row named by a stored setting
 * as GetLastProfile. Each row's hover events pass through this panel, which keeps one row
 * highlighted and forwards the events to its own subscribers.
 */
namespace DALTEDOR
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    public class ConvertPopPanel : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Collections.Generic.List<ToolStripMenuItem> popPanelMenu;
        /// <summary>
        /// Row whose name equalled the stored setting. It stays null if none matched or the table
        /// was null, and if several rows match, the later one wins.
        /// </summary>
        private Profile lastProfile;
		public delegate void MouseEnterDelegate(Profile profile);
		public delegate void MouseLeaveDelegate(Profile profile);
        public event MouseEnterDelegate OnMouseEnterEvent;
        public event MouseLeaveDelegate OnMouseLeaveEvent;
        /// <summary>
        /// Row currently highlighted. It stays set after Profile_MouseLeave, so the row keeps its
        /// highlight until another row is entered.
        /// </summary>
        private Profile currentProfile;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConvertPopPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = ProcessMemory.ProcessPatcher.DecryptString(45006);
            this.Size = new System.Drawing.Size(148, 258);
            this.ResumeLayout(false);
        }
		public ConvertPopPanel(System.Collections.Generic.List<ToolStripMenuItem> popPanelMenu)
		{
            InitializeComponent();
			this.popPanelMenu = popPanelMenu;
		}
		private void AddProfileControl(Profile profile, int index)
		{
			// Even and odd indexes alternate two back colours and two name prefixes, which gives
			// striped rows.
			if ((index % 2) == 0)
			{
				profile.Dock = DockStyle.Top;
                profile.Name = ProcessMemory.ProcessPatcher.DecryptString(45040) + index.ToString();
				profile.SetBackColor = Color.FromArgb(215, 243, 254);
				base.Controls.Add(profile);
			}
			else
			{
				profile.Dock = DockStyle.Top;
                profile.Name = ProcessMemory.ProcessPatcher.DecryptString(45050) + index.ToString();
				profile.SetBackColor = Color.FromArgb(0xf8, 0xf8, 0xf8);
				base.Controls.Add(profile);
			}
		    // Top-docked controls stack in reverse z-order, so bringing each new row to the front
		    // places it below the rows added before it.
		    profile.BringToFront();
			// The height is fixed at fourteen rows however many are added. For example, the
			// default row height of 23 gives 23 × 14 = 322 pixels.
			base.Height = profile.Height * 14;
		}

		public Profile GetLastProfile
		{
			get
			{
				return this.lastProfile;
			}
		}

		public void AddProfile(System.Collections.Generic.List<string> PopProfileNameList)
		{
			Profile profile = null;
			int index = 0;
			System.Data.DataTable table = AppHelpers.AppActions.LoadDataTable(AppHelpers.AppActions.GetAppPath() + ProcessMemory.ProcessPatcher.DecryptString(45060), ProcessMemory.ProcessPatcher.DecryptString(45074));
			// The key is incremented before each use, so the rows get the characters A, B, C and
			// so on in their language tags.
			int shortcutKey = 0x40;
			if (table != null)
			{
                string lastName = AppHelpers.AppActions.ReadSetting(ProcessMemory.ProcessPatcher.DecryptString(45092), ProcessMemory.ProcessPatcher.DecryptString(45110)).Length > 0 ? AppHelpers.AppActions.ReadSetting(ProcessMemory.ProcessPatcher.DecryptString(45130), ProcessMemory.ProcessPatcher.DecryptString(45148)) : "";
				for (int i = 0; i < table.DefaultView.Count; i++)
				{
					shortcutKey++;
					System.Data.DataRowView row = table.DefaultView[i];
					string profileName = row[ProcessMemory.ProcessPatcher.DecryptString(45168)].ToString();
                    string langTag = ProcessMemory.ProcessPatcher.DecryptString(45180) + ((char)shortcutKey) + ProcessMemory.ProcessPatcher.DecryptString(45186);
					ToolStripMenuItem menuItem = null;
					if (AppHelpers.AppActions.IsPopMenuEnabled())
					{
						menuItem = new ToolStripMenuItem();
						this.popPanelMenu.Add(menuItem);
					}
					profile = new Profile(row[ProcessMemory.ProcessPatcher.DecryptString(45194)].ToString(), row[ProcessMemory.ProcessPatcher.DecryptString(45210)].ToString(), row[ProcessMemory.ProcessPatcher.DecryptString(45222)].ToString(), row[ProcessMemory.ProcessPatcher.DecryptString(45234)].ToString(), langTag, menuItem);
					profile.OnMouseEnterEvent += new DALTEDOR.Profile.MouseEnterDelegate(this.Profile_MouseEnter);
					profile.OnMouseLeaveEvent += new DALTEDOR.Profile.MouseLeaveDelegate(this.Profile_MouseLeave);
			    	this.AddProfileControl(profile, index++);
					PopProfileNameList.Add(profileName);
					if (lastName.Equals(profileName))
					{
						this.lastProfile = profile;
					}
				}
			}
		}

		private void Profile_MouseEnter(Profile profile)
		{
			// The previous row is reset only when it differs from the new one, so re-entering the
			// same row keeps its hover look.
			if ((this.currentProfile != null) && (this.currentProfile != profile))
			{
				this.currentProfile.SetNormalState();
			}
			this.currentProfile = profile;
			if (this.OnMouseEnterEvent != null)
			{
				this.OnMouseEnterEvent(profile);
			}
		}

		private void Profile_MouseLeave(Profile profile)
		{
			if (this.OnMouseLeaveEvent != null)
			{
				this.OnMouseLeaveEvent(profile);
			}
		}
	}
}
