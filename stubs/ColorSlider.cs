// Stand-in for the third-party colour slider control the player pages use: a bar from 0 to
// Maximum with an elapsed part and a thumb; pressing or dragging the mouse moves Value.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DALTEDOR
{
	public class ColorSlider : Control
	{
		public event EventHandler ValueChanged;

		private int barValue = 50;
		private int barMaximum = 100;

		public ColorSlider()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BarInnerColor = Color.LightGray;
			BarOuterColor = Color.Silver;
			ElapsedInnerColor = Color.SteelBlue;
			ElapsedOuterColor = Color.SkyBlue;
			ThumbInnerColor = Color.LightGray;
			BorderRoundRectSize = new Size(8, 8);
			ThumbRoundRectSize = new Size(6, 6);
			ThumbSize = 8;
			Orientation = Orientation.Horizontal;
		}

		public int Value
		{
			get { return barValue; }
			set
			{
				if (value < 0 || value > barMaximum) throw new ArgumentOutOfRangeException("Value");
				if (value == barValue) return;
				barValue = value;
				Invalidate();
				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}

		public int Maximum
		{
			get { return barMaximum; }
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("Maximum");
				barMaximum = value;
				if (barValue > value) Value = value;
				Invalidate();
			}
		}

		public uint LargeChange { get; set; }
		public uint SmallChange { get; set; }
		public Orientation Orientation { get; set; }
		public int ThumbSize { get; set; }
		public Color BarInnerColor { get; set; }
		public Color BarOuterColor { get; set; }
		public Color ElapsedInnerColor { get; set; }
		public Color ElapsedOuterColor { get; set; }
		public Color ThumbInnerColor { get; set; }
		public Size BorderRoundRectSize { get; set; }
		public Size ThumbRoundRectSize { get; set; }

		private bool Horizontal
		{
			get { return Orientation == Orientation.Horizontal; }
		}

		// Length the thumb's centre can travel, and the thumb's centre for the current value.
		private int Track
		{
			get { return Math.Max(1, (Horizontal ? Width : Height) - ThumbSize); }
		}

		private int ThumbCentre
		{
			get { return ThumbSize / 2 + (barMaximum == 0 ? 0 : (int)((long)Track * barValue / barMaximum)); }
		}

		private void SetValueFromPoint(Point p)
		{
			// Vertical sliders grow upwards.
			int along = Horizontal ? p.X : Height - p.Y;
			int v = (int)Math.Round((double)(along - ThumbSize / 2) * barMaximum / Track);
			Value = Math.Max(0, Math.Min(barMaximum, v));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Capture = true;
				SetValueFromPoint(e.Location);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (Capture && e.Button == MouseButtons.Left)
			{
				SetValueFromPoint(e.Location);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (Capture && e.Button == MouseButtons.Left)
			{
				SetValueFromPoint(e.Location);
				Capture = false;
			}
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			int thick = Math.Max(2, ThumbSize / 2);
			int centre = ThumbCentre;
			Rectangle bar, elapsed, thumb;
			if (Horizontal)
			{
				bar = new Rectangle(0, (Height - thick) / 2, Width - 1, thick);
				elapsed = new Rectangle(0, bar.Y, centre, thick);
				thumb = new Rectangle(centre - ThumbSize / 2, 0, ThumbSize, Height - 1);
			}
			else
			{
				bar = new Rectangle((Width - thick) / 2, 0, thick, Height - 1);
				elapsed = new Rectangle(bar.X, Height - 1 - centre, thick, centre);
				thumb = new Rectangle(0, Height - 1 - centre - ThumbSize / 2, Width - 1, ThumbSize);
			}
			DrawRound(g, bar, BorderRoundRectSize, BarInnerColor, BarOuterColor);
			DrawRound(g, elapsed, BorderRoundRectSize, ElapsedInnerColor, ElapsedOuterColor);
			DrawRound(g, thumb, ThumbRoundRectSize, ThumbInnerColor, BarOuterColor);
			base.OnPaint(e);
		}

		private static void DrawRound(Graphics g, Rectangle r, Size corner, Color inner, Color outer)
		{
			if (r.Width < 1 || r.Height < 1) return;
			int cw = Math.Max(1, Math.Min(corner.Width, r.Width));
			int ch = Math.Max(1, Math.Min(corner.Height, r.Height));
			using (GraphicsPath path = new GraphicsPath())
			using (Brush brush = new SolidBrush(inner))
			using (Pen pen = new Pen(outer))
			{
				path.AddArc(r.X, r.Y, cw, ch, 180, 90);
				path.AddArc(r.Right - cw, r.Y, cw, ch, 270, 90);
				path.AddArc(r.Right - cw, r.Bottom - ch, cw, ch, 0, 90);
				path.AddArc(r.X, r.Bottom - ch, cw, ch, 90, 90);
				path.CloseFigure();
				g.FillPath(brush, path);
				g.DrawPath(pen, path);
			}
		}
	}
}
