/*
 * Builds a scrollable panel with one ProfileRight row per DataView row, stacks the rows from the
 * top and gives them two alternating background colours. When
 * AppHelpers.AppActions.HasProfileMenu() is true, the constructor first stores the group menu
 * item, and CreateProfileList then adds one child menu item per row under it, so that order of
 * steps is needed. Clicks on any row come back through Profile_ProfileClick and are passed on by
 * the ProfileClick event. Mouse enter and leave on the panel are raised as parameterless events.
 * The row whose name matches a stored setting is kept and exposed through GetLastProfileRight.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DALTEDOR
{
	public class ConvertPopPanelRight : UserControl
	{
		public delegate void MouseEnterDelegate();
		public delegate void MouseLeaveDelegate();

		private MouseEnterDelegate mouseEnterHandler;
		private MouseLeaveDelegate mouseLeaveHandler;
		private ProfileRight.ClickDelegate profileClickHandler;
		private string langTag;
		private ToolStripMenuItem groupMenuItem;
		private ProfileRight lastProfileRight;
		private System.ComponentModel.IContainer components;
		private ImageList imageList;
        #region 事件
        /// <summary>
		/// 鼠标进入控件事件
		/// </summary>
		public event MouseEnterDelegate OnMouseEnterEvent
		{
			// With the Synchronized attribute, each add and remove locks on this instance, so two
			// threads subscribing at once cannot overwrite each other's combined delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mouseEnterHandler = (MouseEnterDelegate)System.Delegate.Combine(this.mouseEnterHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mouseEnterHandler = (MouseEnterDelegate)System.Delegate.Remove(this.mouseEnterHandler, value);
			}
		}

		/// <summary>
		/// 鼠标离开控件事件
		/// </summary>
		public event MouseLeaveDelegate OnMouseLeaveEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mouseLeaveHandler = (MouseLeaveDelegate)System.Delegate.Combine(this.mouseLeaveHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mouseLeaveHandler = (MouseLeaveDelegate)System.Delegate.Remove(this.mouseLeaveHandler, value);
			}
		}

		/// <summary>
		/// 档案单击事件
		/// </summary>
		public event ProfileRight.ClickDelegate ProfileClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.profileClickHandler = (ProfileRight.ClickDelegate)System.Delegate.Combine(this.profileClickHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.profileClickHandler = (ProfileRight.ClickDelegate)System.Delegate.Remove(this.profileClickHandler, value);
			}
		}
        #endregion

		/// <summary>
		/// 为新的构造函数进行初始化，DALTEDOR.ConvertPopPanelRight
		/// </summary>
		/// <param name="dtView">要显示的档案列表</param>
		/// <param name="sLangTag">当前语言</param>
		/// <param name="tsmGroup">档案分类ToolStripMenuItem</param>
		public ConvertPopPanelRight(DataView dtView, string sLangTag, ToolStripMenuItem tsmGroup)
		{
			// This must run before CreateProfileList, because that method looks up row icons in
			// imageList, which is created here.
			this.InitializeComponent();
			this.langTag = sLangTag;
			this.BorderStyle = BorderStyle.FixedSingle;

			//为档案分类增加鼠标进入事件
			if (AppHelpers.AppActions.HasProfileMenu())
			{
				tsmGroup.MouseEnter += new System.EventHandler(this.GroupMenuItem_MouseEnter);
				// groupMenuItem stays null when HasProfileMenu() is false, and CreateProfileList
				// only uses it under the same check.
				this.groupMenuItem = tsmGroup;
			}

			this.CreateProfileList(dtView);
		}

		//档案分类菜单鼠标进入时的处理
		private void GroupMenuItem_MouseEnter(object sender, System.EventArgs e)
		{
		}

		#region 鼠标进入及离开事件
		/// <summary>
		/// 当鼠标进入控件事件
		/// </summary>
		protected override void OnMouseEnter(System.EventArgs e)
		{
			// Subscribers are called before base.OnMouseEnter, so they run before the standard
			// MouseEnter event handlers.
			if (this.mouseEnterHandler != null)
			{
				this.mouseEnterHandler();
			}
			base.OnMouseEnter(e);
		}

		/// <summary>
		/// 当鼠标离开控件事件
		/// </summary>
		protected override void OnMouseLeave(System.EventArgs e)
		{
			if (this.mouseLeaveHandler != null)
			{
				this.mouseLeaveHandler();
			}

			base.OnMouseLeave(e);
		}
        #endregion

		/// <summary>
		/// 获取最后一个档案
		/// </summary>
		public ProfileRight GetLastProfileRight
		{
			get
			{
				return this.lastProfileRight;
			}
		}

		/// <summary>
		/// 创建档案视图列表
		/// </summary>
		private void CreateProfileList(DataView dtView)
		{
			string lastProfileName;
			// The name is read by a second lookup only when the first returns text; otherwise it
			// is set to empty, so the Equals call below always has a non-null string.
			if (AppHelpers.AppActions.ReadSetting(ProcessMemory.ProcessPatcher.DecryptString(61076), ProcessMemory.ProcessPatcher.DecryptString(61104)).Length > 0)
			{
				lastProfileName = AppHelpers.AppActions.ReadSetting(ProcessMemory.ProcessPatcher.DecryptString(61124), ProcessMemory.ProcessPatcher.DecryptString(61152));
			}
			else
			{
				lastProfileName = "";
			}
			ProfileRight profileRight = null;
			string profileKey = null;
			string profileShortKey = null;
			//根据当前组和档案项循环创建显示档案列表
			for (int index = 0; index < dtView.Count; index++)
			{
				// Convert.ToInt16 throws on values outside -32768..32767 or on text that is not a
				// number; the result is widened to int and later passed on as a string.
				int sortKey = System.Convert.ToInt16(dtView[index].Row[ProcessMemory.ProcessPatcher.DecryptString(61172)]);
				string profileName = AppHelpers.AppActions.ToText(dtView[index].Row[ProcessMemory.ProcessPatcher.DecryptString(61194)]);
				string videoFormat = AppHelpers.AppActions.ToText(dtView[index].Row[ProcessMemory.ProcessPatcher.DecryptString(61206)]);
				string audioBps = AppHelpers.AppActions.ToText(dtView[index].Row[ProcessMemory.ProcessPatcher.DecryptString(61220)]);
				string width = AppHelpers.AppActions.ToText(dtView[index].Row[ProcessMemory.ProcessPatcher.DecryptString(61232)]);
				string profileClass = AppHelpers.AppActions.ToText(dtView[index].Row[ProcessMemory.ProcessPatcher.DecryptString(61254)]);
				string description = AppHelpers.AppActions.ToText(dtView[index].Row[ProcessMemory.ProcessPatcher.DecryptString(61270)]);
				string height = AppHelpers.AppActions.ToText(dtView[index].Row[ProcessMemory.ProcessPatcher.DecryptString(61288)]);
				// The icon key is the profile class plus a fixed suffix. The ImageList key indexer
				// returns null for an unknown key, so such a row gets no image.
				string imageKey = profileClass + ProcessMemory.ProcessPatcher.DecryptString(61308);
				Image image = this.imageList.Images[imageKey];
				profileKey = this.langTag + (index + 1).ToString(ProcessMemory.ProcessPatcher.DecryptString(61324));
				// Substring(1, 1) takes the second character of langTag, so langTag needs at least
				// two characters. For the third row (index 2), both keys use index + 1 = 3.
				profileShortKey = ProcessMemory.ProcessPatcher.DecryptString(61332) + this.langTag.Substring(1, 1) + (index + 1).ToString(ProcessMemory.ProcessPatcher.DecryptString(61338));
				ToolStripMenuItem tsmProfile = null;
                //为档案增加二级单击菜单
				if (AppHelpers.AppActions.HasProfileMenu())
				{
					tsmProfile = new ToolStripMenuItem(profileName);
					tsmProfile.Image = image;
					this.groupMenuItem.DropDownItems.Add(tsmProfile);
				}

				//创建档案视图
				profileRight = new ProfileRight(sortKey.ToString(), profileName, videoFormat, audioBps, width, height, profileClass, description, image, profileKey, profileShortKey, tsmProfile);
				profileRight.ProfileClick += new ProfileRight.ClickDelegate(this.Profile_ProfileClick);					//处理档案虚拟点击事件
				this.AddProfileRight(profileRight, index);

				//设定最后单击选中的档案
				if (lastProfileName.Equals(profileName))
				{
					this.lastProfileRight = profileRight;
				}
			}
		}

		//档案单击时的处理
		private void Profile_ProfileClick(ProfileRight profile)
		{
			this.profileClickHandler(profile);
		}

		//排布档案列表中每项档案的背影颜色
		private void AddProfileRight(ProfileRight profile, int index)
		{
			// Even indexes get light blue (215, 243, 254). Odd indexes get (248, 248, 248), the
			// same colour as the panel's own BackColor. Each row's name is one of two prefixes
			// plus its index.
			if (index % 2 == 0)
			{
				profile.Dock = DockStyle.Top;
                profile.Name = ProcessMemory.ProcessPatcher.DecryptString(61346) + index.ToString();
				profile.SetBackColor = Color.FromArgb(215, 243, 254);
				this.Controls.Add(profile);
			}
			else
			{
				profile.Dock = DockStyle.Top;
				profile.Name = ProcessMemory.ProcessPatcher.DecryptString(61356) + index.ToString();
				profile.SetBackColor = Color.FromArgb(248, 248, 248);
				this.Controls.Add(profile);
			}
			// Top-docked controls nearer the front of the z-order are laid out later, so bringing
			// each new row to the front places it below the earlier rows. The rows then read top
			// to bottom in DataView order.
			profile.BringToFront();
		}

		//资源释放事件
		protected override void Dispose(bool disposing)
		{
			// components owns imageList, so disposing it also frees the icons.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		//加载控件资源
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertPopPanelRight));
			imageList = new System.Windows.Forms.ImageList(components);
			this.SuspendLayout();
			// 
			// imageList
			// 
			imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(ProcessMemory.ProcessPatcher.DecryptString(61366))));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			imageList.Images.SetKeyName(0, ProcessMemory.ProcessPatcher.DecryptString(61414));
			imageList.Images.SetKeyName(1, ProcessMemory.ProcessPatcher.DecryptString(61438));
			imageList.Images.SetKeyName(2, ProcessMemory.ProcessPatcher.DecryptString(61472));
			imageList.Images.SetKeyName(3, ProcessMemory.ProcessPatcher.DecryptString(61496));
			imageList.Images.SetKeyName(4, ProcessMemory.ProcessPatcher.DecryptString(61520));
			imageList.Images.SetKeyName(5, ProcessMemory.ProcessPatcher.DecryptString(61542));
			imageList.Images.SetKeyName(6, ProcessMemory.ProcessPatcher.DecryptString(61564));
			imageList.Images.SetKeyName(7, ProcessMemory.ProcessPatcher.DecryptString(61586));
			imageList.Images.SetKeyName(8, ProcessMemory.ProcessPatcher.DecryptString(61608));
			imageList.Images.SetKeyName(9, ProcessMemory.ProcessPatcher.DecryptString(61630));
			imageList.Images.SetKeyName(10, ProcessMemory.ProcessPatcher.DecryptString(61650));
			imageList.Images.SetKeyName(11, ProcessMemory.ProcessPatcher.DecryptString(61672));
			imageList.Images.SetKeyName(12, ProcessMemory.ProcessPatcher.DecryptString(61696));
			imageList.Images.SetKeyName(13, ProcessMemory.ProcessPatcher.DecryptString(61718));
			imageList.Images.SetKeyName(14, ProcessMemory.ProcessPatcher.DecryptString(61738));
			imageList.Images.SetKeyName(15, ProcessMemory.ProcessPatcher.DecryptString(61758));
			imageList.Images.SetKeyName(16, ProcessMemory.ProcessPatcher.DecryptString(61780));
			imageList.Images.SetKeyName(17, ProcessMemory.ProcessPatcher.DecryptString(61802));
			imageList.Images.SetKeyName(18, ProcessMemory.ProcessPatcher.DecryptString(61836));
			imageList.Images.SetKeyName(19, ProcessMemory.ProcessPatcher.DecryptString(61858));
			imageList.Images.SetKeyName(20, ProcessMemory.ProcessPatcher.DecryptString(61880));
			imageList.Images.SetKeyName(21, ProcessMemory.ProcessPatcher.DecryptString(61906));
			imageList.Images.SetKeyName(22, ProcessMemory.ProcessPatcher.DecryptString(61932));
			imageList.Images.SetKeyName(23, ProcessMemory.ProcessPatcher.DecryptString(61958));
			imageList.Images.SetKeyName(24, ProcessMemory.ProcessPatcher.DecryptString(61980));
			imageList.Images.SetKeyName(25, ProcessMemory.ProcessPatcher.DecryptString(62002));
			imageList.Images.SetKeyName(26, ProcessMemory.ProcessPatcher.DecryptString(62024));
			imageList.Images.SetKeyName(27, ProcessMemory.ProcessPatcher.DecryptString(62046));
			imageList.Images.SetKeyName(28, ProcessMemory.ProcessPatcher.DecryptString(62068));
			imageList.Images.SetKeyName(29, ProcessMemory.ProcessPatcher.DecryptString(62090));
			imageList.Images.SetKeyName(30, ProcessMemory.ProcessPatcher.DecryptString(62118));
			imageList.Images.SetKeyName(31, ProcessMemory.ProcessPatcher.DecryptString(62142));
			imageList.Images.SetKeyName(32, ProcessMemory.ProcessPatcher.DecryptString(62178));
			imageList.Images.SetKeyName(33, ProcessMemory.ProcessPatcher.DecryptString(62214));
			imageList.Images.SetKeyName(34, ProcessMemory.ProcessPatcher.DecryptString(62242));
			imageList.Images.SetKeyName(35, ProcessMemory.ProcessPatcher.DecryptString(62272));
			imageList.Images.SetKeyName(36, ProcessMemory.ProcessPatcher.DecryptString(62304));
			imageList.Images.SetKeyName(37, ProcessMemory.ProcessPatcher.DecryptString(62324));
			imageList.Images.SetKeyName(38, ProcessMemory.ProcessPatcher.DecryptString(62352));
			imageList.Images.SetKeyName(39, ProcessMemory.ProcessPatcher.DecryptString(62380));
			imageList.Images.SetKeyName(40, ProcessMemory.ProcessPatcher.DecryptString(62412));
			imageList.Images.SetKeyName(41, ProcessMemory.ProcessPatcher.DecryptString(62444));
			imageList.Images.SetKeyName(42, ProcessMemory.ProcessPatcher.DecryptString(62472));
			imageList.Images.SetKeyName(43, ProcessMemory.ProcessPatcher.DecryptString(62500));
			imageList.Images.SetKeyName(44, ProcessMemory.ProcessPatcher.DecryptString(62528));
			imageList.Images.SetKeyName(45, ProcessMemory.ProcessPatcher.DecryptString(62550));
			imageList.Images.SetKeyName(46, ProcessMemory.ProcessPatcher.DecryptString(62572));
			imageList.Images.SetKeyName(47, ProcessMemory.ProcessPatcher.DecryptString(62596));
			imageList.Images.SetKeyName(48, ProcessMemory.ProcessPatcher.DecryptString(62618));
			imageList.Images.SetKeyName(49, ProcessMemory.ProcessPatcher.DecryptString(62638));
			imageList.Images.SetKeyName(50, ProcessMemory.ProcessPatcher.DecryptString(62662));
			imageList.Images.SetKeyName(51, ProcessMemory.ProcessPatcher.DecryptString(62696));
			imageList.Images.SetKeyName(52, ProcessMemory.ProcessPatcher.DecryptString(62726));
			imageList.Images.SetKeyName(53, ProcessMemory.ProcessPatcher.DecryptString(62748));
			imageList.Images.SetKeyName(54, ProcessMemory.ProcessPatcher.DecryptString(62784));
			imageList.Images.SetKeyName(55, ProcessMemory.ProcessPatcher.DecryptString(62806));
			imageList.Images.SetKeyName(56, ProcessMemory.ProcessPatcher.DecryptString(62828));
			imageList.Images.SetKeyName(57, ProcessMemory.ProcessPatcher.DecryptString(62850));
			imageList.Images.SetKeyName(58, ProcessMemory.ProcessPatcher.DecryptString(62878));
			imageList.Images.SetKeyName(59, ProcessMemory.ProcessPatcher.DecryptString(62900));
			imageList.Images.SetKeyName(60, ProcessMemory.ProcessPatcher.DecryptString(62924));
			imageList.Images.SetKeyName(61, ProcessMemory.ProcessPatcher.DecryptString(62946));
			imageList.Images.SetKeyName(62, ProcessMemory.ProcessPatcher.DecryptString(62968));
			imageList.Images.SetKeyName(63, ProcessMemory.ProcessPatcher.DecryptString(62992));
			imageList.Images.SetKeyName(64, ProcessMemory.ProcessPatcher.DecryptString(63018));
			imageList.Images.SetKeyName(65, ProcessMemory.ProcessPatcher.DecryptString(63042));
			imageList.Images.SetKeyName(66, ProcessMemory.ProcessPatcher.DecryptString(63066));
			imageList.Images.SetKeyName(67, ProcessMemory.ProcessPatcher.DecryptString(63090));
			imageList.Images.SetKeyName(68, ProcessMemory.ProcessPatcher.DecryptString(63110));
			imageList.Images.SetKeyName(69, ProcessMemory.ProcessPatcher.DecryptString(63138));
			imageList.Images.SetKeyName(70, ProcessMemory.ProcessPatcher.DecryptString(63160));
			imageList.Images.SetKeyName(71, ProcessMemory.ProcessPatcher.DecryptString(63182));
			imageList.Images.SetKeyName(72, ProcessMemory.ProcessPatcher.DecryptString(63202));
			// 
			// ConvertPopPanelRight
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.Name = ProcessMemory.ProcessPatcher.DecryptString(63224);
			this.Size = new System.Drawing.Size(365, 150);
			this.ResumeLayout(false);
		}
	}
}
