/*
 * Plays one media file in a window that holds an embedded MediaPlayer control and a bottom control
 * panel. The constructor reads the file's duration and frame size through MediaInfoReader, sizes
 * the window from them and closes the reader. The play/pause button and the stop button move
 * playback between the Stop, Playing and Pause values held in mPlayMediaState. A one-second timer
 * advances elapsedtime and the slider. Dragging the slider holds the timer back, and releasing it
 * seeks the player.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MediaInfoLib;
using MediaButtons;
using TimeFormatting;


namespace DALTEDOR
{
	public class PlayMediaForm : Form
	{
		#region// 变量
		/// <summary>
		/// Shared by the button, slider and timer handlers to decide what a click or a release
		/// does.
		/// </summary>
		private PlayMediaState mPlayMediaState = PlayMediaState.Stop;
		private string mTitle = "DALTEDOR 媒体播放";
		private string mFileName="";
		private MediaInfoReader mMediaInfo;
		private string mTime;
		/// <summary>
		/// True from a slider MouseDown until the next MouseUp.
		/// </summary>
		private bool drag = false;
		/// <summary>
		/// Increased by one on each timer tick, set from the slider on a seek, and compared with
		/// lengthtimes to detect the end.
		/// </summary>
		private int elapsedtime = 0;
		private int lengthtimes = 0;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelReadTime;
		private ColorSlider mTimeSlider;
		private System.Windows.Forms.PictureBox picStop;
		private System.Windows.Forms.Panel panelControl;
		private System.Windows.Forms.Timer VideoTimer;
		private System.Windows.Forms.Label labelTotal;
		public MediaPlayer mediaPlayer1;
		private PlayButton picStatus;
		#endregion
		public PlayMediaForm(string strFileName)
		{
			InitializeComponent();
			try
			{
				this.Text = mTitle;
				mFileName = strFileName;
				mMediaInfo = new MediaInfoReader();
				// Must run before FitToMedia, which reads width and height from the file loaded
				// here. Any exception is logged and the remaining steps are skipped.
				this.LoadMediaInfo();
				//放大窗体来适应要播放的媒体大小
				this.FitToMedia(mFileName);
				this.mMediaInfo.Close();
				this.Resize += new EventHandler(this.PlayMediaForm_Resize);
				this.InitStopButtonImages();
				this.picStop.Enabled = false;
			}
			catch (Exception ex)
			{
				Logging.ErrorLogger.Log(mTitle, ex.ToString());
			}

		}
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Closing the window also stops the player and the timer.
			Stop();
			base.OnFormClosed(e);
		}
		private void InitStopButtonImages()
		{
			// Gives picStop separate images for mouse down, enter, leave and up.
			Builders.HoverImageHandler buttonCommon = new Builders.HoverImageHandler(this.picStop);
			buttonCommon.SetMouseDownImage(Properties.Resources.GetPlayerStopNormal());
			buttonCommon.SetMouseEnterImage(Properties.Resources.GetPlayerStopHover());
			buttonCommon.SetMouseLeaveImage(Properties.Resources.GetPlayerStopNormal());
			buttonCommon.SetMouseUpImage(Properties.Resources.GetPlayerStopNormal());
		}
		public void LoadMediaInfo()
		{
			mMediaInfo.Open(mFileName);
			string duration = mMediaInfo.GetInfo(MediaInfoReader.InfoKind.Duration);
			// An empty duration leaves the size and time labels unchanged, and the slider range
			// becomes 0..0.
			if (duration.Length < 1)
			{
				lengthtimes = 0;
				mTime = "00:00:00";
			}
			else
			{
				// Non-numeric text throws here. The constructor's catch logs it and skips the rest
				// of the setup.
				lengthtimes = Convert.ToInt32(duration);
				mTime = DurationFormatter.FormatDuration(lengthtimes);
				this.labelTotal.Text = "视频大小:" + mMediaInfo.GetInfo(MediaInfoReader.InfoKind.Width).ToString() + " X " + mMediaInfo.GetInfo(MediaInfoReader.InfoKind.Height).ToString();
				this.labelReadTime.Text = "视频时长： " + mTime;
			}
			// The slider range is 0..lengthtimes, the same scale that elapsedtime counts in.
			this.mTimeSlider.Maximum = lengthtimes;
			this.mTimeSlider.Value = 0;
		}
		public void Play()
		{
			try
			{
				mediaPlayer1.Show();
				Text = AppHelpers.AppActions.GetFileTitle(mFileName);
				// The timer starts before the player does. If Play fails, the Stop call in the
				// catch stops the timer again.
				VideoTimer.Start();
				elapsedtime = 0;
				mediaPlayer1.Duration = lengthtimes;
				// A false result is turned into an exception so that the catch path resets the
				// form.
				if (!mediaPlayer1.Play(mFileName, mediaPlayer1.IsVideo))
					throw new System.IO.IOException(mFileName);
				mTimeSlider.Enabled = true;
				mTimeSlider.Cursor = Cursors.Hand;
				mPlayMediaState = PlayMediaState.Playing;
				picStatus.SetState(mPlayMediaState);
				picStop.Enabled = true;
			}
			catch (Exception ex)
			{
				// Nothing plays: the timer, slider and state go back to Stop.
				Logging.ErrorLogger.Log(mTitle, ex.ToString());
				Stop();
			}
		}
		public void Resume()
		{
			mediaPlayer1.Resume();
		}
		public void Pause()
		{
			mediaPlayer1.Pause();
		}
		public void Stop()
		{
			mediaPlayer1.Hide();
			mediaPlayer1.Stop();
			this.Text = mTitle;
			picStop.Enabled = false;
			VideoTimer.Stop();
			mPlayMediaState = PlayMediaState.Stop;
			picStatus.SetState(mPlayMediaState);
			mTimeSlider.Enabled = false;
			mTimeSlider.Value = 0;
			mTimeSlider.Cursor = Cursors.Default;
		}
	    //取大小
		private void FitToMedia(string filename)
		{
			Size size = this.GetMediaSize(filename);
			// Worked example: a 640x360 media gives a window of 646x464.
			this.Size = (new Size(size.Width + 6, size.Height + 100 + 4));
		}
	    //用来取媒体宽高然后释放
		private Size GetMediaSize(string filename)
		{
			// Text that is not a number, or that falls outside the Int16 range, throws.
			int width = System.Convert.ToInt16(mMediaInfo.GetInfo(MediaInfoReader.InfoKind.Width));
			int height = System.Convert.ToInt16(mMediaInfo.GetInfo(MediaInfoReader.InfoKind.Height));
			mMediaInfo.Close();
			return new Size(width, height);
		}
		protected void PlayMediaForm_Resize(object sender, EventArgs e)
		{
			Size size = new Size(mediaPlayer1.Width, mediaPlayer1.Height);
			// Keeps the player area at least 240x180. For example, a 200-pixel-wide player makes
			// the form 246 wide.
			if (size.Width < 240)
			{
				// Unhooking the handler stops the Width assignment from calling this handler
				// again.
				this.Resize -= new EventHandler(PlayMediaForm_Resize);
				size.Width = 240;
				this.Width = (size.Width + 6);
				this.Resize += new EventHandler(PlayMediaForm_Resize);
			}
			if (size.Height < 180)
			{
				this.Resize -= new EventHandler(PlayMediaForm_Resize);
				size.Height = 180;
				this.Height = (size.Height + 100 + 4);
				this.Resize += new EventHandler(PlayMediaForm_Resize);
			}
		}
		private void OnMouseDown(object sender, MouseEventArgs e)
	    {
			drag = true;
			if (mPlayMediaState == PlayMediaState.Playing)
			{
				// Stops timer ticks from overwriting the slider value while the user drags it.
				this.VideoTimer.Stop();
			}
		}
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (drag)
			{
				drag = false;
				// While paused, no seek happens here; picStatus_Click compares elapsedtime with the
				// slider when play resumes.
				if (mPlayMediaState == PlayMediaState.Playing)
				{
					this.elapsedtime = this.mTimeSlider.Value;
					this.SeekToElapsed();
					VideoTimer.Start();
				}
			}
		}
		private void SeekToElapsed()
		{
            this.mediaPlayer1.SeekVideo(this.elapsedtime);
		}
		private void picStatus_Click(object sender, EventArgs e)
		{
			if (this.mPlayMediaState == PlayMediaState.Stop)
			{
				// Play sets the state again and restores Stop if it fails.
				this.mPlayMediaState = PlayMediaState.Playing;
				this.Play();
			}
			else if (this.mPlayMediaState == PlayMediaState.Pause)
			{
				this.VideoTimer.Start();
				this.mPlayMediaState = PlayMediaState.Playing;
				// If the slider did not move during the pause, resume in place; otherwise seek to
				// the new position and resume there.
				if (this.elapsedtime == this.mTimeSlider.Value)
				{
					this.Resume();
				}
				else
				{
					this.elapsedtime = this.mTimeSlider.Value;
					this.mediaPlayer1.SeekVideo(this.elapsedtime);
					this.Resume();
				}
			}
			else if (this.mPlayMediaState == PlayMediaState.Playing)
			{
				// Freezes elapsedtime so that a resume can tell whether the slider moved.
				VideoTimer.Stop();
				this.mPlayMediaState = PlayMediaState.Pause;
				this.Pause();
				
			}
			this.picStatus.SetState(this.mPlayMediaState);
		}
		/// <summary>
		/// Wired to picStop.Click, which is enabled only while playing.
		/// </summary>
		private void picStop_Click(object sender, EventArgs e)
		{       
		    if (this.mPlayMediaState != PlayMediaState.Stop)
			{
				this.Stop();
		    }
		}
		private void VideoTimer_Tick(object sender, EventArgs e)
		{
			try
			{
			    // With lengthtimes 3, the first two ticks move the slider to 1 and then 2. The
			    // third tick reaches 3 and calls Stop, which puts the slider back to 0. With
			    // lengthtimes 0, the first tick stops playback.
			    this.elapsedtime = this.elapsedtime + 1;
			    if (this.elapsedtime >= this.lengthtimes)
			    {
				    this.VideoTimer.Enabled = false;
				    this.Stop();
			    }
			    else
			    {
                    mTimeSlider.Value = this.elapsedtime;
			    }
				this.RefreshStatus();
			}
			catch (System.Exception)
			{
			   
			}
		}
		private void RefreshStatus()
		{
		 
		}
		private void mTimeSlider_ValueChanged(object sender, EventArgs e)
		{
			// Shows the slider position next to the total time. It runs for timer ticks, for drags
			// and for Stop's reset to 0.
			labelReadTime.Text = "视频时长：" + DurationFormatter.FormatDuration(this.mTimeSlider.Value) + "      " + this.mTime;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout: the player fills the window above a 70-pixel panel docked at the
		/// bottom. It also sets the timer to 1000 ms and wires the button, slider and timer
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayMediaForm));
            this.labelReadTime = new System.Windows.Forms.Label();
            this.panelControl = new System.Windows.Forms.Panel();
            this.labelTotal = new System.Windows.Forms.Label();
            this.picStop = new System.Windows.Forms.PictureBox();
            this.VideoTimer = new System.Windows.Forms.Timer(this.components);
            this.mediaPlayer1 = new DALTEDOR.MediaPlayer();
            this.picStatus = new MediaButtons.PlayButton();
            this.mTimeSlider = new ColorSlider();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // labelReadTime
            // 
            this.labelReadTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelReadTime.AutoSize = true;
            this.labelReadTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(115)))), ((int)(((byte)(166)))));
            this.labelReadTime.Location = new System.Drawing.Point(379, 41);
            this.labelReadTime.Name = "labelReadTime";
            this.labelReadTime.Size = new System.Drawing.Size(173, 12);
            this.labelReadTime.TabIndex = 40;
            this.labelReadTime.Text = "视频时长：00:00:00      00:00:00";
            // 
            // panelControl
            // 
            this.panelControl.BackColor = System.Drawing.SystemColors.Control;
            this.panelControl.Controls.Add(this.picStatus);
            this.panelControl.Controls.Add(this.labelTotal);
            this.panelControl.Controls.Add(this.picStop);
            this.panelControl.Controls.Add(this.labelReadTime);
            this.panelControl.Controls.Add(this.mTimeSlider);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl.Location = new System.Drawing.Point(0, 321);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(566, 70);
            this.panelControl.TabIndex = 41;
            // 
            // labelTotal
            // 
            this.labelTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(115)))), ((int)(((byte)(166)))));
            this.labelTotal.Location = new System.Drawing.Point(270, 41);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(103, 12);
            this.labelTotal.TabIndex = 41;
            this.labelTotal.Text = "视频大小：00 X 00";
            this.labelTotal.Visible = false;
            // 
            // picStop
            // 
            this.picStop.Enabled = false;
            this.picStop.Image = DALTEDOR.Properties.Resources.GetPlayerStopNormal();
            this.picStop.Location = new System.Drawing.Point(37, 33);
            this.picStop.Name = "picStop";
            this.picStop.Size = new System.Drawing.Size(25, 27);
            this.picStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picStop.TabIndex = 37;
            this.picStop.TabStop = false;
            this.picStop.Click += new System.EventHandler(this.picStop_Click);
            // 
            // VideoTimer
            // 
            this.VideoTimer.Interval = 1000;
            this.VideoTimer.Tick += new System.EventHandler(this.VideoTimer_Tick);
            // 
            // mediaPlayer1
            // 
            this.mediaPlayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaPlayer1.Location = new System.Drawing.Point(0, 0);
            this.mediaPlayer1.Name = "mediaPlayer1";
            this.mediaPlayer1.Size = new System.Drawing.Size(566, 321);
            this.mediaPlayer1.TabIndex = 42;
            // 
            // picStatus
            // 
            this.picStatus.Image = ((System.Drawing.Image)(resources.GetObject("picStatus.Image")));
            this.picStatus.Location = new System.Drawing.Point(12, 33);
            this.picStatus.Name = "picStatus";
            this.picStatus.SetState(DALTEDOR.PlayMediaState.Stop);
            this.picStatus.Size = new System.Drawing.Size(25, 27);
            this.picStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picStatus.TabIndex = 42;
            this.picStatus.TabStop = false;
            this.picStatus.Click += new System.EventHandler(this.picStatus_Click);
            // 
            // mTimeSlider
            // 
            this.mTimeSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeSlider.BackColor = System.Drawing.Color.Transparent;
            this.mTimeSlider.BarInnerColor = System.Drawing.Color.LightGray;
            this.mTimeSlider.BarOuterColor = System.Drawing.Color.Silver;
            this.mTimeSlider.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.mTimeSlider.ElapsedInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(101)))), ((int)(((byte)(144)))));
            this.mTimeSlider.ElapsedOuterColor = System.Drawing.Color.SkyBlue;
            this.mTimeSlider.Enabled = false;
            this.mTimeSlider.LargeChange = ((uint)(1u));
            this.mTimeSlider.Location = new System.Drawing.Point(12, 13);
            this.mTimeSlider.Name = "mTimeSlider";
            this.mTimeSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mTimeSlider.Size = new System.Drawing.Size(542, 17);
            this.mTimeSlider.SmallChange = ((uint)(0u));
            this.mTimeSlider.TabIndex = 39;
            this.mTimeSlider.ThumbInnerColor = System.Drawing.Color.LightGray;
            this.mTimeSlider.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
            this.mTimeSlider.ThumbSize = 8;
            this.mTimeSlider.Value = 0;
            this.mTimeSlider.ValueChanged += new System.EventHandler(this.mTimeSlider_ValueChanged);
            this.mTimeSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.mTimeSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // PlayMediaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(566, 391);
            this.Controls.Add(this.mediaPlayer1);
            this.Controls.Add(this.panelControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PlayMediaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DALTEDOR 媒体播放";
            this.TopMost = true;
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
