/*
 * Shows one row with an icon, a title and a small selection image, optionally mirrored by a menu
 * item. When the pointer enters the row, any of its child controls or its menu item, the row swaps
 * in the hover image and colour and raises OnMouseEnterEvent with itself. MenuEnter tells which of
 * these sources fired. Leaving never undoes the hover look. SetNormalState restores the saved back
 * colour and the normal image when the owner calls it.
 */
namespace DALTEDOR
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class Profile : UserControl
	{
		/// <summary>
		/// True when the last raised enter event came from the menu item and false when it came
		/// from the row itself. It is set only while a subscriber is attached.
		/// </summary>
		private bool menuEnter;
        private string itemNo;
        private string profileName;
        private System.ComponentModel.IContainer components;
        private Label profileTitle;
        private PictureBox selectLogo;
        private PictureBox profileICON;
        private ImageList imageList;

        public enum ConvertFormat
		{
			GeneralVideo,
			GeneralAudio,
			iPod,
			iPhone,
			PSPPS3,
			Zune,
			AppleTV,
			MPG,
			CellPhone,
			MobileDevices,
			DVDVideo,
			Xbox,
			SWF
		}

		#region public Profile(...)
		public Profile(string sItemNo, string sName, string sTitle, string sICOName, string sLangTag, ToolStripMenuItem tsmPopMenu)
		{
			this.InitializeComponent();
			this.itemNo = sItemNo;
			this.profileName = sName;
			// The panel and the menu use different image keys, each built from the same icon name
			// plus a fixed suffix.
			this.profileICON.Image = this.imageList.Images[sICOName + ProcessMemory.ProcessPatcher.DecryptString(44280)];
			// tsmPopMenu is touched only here. ConvertPopPanel creates it under the same check and
			// passes null otherwise.
			if (AppHelpers.AppActions.IsPopMenuEnabled())
			{
				tsmPopMenu.Text = sTitle;
				tsmPopMenu.Image = this.imageList.Images[sICOName + ProcessMemory.ProcessPatcher.DecryptString(44292)];
				tsmPopMenu.MouseEnter += new EventHandler(this.PopMenuItem_MouseEnter);
			}
			this.profileTitle.Text = sTitle;
			// The language tag is kept in AccessibleDescription rather than shown.
			this.profileTitle.AccessibleDescription = sLangTag;
			// Child controls receive their own mouse events, so each is wired too, which makes
			// hovering anywhere on the row count.
			this.MouseEnter += new EventHandler(this.Profile_MouseEnter);
			this.profileICON.MouseEnter += new EventHandler(this.Profile_MouseEnter);
			this.selectLogo.MouseEnter += new EventHandler(this.Profile_MouseEnter);
			this.profileTitle.MouseEnter += new EventHandler(this.Profile_MouseEnter);
			this.MouseLeave += new EventHandler(this.Profile_MouseLeave);
			this.profileICON.MouseLeave += new EventHandler(this.Profile_MouseLeave);
			this.selectLogo.MouseLeave += new EventHandler(this.Profile_MouseLeave);
			this.profileTitle.MouseLeave += new EventHandler(this.Profile_MouseLeave);
		}
		#endregion

		#region public bool MenuEnter
		public bool MenuEnter
		{
			get
			{
				return this.menuEnter;
			}
			set
			{
				this.menuEnter = value;
			}
		}
		#endregion

		public event MouseEnterDelegate OnMouseEnterEvent;

		#region private void PopMenuItem_MouseEnter(object sender, EventArgs e)
		private void PopMenuItem_MouseEnter(object sender, EventArgs e)
		{
			this.selectLogo.Image = DALTEDOR.Properties.Resources.GetSelectLogoHover();
			base.BackColor = Color.FromArgb(0x99, 0xda, 0xf1);
			// The hover visuals apply even with no subscriber, but MenuEnter is updated only when
			// the event is raised.
			if (this.OnMouseEnterEvent != null)
			{
				this.menuEnter = true;
				this.OnMouseEnterEvent(this);
			}
		}
		#endregion

		#region private void Profile_MouseLeave(object sender, EventArgs e)
		/// <summary>
		/// Leaving changes nothing here, so the hover look remains until the owner calls
		/// SetNormalState.
		/// </summary>
		private void Profile_MouseLeave(object sender, EventArgs e)
		{
		}
		#endregion

		public event MouseLeaveDelegate OnMouseLeaveEvent;

		#region public string ItemNo
		public string ItemNo
		{
			get
			{
				return this.itemNo;
			}
			set
			{
				this.itemNo = value;
			}
		}
		#endregion

		#region public string GetName
		public string GetName
		{
			get
			{
				return this.profileName;
			}
			set
			{
				this.profileName = value;
			}
		}
		#endregion

		#region public Image ShowICO
		public Image ShowICO
		{
			get
			{
				return this.profileICON.Image;
			}
			set
			{
				this.profileICON.Image = value;
			}
		}
		#endregion

		#region public Image SetNextICO
		/// <summary>
		/// Replaces the selection image only until the next hover or SetNormalState overwrites it.
		/// </summary>
		public Image SetNextICO
		{
			set
			{
				this.selectLogo.Image = value;
			}
		}
		#endregion

		/// <summary>
		/// Colour saved by SetBackColor. SetNormalState restores it after the hover colour has
		/// replaced it.
		/// </summary>
		private Color normalBackColor = Color.Transparent;

		#region public Color SetBackColor
		public Color SetBackColor
		{
			get
			{
				return this.normalBackColor;
			}
			set
			{
				this.normalBackColor = value;
				base.BackColor = value;
			}
		}
		#endregion

		#region public void SetNormalState()
		public void SetNormalState()
		{
			this.selectLogo.Image = DALTEDOR.Properties.Resources.GetSelectLogoNormal();
			base.BackColor = this.SetBackColor;
		}
		#endregion

        #region private void Profile_MouseEnter(object sender, EventArgs e)
		private void Profile_MouseEnter(object sender, EventArgs e)
		{
			this.selectLogo.Image = DALTEDOR.Properties.Resources.GetSelectLogoHover();
			base.BackColor = Color.FromArgb(0x99, 0xda, 0xf1);
			if (this.OnMouseEnterEvent != null)
			{
				this.menuEnter = false;
				this.OnMouseEnterEvent(this);
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Profile));
			this.profileTitle = new System.Windows.Forms.Label();
			this.profileICON = new System.Windows.Forms.PictureBox();
			this.selectLogo = new System.Windows.Forms.PictureBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.profileICON)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// profileTitle
			// 
			this.profileTitle.BackColor = System.Drawing.Color.Transparent;
			this.profileTitle.Font = new System.Drawing.Font(ProcessMemory.ProcessPatcher.DecryptString(44304), 8.25F, FontStyle.Bold);
			profileTitle.ForeColor = System.Drawing.Color.FromArgb(34, 115, 166);
            profileTitle.Location = new System.Drawing.Point(29, 6);
            profileTitle.Name = ProcessMemory.ProcessPatcher.DecryptString(44320);
            profileTitle.Size = new System.Drawing.Size(95, 12);
            profileTitle.TabIndex = 0;
            profileTitle.Text = ProcessMemory.ProcessPatcher.DecryptString(44340);
			profileTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            profileTitle.UseCompatibleTextRendering = true;
			// 
			// profileICON
			// 
			this.profileICON.BackColor = System.Drawing.Color.Transparent;
			this.profileICON.Image = DALTEDOR.Properties.Resources.GetDefaultProfileIcon();
			this.profileICON.Location = new System.Drawing.Point(4, -1);
			this.profileICON.Name = ProcessMemory.ProcessPatcher.DecryptString(44404);
			this.profileICON.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);

			this.profileICON.Size = new System.Drawing.Size(22, 24);
			this.profileICON.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.profileICON.TabIndex = 1;
			this.profileICON.TabStop = false;
			// 
			// selectLogo
			// 
			this.selectLogo.BackColor = System.Drawing.Color.Transparent;
			this.selectLogo.Image = DALTEDOR.Properties.Resources.GetSelectLogoNormal();
			this.selectLogo.Location = new System.Drawing.Point(130, 6);
            this.selectLogo.Name = ProcessMemory.ProcessPatcher.DecryptString(44428);
			this.selectLogo.Size = new System.Drawing.Size(7, 9);
			this.selectLogo.TabIndex = 1;
			this.selectLogo.TabStop = false;
			// 
			// imageList
			// 
            imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(ProcessMemory.ProcessPatcher.DecryptString(44452));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, ProcessMemory.ProcessPatcher.DecryptString(44494));
            imageList.Images.SetKeyName(1, ProcessMemory.ProcessPatcher.DecryptString(44520));
            imageList.Images.SetKeyName(2, ProcessMemory.ProcessPatcher.DecryptString(44548));
            imageList.Images.SetKeyName(3, ProcessMemory.ProcessPatcher.DecryptString(44570));
            imageList.Images.SetKeyName(4, ProcessMemory.ProcessPatcher.DecryptString(44606));
            imageList.Images.SetKeyName(5, ProcessMemory.ProcessPatcher.DecryptString(44642));
            imageList.Images.SetKeyName(6, ProcessMemory.ProcessPatcher.DecryptString(44672));
            imageList.Images.SetKeyName(7, ProcessMemory.ProcessPatcher.DecryptString(44696));
            imageList.Images.SetKeyName(8, ProcessMemory.ProcessPatcher.DecryptString(44716));
            imageList.Images.SetKeyName(9, ProcessMemory.ProcessPatcher.DecryptString(44754));
            imageList.Images.SetKeyName(10, ProcessMemory.ProcessPatcher.DecryptString(44788));
            imageList.Images.SetKeyName(11, ProcessMemory.ProcessPatcher.DecryptString(44806));
            imageList.Images.SetKeyName(12, ProcessMemory.ProcessPatcher.DecryptString(44824));
            imageList.Images.SetKeyName(13, ProcessMemory.ProcessPatcher.DecryptString(44842));
            imageList.Images.SetKeyName(14, ProcessMemory.ProcessPatcher.DecryptString(44860));
            imageList.Images.SetKeyName(15, ProcessMemory.ProcessPatcher.DecryptString(44884));
            imageList.Images.SetKeyName(16, ProcessMemory.ProcessPatcher.DecryptString(44922));
            imageList.Images.SetKeyName(17, ProcessMemory.ProcessPatcher.DecryptString(44942));
            imageList.Images.SetKeyName(18, ProcessMemory.ProcessPatcher.DecryptString(44962));
			// 
			// Profile
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
            base.Controls.Add(this.profileTitle);
			base.Controls.Add(this.profileICON);
			base.Controls.Add(this.selectLogo);
			this.DoubleBuffered = true;
            this.Name = ProcessMemory.ProcessPatcher.DecryptString(44988);
			this.Size = new System.Drawing.Size(147, 23);
			((System.ComponentModel.ISupportInitialize)(this.profileICON)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region protected override void Dispose(bool disposing)
		/// <summary>
		/// components owns imageList, so disposing it also frees the images.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		public delegate void MouseEnterDelegate(Profile profile);

		public delegate void MouseLeaveDelegate(Profile profile);
	}
}
