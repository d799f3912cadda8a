using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using DALTEDOR;

namespace DALTEDOR
{
	public static class Program
	{
        [STAThread]
        public static void Main()
        {
			// These two calls must come before any window is created;
			// SetCompatibleTextRenderingDefault throws once a window exists.
			Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

			// Both checks run before the main window exists, so a refusal ends the process without
			// creating any UI.
			if (IsFirefoxReboot())
			{
				MessageBox.Show("Please run VDS foremost."
								, "Video download capture"
								, MessageBoxButtons.OK
								, MessageBoxIcon.Information);
				return;
			}
			if (IsGoogleReboot())
			{
				MessageBox.Show("Please run VDS foremost."
								, "Video download capture"
								, MessageBoxButtons.OK
								, MessageBoxIcon.Information);
				return;
			}
		
			try
			{
				// Handlers are attached before Application.Run so exceptions raised while building
				// MainFrm or inside the message loop are also logged.
				AppDomain.CurrentDomain.UnhandledException += OnAppUnhandledException;
				Application.ThreadException += OnAppUnhandledThreadException;
				Application.Run(new MainFrm());
			}
			catch (Exception ex)
			{
			    // This only sees exceptions that escape Application.Run itself; UI thread
			    // exceptions go to the ThreadException handler instead.
			    Logging.ErrorLogger.Log(GlobalVariable.strAppName, ex.Message + Environment.NewLine + ex.ToString());
			}
        }

		/// <summary>
		/// Handle unhandled exception.
		/// </summary>
        static private void OnAppUnhandledThreadException(object obj, ThreadExceptionEventArgs ea)
		{
			Logging.ErrorLogger.Log(GlobalVariable.strAppName, ea.Exception.Message);
		}

		/// <summary>
		/// Handle unhandled exception.
		/// </summary>
        static private void OnAppUnhandledException(object obj, UnhandledExceptionEventArgs ea)
		{
			Logging.ErrorLogger.Log(GlobalVariable.strAppName, ((Exception)ea.ExceptionObject).Message);
		}

		static private bool IsFirefoxReboot()
		{
			bool bFindReboot = false;
			
			// If listing processes fails, the exception is swallowed and start-up continues unless
			// a match was already found.
			try
			{
				Process currentProcess = Process.GetCurrentProcess();
				// ProcessName has no ".exe" suffix, so any executable name other than VDS,
				// ignoring case, sets the security flag.
				if (!currentProcess.ProcessName.Equals("VDS", StringComparison.CurrentCultureIgnoreCase))
				{
					AppHelpers.AppActions.SaveSecurityFlag(true);
				}
			
				Process[] processlist = Process.GetProcesses();
				foreach (Process theprocess in processlist)
				{
					// The own process is skipped by Id, not by name, so a second copy of VDS does
					// not block start-up.
					if (currentProcess.Id != theprocess.Id)
					{
						// Process names are compared case-sensitively here.
						if (theprocess.ProcessName == "firefox" || theprocess.ProcessName == "VDS.vshost")
						{
							bFindReboot = true;
							break;
						}
					}
				}
			}
			catch
			{
			}

			return bFindReboot;
		}

		static private bool IsGoogleReboot()
		{
			bool bFindReboot = false;

			try
			{
				Process currentProcess = Process.GetCurrentProcess();
				Process[] processlist = Process.GetProcesses();
				foreach (Process theprocess in processlist)
				{
					if (theprocess.ProcessName == "npgoogleupdate3" || theprocess.ProcessName == "GoogleUpdate")
					{
						bFindReboot = true;
						break;
					}
				}
			}
			catch
			{
			}

			return bFindReboot;
		}
    }

