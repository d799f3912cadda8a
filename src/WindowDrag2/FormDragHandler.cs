/*
 * Lets a form be dragged by pressing anywhere on it: on mouse-down it releases mouse capture and
 * sends the window a system move command, as if the caption had been grabbed.
 */
using System;
using System.Windows.Forms;


namespace WindowDrag2
{
	internal class FormDragHandler
	{
		public const int WmSysCommand = 274;
		public const int ScMove = 61456;
		public const int HtCaption = 2;

		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		public static extern bool ReleaseCapture();

		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern bool SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);


		private Form thisform;
		public FormDragHandler(Form form)
		{
			thisform = form;
        
			form.MouseDown += new MouseEventHandler(Form_MouseDown);
		}

		private void Form_MouseDown(object sender, MouseEventArgs e)
		{

			// A tag of nomove skips dragging for one press only, because the tag is cleared before
			// returning.
			if (((Control)sender).Tag != null)
			{
				if (((Control)sender).Tag.ToString().Equals("nomove", StringComparison.CurrentCultureIgnoreCase))
				{
					((Control)sender).Tag = null;
					return;
				}
			}
			ReleaseCapture();
			SendMessage(thisform.Handle, WmSysCommand, ScMove + HtCaption, 0);
		}
	}
}
