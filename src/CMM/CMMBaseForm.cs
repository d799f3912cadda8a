global using CMM;

using System.Drawing;
using System.Windows.Forms;

namespace CMM
{
	/// <summary>
	/// Base of the program's dialogs: a borderless window with a title label at the top, a button
	/// panel (panBottom) placed by the derived form, and dragging by any free spot of the window.
	/// </summary>
	public class CMMBaseForm : Form
	{
		protected Label labTitle;
		protected Panel panBottom;
		private Point dragStart;

		public CMMBaseForm()
		{
			labTitle = new Label();
			panBottom = new Panel();
			SuspendLayout();
			labTitle.AutoSize = true;
			labTitle.BackColor = Color.Transparent;
			labTitle.Font = new Font("Arial", 9.75F, FontStyle.Bold);
			labTitle.Location = new Point(10, 8);
			labTitle.Name = "labTitle";
			labTitle.MouseDown += new MouseEventHandler(Drag_MouseDown);
			labTitle.MouseMove += new MouseEventHandler(Drag_MouseMove);
			panBottom.BackColor = Color.FromArgb(224, 232, 244);
			panBottom.Name = "panBottom";
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Controls.Add(labTitle);
			Controls.Add(panBottom);
			ResumeLayout(false);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Drag_MouseDown(this, e);
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Drag_MouseMove(this, e);
			base.OnMouseMove(e);
		}

		private void Drag_MouseDown(object sender, MouseEventArgs e)
		{
			dragStart = Control.MousePosition;
		}

		private void Drag_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point p = Control.MousePosition;
				Location = new Point(Left + p.X - dragStart.X, Top + p.Y - dragStart.Y);
				dragStart = p;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The one-pixel frame stands in for the border the window does not have.
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
		}
	}
}