	public class TaskFormBase : Form
	{
		public TaskFormBase()
		{
			InitializeComponent();

			// Store default display size to resize 
			itemSize = this.Size ;

			
			// Show/paint for VDS in notification area not in taskbar	
			this.ShowInTaskbar = false ; // Not in the current windows taskbar
			this.FormBorderStyle = FormBorderStyle.None ;
			this.StartPosition = FormStartPosition.Manual;

			// To disactible the first flash for Windows xp
			this.WindowState =  FormWindowState.Minimized;
			// Showing and hiding once while minimized creates the window handle before the first
			// real popup, avoiding a visible flash.
			base.Show();
			base.Hide();
			this.WindowState = FormWindowState.Normal;
			
			// Always on top
			this.ShowInTaskbar = false ;
			this.TopMost = true ;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = false;

			// Mouse movement
			timer.Tick += new EventHandler(OnTimer);
		 
			// Set mouse event on all controls
			SetMouseEvents( this );
			this.MouseEnter += new EventHandler(OnMouseEnter);
			this.MouseLeave += new EventHandler(OnMouseLeave);
			
			// Show popup below the work area, so nothing appears until Show places it
			this.Top = Screen.GetWorkingArea(this).Bottom;
			base.Show();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		///
		/// Perform normal Window dispose, called at shutdown.
		///
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				// Stops the animation, so no tick reaches the disposed popup
				timer.Dispose();
			}
			
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			linkLabel1 = new System.Windows.Forms.LinkLabel();
			SuspendLayout();
			// 
			// linkLabel1
			// 
			linkLabel1.AutoSize = true;
			linkLabel1.Location = new System.Drawing.Point(167, 6);
			linkLabel1.Name = "linkLabel1";
			linkLabel1.Size = new System.Drawing.Size(29, 12);
			linkLabel1.TabIndex = 2;
			linkLabel1.TabStop = true;
			linkLabel1.Text = "more";
			linkLabel1.LinkClicked += linkLabel1_LinkClicked;
			// 
			// TaskFormBase
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F,12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.LightBlue;
			ClientSize = new System.Drawing.Size(216,95);
			Controls.Add(linkLabel1);
			DoubleBuffered = true;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			Name = "TaskFormBase";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		public enum TaskbarStates { hidden, appearing, visible, disappearing };

		public TaskbarStates TaskbarState
		{
			get { return taskbarState ; }
		}

		/// <summary>
		/// Shows the popup with the given title, content and timings.
		/// </summary>
		public void Show(string strTitle, string strContent
			, int nTimeToShow
			, int nTimeToStay
			, int nTimeToHide
			)
		{
				// Restore full size
				realSize = itemSize;

				timer.Start();

				this.Width = realSize.Width;
				this.Height = realSize.Height;

				// Locate at bottom right
				WorkAreaRectangle = Screen.GetWorkingArea(WorkAreaRectangle);

				// Title
				titleText = strTitle;
				contentText = strContent;

				// Show time
				nVisibleEvents =  nTimeToStay ;

				// Increment to show
				int nSteps ;
				if (nTimeToShow > 10)
				{
					// Capping steps at the height keeps the increment at least one pixel. Example:
					// 500 ms and height 95 give 50 steps, a 10 ms interval and a 1 pixel
					// increment.
					nSteps = Math.Min(nTimeToShow / 10, realSize.Height);
					nShowEvents = (int) ( ((double)nTimeToShow) / ((double)nSteps) );
					nIncrementShow = (int) ( ((double) realSize.Height) / ((double) nSteps)) ; 
				}
				else
				{
					// Times of 10 ms or less open the full height in a single 10 ms tick.
					nShowEvents = 10;
					nIncrementShow = realSize.Height;
				}

				// Increment to hide
				if (nTimeToHide > 10)
				{
					nSteps = Math.Min(nTimeToHide / 10, realSize.Height);
					nHideEvents = (int)( ((double)nTimeToHide) / ((double)nSteps) );
					nIncrementHide = (int)( ((double) realSize.Height) / ((double) nSteps)) ; 
				}
				else
				{
					nHideEvents = 10;
					nIncrementHide = realSize.Height;
				}
				
				if (taskbarState == TaskbarStates.hidden)
				{	// Start is hidden
						taskbarState = TaskbarStates.appearing;

						// Start popup to retrieve correct mouse pos (mouse over)
						this.SetBounds(WorkAreaRectangle.Right - realSize.Width - 17
																		, WorkAreaRectangle.Bottom - 1
																		, realSize.Width
																		, 0); // Show from bottom

					// Start show
					timer.Interval = nShowEvents;
					timer.Start();

					// Show first
					ShowWindow(this.Handle, ShowWindowIndex_SW_SHOWNOACTIVATE);
				}
				else if (taskbarState == TaskbarStates.appearing)
				{	// Start popup again for new content	
					this.Refresh();
				}
				else if (taskbarState == TaskbarStates.visible)
				{
					timer.Stop();
					timer.Interval = nVisibleEvents;
					
					// Start popup content updated
					timer.Start();				
					this.Refresh();
				}
				else if (taskbarState == TaskbarStates.disappearing)
				{	// Stop hide and restore
					timer.Stop();
					taskbarState = TaskbarStates.visible;
					
					// Start popup again
					this.SetBounds(WorkAreaRectangle.Right - realSize.Width
																	, WorkAreaRectangle.Bottom - realSize.Height - 1
																	, realSize.Width
																	, realSize.Height); // Show from bottom
						
					// Start hide after
					timer.Interval = nVisibleEvents;
					timer.Start();

					// Start popup again
					this.Refresh();
				}				
		}

