/*
 * Shows and saves the program's options. The constructor loads the download, convert and default
 * folders and six flags from AppHelpers.AppActions into the controls. The three picture-box
 * buttons open folder dialogs that fill the read-only text boxes. btnOK_Click validates both
 * working folders, writes every value back with WriteSetting and closes with DialogResult.OK. The
 * download and convert pickers and the OK handler share one check: the folder plus a suffix from
 * ProcessMemory.ProcessPatcher.DecryptString must pass CheckPath, and then PreparePath runs on the
 * folder plus another suffix.
 */
namespace DALTEDOR
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Windows.Forms;
	using System.Security.Cryptography;
	using System.ComponentModel;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.ComponentModel.Design;
	using System.Drawing.Printing;
	using Microsoft.VisualBasic;
	using ICSharpCode.SharpZipLib.Zip;

	/// <summary>
	/// OptionsForm 的摘要说明。
	/// </summary>
	public class OptionsForm : CMMBaseForm
	{
		/// <summary>
		/// Holds designer components; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblDownloadDir;
		/// <summary>
		/// These picture boxes act as buttons: InitializeComponent wires their Click events to the
		/// folder pickers.
		/// </summary>
		private System.Windows.Forms.PictureBox btnDownloadDir;
		/// <summary>
		/// The folder text boxes are ReadOnly, so their text changes only in the constructor or
		/// through the dialogs.
		/// </summary>
		private System.Windows.Forms.TextBox txtDownloadDir;
		private System.Windows.Forms.PictureBox btnConvertDir;
		private System.Windows.Forms.TextBox txtConvertDir;
		private System.Windows.Forms.Label lblConvertDir;
		private System.Windows.Forms.CheckBox chbConfirmRemoveDownload;
		private System.Windows.Forms.CheckBox chbConfirmStopDownload;
		private System.Windows.Forms.CheckBox chbConfirmRemoveConvert;
		private System.Windows.Forms.CheckBox chbConfirmStopConvert;
		private System.Windows.Forms.CheckBox chbMinSysTray;
		private Controls.ImageButton btnCancel;
		private Controls.ImageButton btnOK;
		private System.Windows.Forms.CheckBox chbConvertAutoPlay;
		private System.Windows.Forms.PictureBox btnDefaultFolder;
		private System.Windows.Forms.Label lblDefaultFolder;
		private System.Windows.Forms.TextBox txtDefaultFolder;
		/// <summary>
		/// 构造函数
		/// </summary>
		public OptionsForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			h.Translator.TranslateControl(this);

			// These values are loaded after InitializeComponent, so the stored values replace the
			// designer defaults, in which every checkbox starts Checked.
			txtDownloadDir.Text = AppHelpers.AppActions.GetDownloadDir();
			txtConvertDir.Text = AppHelpers.AppActions.GetConvertDir();
			string defDir = AppHelpers.AppActions.ReadSetting("DirOption", "DefaultFolder");
			// An empty stored default folder falls back to the download folder, so the box never
			// starts blank while a download folder is set.
			if(defDir.Length<1)defDir=AppHelpers.AppActions.GetDownloadDir();
			txtDefaultFolder.Text = defDir;
			chbConfirmRemoveDownload.Checked = AppHelpers.AppActions.GetConfirmRemoveDownload();
			chbConfirmStopDownload.Checked = AppHelpers.AppActions.GetConfirmStopDownload();
			chbConfirmRemoveConvert.Checked = AppHelpers.AppActions.GetConfirmRemoveConvert();
			chbConfirmStopConvert.Checked = AppHelpers.AppActions.GetConfirmStopConvert();
			chbMinSysTray.Checked = AppHelpers.AppActions.GetMinSysTray();
			chbConvertAutoPlay.Checked = AppHelpers.AppActions.GetConvertAutoPlay();

			InitButtonImages();
		}

		/// <summary>
		/// Gives OK and Cancel the same four images. Pressing and hovering each get their own
		/// background, while leaving and releasing both restore btn_bg_d, the resting image the
		/// designer assigns.
		/// </summary>
		private void InitButtonImages()
		{
			Builders.HoverImageHandler handler = new Builders.HoverImageHandler(btnOK);
			handler.SetMouseDownImage(Properties.Resources.btn_bg_down);
			handler.SetMouseEnterImage(Properties.Resources.btn_bg_over);
			handler.SetMouseLeaveImage(Properties.Resources.btn_bg_d);
			handler.SetMouseUpImage(Properties.Resources.btn_bg_d);
			handler = new Builders.HoverImageHandler(btnCancel);
			handler.SetMouseDownImage(Properties.Resources.btn_bg_down);
			handler.SetMouseEnterImage(Properties.Resources.btn_bg_over);
			handler.SetMouseLeaveImage(Properties.Resources.btn_bg_d);
			handler.SetMouseUpImage(Properties.Resources.btn_bg_d);
		}

		/// <summary>
		/// On OK the chosen path is shown first and then checked. If the check fails, the text is
		/// cleared and the handler calls itself to reopen the dialog, so it loops until a folder
		/// passes or the user cancels. A cancel after a failure leaves the box empty, while
		/// cancelling the first dialog keeps the previous path.
		/// </summary>
		private void btnDownloadDir_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				txtDownloadDir.Text = dialog.SelectedPath;
				if (!AppHelpers.AppActions.CheckPath(txtDownloadDir.Text + ProcessMemory.ProcessPatcher.DecryptString(35466)))
				{
					Logging.ErrorLogger.ShowMessage(App.Configuration.SettingsReader.GetDownloadFolderMessage());
					txtDownloadDir.Text = null;
					btnDownloadDir_Click(null, null);
					return;
				}
				else
				{
					// Reached only for a path that passed CheckPath.
					AppHelpers.AppActions.PreparePath(txtDownloadDir.Text + ProcessMemory.ProcessPatcher.DecryptString(35488));
				}
			}
		}

		/// <summary>
		/// Runs the same pick, check, clear and reopen loop as btnDownloadDir_Click, for the
		/// convert folder with its own message and suffixes.
		/// </summary>
		private void btnConvertDir_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				txtConvertDir.Text = dialog.SelectedPath;
				if (!AppHelpers.AppActions.CheckPath(txtConvertDir.Text + ProcessMemory.ProcessPatcher.DecryptString(35510)))
				{
					Logging.ErrorLogger.ShowMessage(App.Configuration.SettingsReader.GetConvertFolderMessage());
					txtConvertDir.Text = null;
					btnConvertDir_Click(null, null);
					return;
				}
				else
				{
					AppHelpers.AppActions.PreparePath(txtConvertDir.Text + ProcessMemory.ProcessPatcher.DecryptString(35532));
				}
			}
		}


		/// <summary>
		/// Checks the download folder, then the convert folder. On the first failure it shows a
		/// message, reopens that folder's picker and returns, so the form stays open and nothing is
		/// written. Settings are written only after both folders pass.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A box emptied by a failed pick meets this test before CheckPath.
			if (!AppHelpers.AppActions.IsValidDirectory(txtDownloadDir.Text))
			{
				Logging.ErrorLogger.ShowMessage("下载目录不是一个有效的目录！");
				btnDownloadDir_Click(null, null);
				return;
			}
			else if (!AppHelpers.AppActions.CheckPath(txtDownloadDir.Text + ProcessMemory.ProcessPatcher.DecryptString(35622)))
			{
				Logging.ErrorLogger.ShowMessage(App.Configuration.SettingsReader.GetDownloadFolderMessage());
				btnDownloadDir_Click(null, null);
				return;
			}
			else
			{
				AppHelpers.AppActions.PreparePath(txtDownloadDir.Text + ProcessMemory.ProcessPatcher.DecryptString(35644));
			}

			if (!AppHelpers.AppActions.IsValidDirectory(txtConvertDir.Text))
			{
				Logging.ErrorLogger.ShowMessage("转换目录不是一个有效的目录！");
				btnConvertDir_Click(null, null);
				return;
			}
			else if (!AppHelpers.AppActions.CheckPath(txtConvertDir.Text + ProcessMemory.ProcessPatcher.DecryptString(35732)))
			{
				Logging.ErrorLogger.ShowMessage(App.Configuration.SettingsReader.GetConvertFolderMessage());
				btnConvertDir_Click(null, null);
				return;
			}
			else
			{
				AppHelpers.AppActions.PreparePath(txtConvertDir.Text + ProcessMemory.ProcessPatcher.DecryptString(35754));
			}
			
			// Saved where AppActions' getters and the constructor read them, for every caller.
			AppHelpers.AppActions.WriteSetting("DirOption", "DownloadFolder", DownloadDir);
			AppHelpers.AppActions.WriteSetting("DirOption", "ConvertFolder", ConvertDir);
			AppHelpers.AppActions.WriteSetting("DirOption", "DefaultFolder", GetDefaultFolder);
			// Booleans are stored through bool.ToString, as "True" or "False".
			AppHelpers.AppActions.WriteSetting("Option", "ConfirmRemoveDownload", ConfirmRemoveDownload.ToString());
			AppHelpers.AppActions.WriteSetting("Option", "ConfirmStopDownload", ConfirmStopDownload.ToString());
			AppHelpers.AppActions.WriteSetting("Option", "ConfirmRemoveConvert", ConfirmRemoveConvert.ToString());
			AppHelpers.AppActions.WriteSetting("Option", "ConfirmStopConvert", ConfirmStopConvert.ToString());
			AppHelpers.AppActions.WriteSetting("Option", "MinSysTray", MinSysTray.ToString());
			AppHelpers.AppActions.WriteSetting("Option", "ConvertAutoPlay", ConvertAutoPlay.ToString());
			// Set before Close so a caller using ShowDialog gets OK and can then read the
			// properties below.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Each property returns the current control state, not a saved copy, so it reflects edits
		/// even when OK was never pressed.
		/// </summary>
		public string DownloadDir
		{get{return txtDownloadDir.Text;}}

		public string ConvertDir
		{get{return txtConvertDir.Text;}}

		public bool ConfirmRemoveDownload
		{get{return chbConfirmRemoveDownload.Checked;}}

		public bool ConfirmStopDownload
		{get{return chbConfirmStopDownload.Checked;}}

		public bool ConfirmRemoveConvert
		{get{return chbConfirmRemoveConvert.Checked;}}

		public bool ConfirmStopConvert
		{get{return chbConfirmStopConvert.Checked;}}

		public bool MinSysTray
		{get{return chbMinSysTray.Checked;}}

		public bool ConvertAutoPlay
		{get{return chbConvertAutoPlay.Checked;}}

		/// <summary>
		/// Cancel path: it closes without calling WriteSetting, so stored settings keep their old
		/// values, though a picker may already have run PreparePath.
		/// </summary>
		private void Close_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void chbConvertAutoPlay_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Unlike the other two pickers, this one runs no CheckPath or PreparePath, and btnOK_Click
		/// does not validate it. Cancelling keeps the previous text.
		/// </summary>
		private void btnDefaultFolder_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				txtDefaultFolder.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Saved under DirOption/DefaultFolder. When that value is empty, the constructor shows the
		/// download folder instead.
		/// </summary>
		public string GetDefaultFolder
		{
			get{return this.txtDefaultFolder.Text;}
		}
		
		#region 释放资源

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, while base.Dispose runs
			// in both cases.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			this.lblDownloadDir = new System.Windows.Forms.Label();
			this.btnDownloadDir = new System.Windows.Forms.PictureBox();
			this.txtDownloadDir = new System.Windows.Forms.TextBox();
			this.btnConvertDir = new System.Windows.Forms.PictureBox();
			this.txtConvertDir = new System.Windows.Forms.TextBox();
			this.lblConvertDir = new System.Windows.Forms.Label();
			this.chbConfirmRemoveDownload = new System.Windows.Forms.CheckBox();
			this.chbConfirmStopDownload = new System.Windows.Forms.CheckBox();
			this.chbConfirmRemoveConvert = new System.Windows.Forms.CheckBox();
			this.chbConfirmStopConvert = new System.Windows.Forms.CheckBox();
			this.chbMinSysTray = new System.Windows.Forms.CheckBox();
			this.btnCancel = new Controls.ImageButton();
			this.btnOK = new Controls.ImageButton();
			this.chbConvertAutoPlay = new System.Windows.Forms.CheckBox();
			this.btnDefaultFolder = new System.Windows.Forms.PictureBox();
			this.lblDefaultFolder = new System.Windows.Forms.Label();
			this.txtDefaultFolder = new System.Windows.Forms.TextBox();
			this.panBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnDownloadDir)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnConvertDir)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDefaultFolder)).BeginInit();
			this.SuspendLayout();
			// 
			// labTitle
			// 
			this.labTitle.AccessibleDescription = "窗体：标题";
			this.labTitle.Size = new System.Drawing.Size(55, 16);
			this.labTitle.Text = "选项设置";
			// 
			// panBottom
			// 
			this.panBottom.Controls.Add(this.btnCancel);
			this.panBottom.Controls.Add(this.btnOK);
			this.panBottom.Location = new System.Drawing.Point(0, 288);
			this.panBottom.Size = new System.Drawing.Size(443, 46);
			this.panBottom.TabIndex = 4;
			// 
			// lblDownloadDir
			// 
			this.lblDownloadDir.AccessibleDescription = "窗体：标题";
			this.lblDownloadDir.AutoSize = true;
			this.lblDownloadDir.BackColor = System.Drawing.Color.Transparent;
			this.lblDownloadDir.Font = new System.Drawing.Font("宋体", 8.75F);
			this.lblDownloadDir.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(34)), ((System.Byte)(115)), ((System.Byte)(166)));
			this.lblDownloadDir.Location = new System.Drawing.Point(19, 57);
			this.lblDownloadDir.Name = "lblDownloadDir";
			this.lblDownloadDir.Size = new System.Drawing.Size(118, 14);
			this.lblDownloadDir.TabIndex = 23;
			this.lblDownloadDir.Text = "下载文件保存路径：";
			// 
			// btnDownloadDir
			// 
			this.btnDownloadDir.BackColor = System.Drawing.Color.Transparent;
			this.btnDownloadDir.Image = ((System.Drawing.Image)(resources.GetObject("btnDownloadDir.Image")));
			this.btnDownloadDir.Location = new System.Drawing.Point(402, 57);
			this.btnDownloadDir.Name = "btnDownloadDir";
			this.btnDownloadDir.Size = new System.Drawing.Size(16, 16);
			this.btnDownloadDir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnDownloadDir.TabIndex = 1;
			this.btnDownloadDir.TabStop = false;
			this.btnDownloadDir.Click += new System.EventHandler(this.btnDownloadDir_Click);
			// 
			// txtDownloadDir
			// 
			this.txtDownloadDir.BackColor = System.Drawing.Color.White;
			this.txtDownloadDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDownloadDir.Location = new System.Drawing.Point(146, 55);
			this.txtDownloadDir.Name = "txtDownloadDir";
			this.txtDownloadDir.ReadOnly = true;
			this.txtDownloadDir.Size = new System.Drawing.Size(275, 22);
			this.txtDownloadDir.TabIndex = 0;
			// 
			// btnConvertDir
			// 
			this.btnConvertDir.BackColor = System.Drawing.Color.Transparent;
			this.btnConvertDir.Image = ((System.Drawing.Image)(resources.GetObject("btnConvertDir.Image")));
			this.btnConvertDir.Location = new System.Drawing.Point(401, 85);
			this.btnConvertDir.Name = "btnConvertDir";
			this.btnConvertDir.Size = new System.Drawing.Size(16, 16);
			this.btnConvertDir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnConvertDir.TabIndex = 1;
			this.btnConvertDir.TabStop = false;
			this.btnConvertDir.Click += new System.EventHandler(this.btnConvertDir_Click);
			// 
			// txtConvertDir
			// 
			this.txtConvertDir.BackColor = System.Drawing.Color.White;
			this.txtConvertDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtConvertDir.Location = new System.Drawing.Point(146, 83);
			this.txtConvertDir.Name = "txtConvertDir";
			this.txtConvertDir.ReadOnly = true;
			this.txtConvertDir.Size = new System.Drawing.Size(274, 22);
			this.txtConvertDir.TabIndex = 1;
			// 
			// lblConvertDir
			// 
			this.lblConvertDir.AccessibleDescription = "窗体：标题";
			this.lblConvertDir.AutoSize = true;
			this.lblConvertDir.BackColor = System.Drawing.Color.Transparent;
			this.lblConvertDir.Font = new System.Drawing.Font("宋体", 8.75F);
			this.lblConvertDir.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(34)), ((System.Byte)(115)), ((System.Byte)(166)));
			this.lblConvertDir.Location = new System.Drawing.Point(19, 86);
			this.lblConvertDir.Name = "lblConvertDir";
			this.lblConvertDir.Size = new System.Drawing.Size(107, 14);
			this.lblConvertDir.TabIndex = 23;
			this.lblConvertDir.Text = "转换文件保存路径：";
			// 
			// chbConfirmRemoveDownload
			// 
			this.chbConfirmRemoveDownload.AccessibleDescription = "窗体：工具栏下载管理";
			this.chbConfirmRemoveDownload.AutoSize = true;
			this.chbConfirmRemoveDownload.Checked = true;
			this.chbConfirmRemoveDownload.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbConfirmRemoveDownload.Location = new System.Drawing.Point(22, 163);
			this.chbConfirmRemoveDownload.Name = "chbConfirmRemoveDownload";
			this.chbConfirmRemoveDownload.Size = new System.Drawing.Size(249, 18);
			this.chbConfirmRemoveDownload.TabIndex = 1;
			this.chbConfirmRemoveDownload.Text = "删除 [下载] 选项卡中的文件时，进行提示(&C)";
			this.chbConfirmRemoveDownload.UseVisualStyleBackColor = true;
			// 
			// chbConfirmStopDownload
			// 
			this.chbConfirmStopDownload.AccessibleDescription = "窗体：工具栏下载管理";
			this.chbConfirmStopDownload.AutoSize = true;
			this.chbConfirmStopDownload.Checked = true;
			this.chbConfirmStopDownload.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbConfirmStopDownload.Location = new System.Drawing.Point(22, 187);
			this.chbConfirmStopDownload.Name = "chbConfirmStopDownload";
			this.chbConfirmStopDownload.Size = new System.Drawing.Size(192, 18);
			this.chbConfirmStopDownload.TabIndex = 2;
			this.chbConfirmStopDownload.Text = "停止下载任务时，进行提示(&D) ";
			this.chbConfirmStopDownload.UseVisualStyleBackColor = true;
			// 
			// chbConfirmRemoveConvert
			// 
			this.chbConfirmRemoveConvert.AccessibleDescription = "窗体：工具栏下载管理";
			this.chbConfirmRemoveConvert.AutoSize = true;
			this.chbConfirmRemoveConvert.Checked = true;
			this.chbConfirmRemoveConvert.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbConfirmRemoveConvert.Location = new System.Drawing.Point(22, 211);
			this.chbConfirmRemoveConvert.Name = "chbConfirmRemoveConvert";
			this.chbConfirmRemoveConvert.Size = new System.Drawing.Size(238, 18);
			this.chbConfirmRemoveConvert.TabIndex = 3;
			this.chbConfirmRemoveConvert.Text = "删除 [转换完成] 中的文件时，进行提示(&E)";
			this.chbConfirmRemoveConvert.UseVisualStyleBackColor = true;
			// 
			// chbConfirmStopConvert
			// 
			this.chbConfirmStopConvert.AccessibleDescription = "窗体：工具栏下载管理";
			this.chbConfirmStopConvert.AutoSize = true;
			this.chbConfirmStopConvert.Checked = true;
			this.chbConfirmStopConvert.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbConfirmStopConvert.Location = new System.Drawing.Point(22, 235);
			this.chbConfirmStopConvert.Name = "chbConfirmStopConvert";
			this.chbConfirmStopConvert.Size = new System.Drawing.Size(181, 18);
			this.chbConfirmStopConvert.TabIndex = 4;
			this.chbConfirmStopConvert.Text = "停止文件转换任务时，进行提示(&F)";
			this.chbConfirmStopConvert.UseVisualStyleBackColor = true;
			// 
			// chbMinSysTray
			// 
			this.chbMinSysTray.AccessibleDescription = "窗体：设置区分隔框";
			this.chbMinSysTray.AutoSize = true;
			this.chbMinSysTray.Checked = true;
			this.chbMinSysTray.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbMinSysTray.Font = new System.Drawing.Font("宋体", 8.75F);
			this.chbMinSysTray.Location = new System.Drawing.Point(22, 259);
			this.chbMinSysTray.Name = "chbMinSysTray";
			this.chbMinSysTray.Size = new System.Drawing.Size(153, 18);
			this.chbMinSysTray.TabIndex = 5;
			this.chbMinSysTray.Text = "最小化时，隐藏到系统托盘";
			this.chbMinSysTray.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = "窗体：工具栏下载管理";
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.TextFont = new System.Drawing.Font("宋体", 9.75F);
			this.btnCancel.Image = Properties.Resources.btn_bg_d;
			this.btnCancel.ImageAlignment = 0;
			this.btnCancel.Location = new System.Drawing.Point(292, 10);
			this.btnCancel.Name = "cancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 27);
			this.btnCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnCancel.TabIndex = 26;
			this.btnCancel.TabStop = false;
			this.btnCancel.Text = "取消(&X)";
			this.btnCancel.ShowText = true;
			this.btnCancel.Click += new System.EventHandler(this.Close_Click);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = "窗体：工具栏下载管理";
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.TextFont = new System.Drawing.Font("宋体", 9.75F);
			this.btnOK.Image = Properties.Resources.btn_bg_d;
			this.btnOK.ImageAlignment = 0;
			this.btnOK.Location = new System.Drawing.Point(160, 10);
			this.btnOK.Name = "ok";
			this.btnOK.Size = new System.Drawing.Size(100, 27);
			this.btnOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnOK.TabIndex = 25;
			this.btnOK.TabStop = false;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.ShowText = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// chbConvertAutoPlay
			// 
			this.chbConvertAutoPlay.AccessibleDescription = "窗体：工具栏下载管理";
			this.chbConvertAutoPlay.AutoSize = true;
			this.chbConvertAutoPlay.Checked = true;
			this.chbConvertAutoPlay.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbConvertAutoPlay.Font = new System.Drawing.Font("宋体", 8.75F);
			this.chbConvertAutoPlay.Location = new System.Drawing.Point(22, 139);
			this.chbConvertAutoPlay.Name = "chbConvertAutoPlay";
			this.chbConvertAutoPlay.Size = new System.Drawing.Size(258, 18);
			this.chbConvertAutoPlay.TabIndex = 0;
			this.chbConvertAutoPlay.Text = "当转换完成后，自动播放转换完成的文件(&A)";
			this.chbConvertAutoPlay.UseVisualStyleBackColor = true;
			this.chbConvertAutoPlay.CheckedChanged += new System.EventHandler(this.chbConvertAutoPlay_CheckedChanged);
			// 
			// btnDefaultFolder
			// 
			this.btnDefaultFolder.BackColor = System.Drawing.Color.Transparent;
			this.btnDefaultFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnDefaultFolder.Image")));
			this.btnDefaultFolder.Location = new System.Drawing.Point(402, 114);
			this.btnDefaultFolder.Name = "btnDefaultFolder";
			this.btnDefaultFolder.Size = new System.Drawing.Size(16, 16);
			this.btnDefaultFolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnDefaultFolder.TabIndex = 28;
			this.btnDefaultFolder.TabStop = false;
			this.btnDefaultFolder.Click += new System.EventHandler(this.btnDefaultFolder_Click);
			// 
			// lblDefaultFolder
			// 
			this.lblDefaultFolder.AccessibleDescription = "窗体：标题";
			this.lblDefaultFolder.AutoSize = true;
			this.lblDefaultFolder.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultFolder.Font = new System.Drawing.Font("宋体", 8.75F);
			this.lblDefaultFolder.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(34)), ((System.Byte)(115)), ((System.Byte)(166)));
			this.lblDefaultFolder.Location = new System.Drawing.Point(19, 114);
			this.lblDefaultFolder.Name = "lblConvertDir";
			this.lblDefaultFolder.Size = new System.Drawing.Size(94, 14);
			this.lblDefaultFolder.TabIndex = 29;
			this.lblDefaultFolder.Text = "默认操作目录：";
			// 
			// txtDefaultFolder
			// 
			this.txtDefaultFolder.BackColor = System.Drawing.Color.White;
			this.txtDefaultFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDefaultFolder.Location = new System.Drawing.Point(146, 111);
			this.txtDefaultFolder.Name = "txtDefaultFolder";
			this.txtDefaultFolder.ReadOnly = true;
			this.txtDefaultFolder.Size = new System.Drawing.Size(274, 22);
			this.txtDefaultFolder.TabIndex = 2;
			// 
			// OptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.ClientSize = new System.Drawing.Size(443, 334);
			this.Controls.Add(this.btnDefaultFolder);
			this.Controls.Add(this.lblDefaultFolder);
			this.Controls.Add(this.txtDefaultFolder);
			this.Controls.Add(this.btnDownloadDir);
			this.Controls.Add(this.btnConvertDir);
			this.Controls.Add(this.txtDownloadDir);
			this.Controls.Add(this.chbConvertAutoPlay);
			this.Controls.Add(this.txtConvertDir);
			this.Controls.Add(this.chbMinSysTray);
			this.Controls.Add(this.chbConfirmRemoveConvert);
			this.Controls.Add(this.chbConfirmRemoveDownload);
			this.Controls.Add(this.chbConfirmStopConvert);
			this.Controls.Add(this.chbConfirmStopDownload);
			this.Controls.Add(this.lblConvertDir);
			this.Controls.Add(this.lblDownloadDir);
			this.Name = "OptionsForm";
			this.Controls.SetChildIndex(this.panBottom, 0);
			this.Controls.SetChildIndex(this.lblDownloadDir, 0);
			this.Controls.SetChildIndex(this.lblConvertDir, 0);
			this.Controls.SetChildIndex(this.chbConfirmStopDownload, 0);
			this.Controls.SetChildIndex(this.chbConfirmStopConvert, 0);
			this.Controls.SetChildIndex(this.chbConfirmRemoveDownload, 0);
			this.Controls.SetChildIndex(this.chbConfirmRemoveConvert, 0);
			this.Controls.SetChildIndex(this.chbMinSysTray, 0);
			this.Controls.SetChildIndex(this.txtConvertDir, 0);
			this.Controls.SetChildIndex(this.chbConvertAutoPlay, 0);
			this.Controls.SetChildIndex(this.txtDownloadDir, 0);
			this.Controls.SetChildIndex(this.btnConvertDir, 0);
			this.Controls.SetChildIndex(this.btnDownloadDir, 0);
			this.Controls.SetChildIndex(this.txtDefaultFolder, 0);
			this.Controls.SetChildIndex(this.lblDefaultFolder, 0);
			this.Controls.SetChildIndex(this.btnDefaultFolder, 0);
			this.panBottom.ResumeLayout(false);
			this.panBottom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnDownloadDir)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnConvertDir)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDefaultFolder)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
