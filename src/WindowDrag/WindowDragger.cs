using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowDrag
{
	internal class WindowDragger
	{
		private const int WmSysCommand = 274;
		private const int ScMove = 61456;
		private const int HtCaption = 2;
		private static Control dragControl;
		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		private static extern bool ReleaseCapture ();
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern bool SendMessage (IntPtr hWnd, int msg, int wParam, int lParam);
		public static void EnableDrag (Control control)
		{
			WindowDragger.dragControl = control;
			WindowDragger.dragControl.MouseDown += new MouseEventHandler (WindowDragger.OnMouseDown);
		}
		private static void OnMouseDown (object sender, MouseEventArgs e)
		{
			WindowDragger.ReleaseCapture ();
			if (WindowDragger.dragControl is Form) {
				WindowDragger.SendMessage (WindowDragger.dragControl.Handle, WmSysCommand, ScMove + HtCaption, 0);
			} else {
				WindowDragger.SendMessage (WindowDragger.dragControl.FindForm ().Handle, WmSysCommand, ScMove + HtCaption, 0);
			}
		}
	}
}