		/// <summary>
		/// Hide the popup and stop its timer.
		/// </summary>
		public void Hide() 
		{
			if (taskbarState != TaskbarStates.hidden) 
			{
				// Stop hide
				timer.Stop();
				
				// Switch to hide
				taskbarState = TaskbarStates.hidden;

				// Hide popup
				base.Hide();
			}
		}

		/// <summary>
		/// State machine
		/// </summary>
		protected void OnTimer(Object obj, EventArgs ea) 
		{
			if (taskbarState == TaskbarStates.appearing) 
			{
				// The form keeps growing upward until it reaches realSize, which may be the
				// expanded height after "more" was clicked.
				if (this.Height < realSize.Height)
				{		// Scroll up
					this.SetBounds(this.Left
									, this.Top - nIncrementShow
									, this.Width
									, this.Height + nIncrementShow); // Show from bottom
				}		
				else 
				{
					// Start wait
					timer.Stop();
					this.Height = realSize.Height;

					// Start hide
					timer.Interval = nVisibleEvents;
					taskbarState = TaskbarStates.visible;
					timer.Start();
				}
			}
			else if (taskbarState == TaskbarStates.visible)
			{
				// Start hide
				timer.Stop();
				timer.Interval = nHideEvents;
					
					// Stop hide if mouse hover popup
				if (bIsMouseOverPopup)
				{
					taskbarState = TaskbarStates.visible;
				}
				else
				{
					taskbarState = TaskbarStates.disappearing;
				}
				timer.Start();
			}		
			else if (taskbarState == TaskbarStates.disappearing) 
			{
				// Hiding ends once the top edge reaches the work area's bottom, not when the
				// height reaches zero.
				if (this.Top < WorkAreaRectangle.Bottom) 
				{	// Scroll down
					this.SetBounds(this.Left
									, this.Top + nIncrementHide
									, this.Width
									, this.Height - nIncrementHide); // Hide to bottom
				}
				else 
				{
					// Hide popup
					Hide();
				}
			}
		}

	    /// <summary>
		/// more
		/// </summary>
	    void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	    {
	    	int nSizeInc = 0;
	    	
	    	if (contentMode == LinkExpandState.basic)
	    	{
		    	contentMode = LinkExpandState.extended;    	
		    	nSizeInc = 400;
		    	linkLabel1.Text = GlobalVariable.strSystransLess;
	    	}
	    	else
	    	{
		    	contentMode = LinkExpandState.basic;    	
		    	nSizeInc = -400;
		    	linkLabel1.Text = GlobalVariable.strSystransMore;
	    	}

			int nTopBackup = this.Top;
			this.Height += nSizeInc;
			// Moving the top by the same amount keeps the bottom edge fixed, so the popup grows or
			// shrinks upward by 400 pixels.
			this.Top = nTopBackup - nSizeInc;
			
			// Resize
	    	realSize = new Size(this.Width, this.Height);
	    }

		/// <summary>
		/// Install mouse event on all controls.
		/// </summary>
	    private void SetMouseEvents(Control control)
	    {
	        foreach (Control child in control.Controls)
			{
				child.MouseEnter += new EventHandler(OnMouseEnter);
				child.MouseLeave += new EventHandler(OnMouseLeave);

				if (child.Controls.Count > 0)
				{
					// Child controls
					SetMouseEvents(child);
				}
			}
	    }

		/// <summary>
		/// Mouse over form.
		/// </summary>
		private void OnMouseEnter(Object senderObject, EventArgs ea)
		{
			// Show again
			taskbarState = TaskbarStates.appearing;
				
			// Stop hide
			bIsMouseOverPopup = true;

			// Start popup again
			this.Refresh();
		}	

		/// <summary>
		/// Mouse leaves form.
		/// </summary>
		private void OnMouseLeave(Object senderObject, EventArgs ea)
		{
			// Stop hide
			bIsMouseOverPopup = false;
		}
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel linkLabel1;

		[DllImport("user32.dll")] static extern bool ShowWindow(IntPtr handle, int nCmdShow);

		protected Rectangle WorkAreaRectangle;

		protected TaskbarStates taskbarState;

		protected System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer( );

		protected string titleText;
		protected string contentText;

		// Show/hide
		protected int nShowEvents, nHideEvents, nVisibleEvents; // X10 for popup speed
		protected int nIncrementShow, nIncrementHide; // Reducing height 

		protected bool bIsMouseOverPopup;
		
		// Size
	    Size itemSize;
		Size realSize;

	    enum LinkExpandState { basic, extended };
	    LinkExpandState contentMode ;

		protected const int ShowWindowIndex_SW_SHOWNOACTIVATE = 4;
	}
}
