/*
 * A Windows Forms user control that plays one audio or video file at a time through a DVDLib
 * output window and keeps its own count of playback seconds. A startup timer creates and docks the
 * output window on its first tick. After that, Play, Pause, Resume, Stop and SeekVideo drive the
 * window and move m_PlayMediaState between Stop, Playing and Pause. The position is counted by a
 * one-second clock, not read back from the library, so the caller must set Duration before
 * playing; with Duration at 0, the first tick stops playback. Play raises PlayEvent, each clock
 * tick raises ShowPosition, and Stop raises StopEvent after the application-level stopped
 * notification.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using RegHtml;
using ProcessMemory;
using RegHtmlFlv;

namespace DALTEDOR
{
    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// 视频播放器
    /// </summary>
    public class VideoPlayer : System.Windows.Forms.UserControl
    {
        #region 成员变量

        /// <summary>
        /// Stays null until InitLib runs. A Play call made before that throws inside Play's try
        /// block, so Play returns false.
        /// </summary>
        private DVDLib.OutputWindow m_outputWindow = null;
        /// <summary>
        /// Guards InitLib so the output window is created, hooked up and added to Controls at most
        /// once.
        /// </summary>
        private bool m_bInitDVDLibSuccess = false;
        /// <summary>
        /// One-shot startup timer. It is enabled in InitializeComponent and stops itself on its
        /// first tick before calling InitLib.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        /// <summary>
        /// Playback clock. Its 1000 ms interval means each tick adds one second to m_CurPos. It
        /// runs only while the state is Playing.
        /// </summary>
        private System.Windows.Forms.Timer m_clockTime;
        /// <summary>
        /// Play sets this to Audio or Video; it stays None until a Play call gets that far.
        /// </summary>
        public PlayMediaType m_PlayMediaType = PlayMediaType.None;
        public PlayMediaState m_PlayMediaState = PlayMediaState.Stop;
        public delegate void StopDelegate(PlayMediaType ePlayMediaType);
        private StopDelegate m_StopEvent;
        public delegate void PlayDelegate(PlayMediaType ePlayMediaType,bool bIsVideo);
        private PlayDelegate m_PlayEvent;
        private EventHandler m_ShowPositionEvent;
        private EventHandler m_ShowTimeEvent;
        /// <summary>
        /// Chooses between playAudio and playVideo in Play.
        /// </summary>
        private bool m_bIsVideo = true; //是否播放视频文件
        /// <summary>
        /// Stored trimmed and lower-cased, and that form is what gets passed to the output window.
        /// </summary>
        private string m_PlayFileName;
        /// <summary>
        /// Length in seconds. It is supplied only through the Duration setter and compared against
        /// m_CurPos to end playback.
        /// </summary>
        private int m_Duration = 0;
        /// <summary>
        /// Seconds played. Play and Stop reset it to 0, SeekVideo overwrites it, and each clock
        /// tick increments it.
        /// </summary>
        private int m_CurPos = 0;
        private string m_strCurPlayTime;
        /// <summary>
        /// Row of the item being played, kept for the caller. This class only stores it and returns
        /// it.
        /// </summary>
        private DataGridViewRow m_CurrentRowView = null;
        private System.ComponentModel.IContainer components;

        #endregion

        #region 构造函数

        public VideoPlayer()
        {
            // Creates both timers. Because m_Timer starts enabled, output-window setup is deferred
            // until the message loop delivers the first tick.
            InitializeComponent();
        }
        /// <summary>
        /// Returns null before InitLib has run.
        /// </summary>
        public DVDLib.OutputWindow GetOutputWindow
        {
            get { return m_outputWindow; }
        }

        /// <summary>
        /// 当窗体对象创建时触发
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// 定时
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick one-shot, so InitLib is reached only once from the
            // timer.
            m_Timer.Stop();
            InitLib();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public void InitLib()
        {
            // Lets InitLib be called directly and from the startup timer without creating a second
            // output window.
            if (m_bInitDVDLibSuccess==true)
            {
                return;
            }

            m_outputWindow = new DVDLib.OutputWindow();
            // Kept hidden until Play shows it; Stop hides it again.
            m_outputWindow.Enabled = false;
            m_outputWindow.Visible = false;
            m_outputWindow.PlayEvent += new DVDLib.OutputWindow.PlayEventDelegate(filterInfoList_PlayEvent);
            m_outputWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            // The library is initialised before the window joins Controls and is brought to the
            // front over sibling controls.
            m_outputWindow.init();
            this.Controls.Add(m_outputWindow);
            m_outputWindow.BringToFront();

            m_bInitDVDLibSuccess = true;
        }

        /// <summary>
        /// 当播放指定的视频/音频文件时
        /// </summary>
        private void filterInfoList_PlayEvent(object sender, EventArgs e)
        {
            Thread.Sleep(200); //为了让DVDLib刷新进度条信息,因此在这里延时一下,如果不加延时,就会造成有时进度条显示不正常的问题
        }

        #endregion

        #region 公共属性和事件

        /// <summary>
        /// 当停止播放视频时触发
        /// </summary>
        public event StopDelegate StopEvent
        {
            add { m_StopEvent += value; }
            remove { m_StopEvent -= value; }
        }

        /// <summary>
        /// 当播放指定的视频/音频文件时触发
        /// </summary>
        public event PlayDelegate PlayEvent
        {
            add { m_PlayEvent += value; }
            remove { m_PlayEvent -= value; }
        }

        /// <summary>
        /// 当播放器改变位置时触发
        /// </summary>
        /// <remarks>主要用于外界更新进度条</remarks>
        public event EventHandler ShowPosition
        {
            add { m_ShowPositionEvent += value; }
            remove { m_ShowPositionEvent -= value; }
        }

        /// <summary>
        /// 当播放器播放时间发生变化时触发
        /// </summary>
        public event EventHandler ShowTime
        {
            add { m_ShowTimeEvent += value; }
            remove { m_ShowTimeEvent -= value; }
        }

        /// <summary>
        /// 开始播放
        /// </summary>
        /// <param name="fileName">播放的音频/视频文件名(全名)</param>
        /// <param name="bIsVideo">指定播放的是视频还是音频</param>
        public bool Play(string fileName, bool bIsVideo)
        {
            bool bResult = false;

            // Stops any current playback first, so StopEvent fires for the old item before the new
            // one starts.
            if (m_PlayMediaState != PlayMediaState.Stop)
            {
                Stop();
            }
            
            m_PlayMediaState = PlayMediaState.Stop;
            // Runs outside the try block, so a null fileName throws to the caller instead of
            // returning false.
            m_PlayFileName = fileName.Trim().ToLower();
            m_bIsVideo = bIsVideo;

            try
            {
                if (m_bIsVideo == false)
                {
                    PlayAudio(m_PlayFileName);
                    m_PlayMediaType = PlayMediaType.Audio;
                }
                else
                {
                    PlayVideo(m_PlayFileName);
                    m_PlayMediaType = PlayMediaType.Video;
                }
                // Reached only if the play call did not throw, so the window is never shown for a
                // file that failed to start.
                m_outputWindow.Visible = true;
                m_CurPos = 0;
                m_clockTime.Start();
                m_PlayMediaState = PlayMediaState.Playing;
                if (m_PlayEvent != null)
                {
                    m_PlayEvent(m_PlayMediaType, m_bIsVideo);
                }
                bResult = true;
            }
            catch (System.Exception )
            {                
                // If playAudio or playVideo threw, the state is still Stop, so this Stop returns
                // at once and no StopEvent fires. If a PlayEvent handler threw, the state is
                // Playing and Stop runs in full.
                Stop();
            }

            return bResult;
        }

        /// <summary>
        /// 播放音频
        /// </summary>
        /// <param name="fileName">全名</param>
        private void PlayAudio(string fileName)
        {
            // Passes the field rather than the parameter; from Play both hold the same trimmed,
            // lower-cased name.
            m_outputWindow.playAudio(m_PlayFileName);
        }

        /// <summary>
        /// 播放视频
        /// </summary>
        /// <param name="fileName">全名</param>
        private void PlayVideo(string fileName)
        {
           m_outputWindow.playVideo(m_PlayFileName);
        }

        /// <summary>
        /// 关闭当前视频
        /// </summary>
        private void CloseVideo()
        {

        }

        /// <summary>
        /// 当暂停后继续播放
        /// </summary>
        public void Resume()
        {
            // Resumes only from Pause; calls while Playing or stopped do nothing.
            if (m_PlayMediaState!= PlayMediaState.Pause)
            {
                return;
            }
            
            m_clockTime.Start();
            switch (m_PlayMediaType)
            {
                case PlayMediaType.Audio:
                    m_outputWindow.play();
                    break;
                case PlayMediaType.Video:
                    m_outputWindow.play();
                    // Forces the video panel to repaint once playback continues.
                    m_outputWindow.videoPanel.Invalidate();
                    break;
                case PlayMediaType.None:                    
                    break;
            }

            m_PlayMediaState = PlayMediaState.Playing;
        }

        /// <summary>
        /// 暂停播放
        /// </summary>
        public void Pause()
        {
            // There is no state check here, so calling Pause while stopped still sets the state to
            // Pause, and a later Resume is then accepted.
            m_clockTime.Stop();
            switch (m_PlayMediaType)
            {
                case PlayMediaType.Audio:
                    m_outputWindow.Pause();
                    break;
                case PlayMediaType.Video:
                    m_outputWindow.Pause();                
                    break;
                case PlayMediaType.None:                    
                    break;
            }

            m_PlayMediaState = PlayMediaState.Pause;
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public void Stop()
        {
            // Makes repeated Stop calls no-ops, so StopEvent fires once per playback.
            if (m_PlayMediaState == PlayMediaState.Stop)
            {
                return;
            }
            
            m_CurPos = 0;
            m_clockTime.Stop();                             
            switch (m_PlayMediaType)
            {
                case PlayMediaType.Audio:
                    m_outputWindow.Stop();
                    break;
                case PlayMediaType.Video:
                    m_outputWindow.Stop();                   
                    break;
                case PlayMediaType.None:                
                    break;
            }

            m_outputWindow.Visible = false;            
            m_PlayMediaState = PlayMediaState.Stop;

            //当停止播放后,通知外界
            AppHelpers.AppActions.OnPlayerStopped();

            // m_PlayMediaType is not cleared, so handlers receive the type of the media that just
            // stopped.
            if (m_StopEvent != null)
            {
                m_StopEvent(m_PlayMediaType);
            }
        }

        /// <summary>
        /// 拖动指定的位置
        /// </summary>
        /// <param name="position">秒</param>
        public void SeekVideo(int position)
        {
            // Halts the clock so no tick advances the old position while the seek is under way.
            m_clockTime.Stop();
            
            if (m_PlayMediaState == PlayMediaState.Playing)
            {
                // The end-of-media check applies only while Playing. For example, with Duration
                // 120, seeking to 150 while paused sets m_CurPos to 150; after Resume, the next
                // tick makes it 151 and stops playback.
                if (position >= m_Duration)
                {
                    Stop();
                    return;
                }
            }

            m_CurPos = position;
            try
            {
                switch (m_PlayMediaType)
                {
                    case PlayMediaType.Video:
                        // The library takes milliseconds, so seeking to 75 seconds passes 75000.
                        m_outputWindow.setTime(position * 1000);
                        ResetCurrentPlayTime();
                        break;
                    case PlayMediaType.Audio:
                        m_outputWindow.setTime(position * 1000);                        
                        ResetCurrentPlayTime();
                        break;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // While paused, the clock stays off until Resume restarts it.
                if (m_PlayMediaState == PlayMediaState.Playing)
                {
                    m_clockTime.Start();
                }
            }
        }

        /// <summary>
        /// 重置当前播放时间
        /// </summary>
        private void ResetCurrentPlayTime()
        {          
        }

        /// <summary>
        /// 获取整个播放的持续时间,以秒为单位
        /// </summary>
        public int Duration
        {
            get { return m_Duration; }
            set { m_Duration = value; }
        }

        /// <summary>
        /// 指定播放的是视频还是音频
        /// </summary>
        public bool IsVideo
        {
            get { return m_bIsVideo; }
            set { m_bIsVideo = value; }
        }

        /// <summary>
        /// 当前播放位置,以秒为单位
        /// </summary>
        public int Position
        {
            get { return m_CurPos; }
        }

        /// <summary>
        /// 格式化后的当前播放时间
        /// </summary>
        public string CurrentPlayTime
        {
            get { return m_strCurPlayTime; }
        }
        
        /// <summary>
        /// 获取当前正在播放的排序信息,里面保存着正在播放条目的视图层对象
        /// </summary>
        public DataGridViewRow CurrentRowView
        {
            get { return m_CurrentRowView; }
            set { m_CurrentRowView = value; }
        }

        /// <summary>
        /// 当时钟发生变化时的处理
        /// </summary>
        private void m_clockTime_Tick(object sender, EventArgs e)
        {
            try
            {
                // Example with Duration 3: the ticks produce 1, 2 and 3, and at 3 the comparison
                // below stops playback.
                m_CurPos++;

                if (m_CurPos >= m_Duration)
                {
                    // Disabling the clock here makes the Enabled check below false, so
                    // ShowPosition is not raised on the tick that ends playback.
                    m_clockTime.Enabled = false;  //停止时间
                    Stop();
                }

                ResetCurrentPlayTime();

                if (m_clockTime.Enabled)
                {
                    if (m_ShowPositionEvent != null)
                    {
                        m_ShowPositionEvent(this, null);
                    }
                }
            }
            catch (System.Exception)
            { 
            }
        }

        #endregion

        #region 资源清理

        /// <summary>
        /// 清理正在使用的资源
        /// </summary>
        /// <param name="disposing">如果要清理托管资源和非托管资源，则该方法可以释放对这两种资源的引用，则为 true；如果只想清理非托管资源，则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns both timers, so disposing it stops their ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要求
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_clockTime = new System.Windows.Forms.Timer(this.components);
            m_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_clockTime
            // 
            m_clockTime.Interval = 1000;
            m_clockTime.Tick += new System.EventHandler(m_clockTime_Tick);
            // 
            // m_Timer
            // 
            m_Timer.Enabled = true;
            m_Timer.Tick += new System.EventHandler(m_Timer_Tick);
            // 
            // VideoPlayer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = ProcessMemory.ProcessPatcher.DecryptString(5638);
            this.Size = new System.Drawing.Size(381, 252);
            this.ResumeLayout(false);

        }

        #endregion

        #region PlayMediaType Enum
        /// <summary>
        /// Nested inside VideoPlayer, so outside code names it VideoPlayer.PlayMediaType. Play
        /// assigns only Audio or Video.
        /// </summary>
        public enum PlayMediaType
        {
            Flv,
            Audio,
            Video,           
            None
        }
        #endregion

    } // end class

    /// <summary>
    /// The name the player hosts use for VideoPlayer.
    /// </summary>
    public class MediaPlayer : VideoPlayer
    {
    }

        #region PlayMediaState Enum
        /// <summary>
        /// Declared at namespace level, unlike PlayMediaType, so it is used without the class
        /// prefix.
        /// </summary>
        public enum PlayMediaState
        {
           Playing,        //正在播放
           Pause,          //暂停
           Stop            //停止
        }
        #endregion
} // end namespace
