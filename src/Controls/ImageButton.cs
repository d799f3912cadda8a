using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// A picture used as a button: the image is the face and the Text is drawn centred on it.
	/// </summary>
	public class ImageButton : PictureBox
	{
		private Font textFont = new Font("Arial", 9.75F);
		private bool showText = true;
		private bool useColdFont;
		private int textOffset;
		private int pressEffect;
		private bool pressed;

		[Browsable(true)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Invalidate(); }
		}

		/// <summary>Font of the drawn text.</summary>
		public Font TextFont
		{
			get { return textFont; }
			set { textFont = value; Invalidate(); }
		}

		/// <summary>Same as TextFont.</summary>
		public Font ButtonFont
		{
			get { return TextFont; }
			set { TextFont = value; }
		}

		/// <summary>Draws the Text over the image (on unless turned off).</summary>
		public bool ShowText
		{
			get { return showText; }
			set { showText = value; Invalidate(); }
		}

		/// <summary>Draws the Text in the control's own Font instead of TextFont.</summary>
		public bool UseColdFont
		{
			get { return useColdFont; }
			set { useColdFont = value; Invalidate(); }
		}

		/// <summary>Pixels the text is moved down from the centre.</summary>
		public int TextOffset
		{
			get { return textOffset; }
			set { textOffset = value; Invalidate(); }
		}

		/// <summary>Pixels the text moves right and down while the button is pressed.</summary>
		public int InitPressEffect
		{
			get { return pressEffect; }
			set { pressEffect = value; }
		}

		// Set by the designers (all to their defaults); drawing does not depend on them.
		public int ImageAlignment { get; set; }
		public int ImageCold { get; set; }
		public int TheImageID { get; set; }
		public bool UseVisualStyleBackColor { get; set; }

		/// <summary>
		/// An auto-sized button takes the size of its image, but never less than its text needs.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			Size size = base.GetPreferredSize(proposedSize);
			if (showText && !string.IsNullOrEmpty(Text))
			{
				Size text = TextRenderer.MeasureText(Text, DrawFont) + new Size(16, 8);
				size = new Size(System.Math.Max(size.Width, text.Width), System.Math.Max(size.Height, text.Height));
			}
			return size;
		}

		private Font DrawFont
		{
			get { return useColdFont ? Font : textFont; }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = true;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (!showText || string.IsNullOrEmpty(Text))
			{
				return;
			}
			Rectangle r = ClientRectangle;
			int shift = pressed ? pressEffect : 0;
			r.Offset(shift, textOffset + shift);
			TextRenderer.DrawText(pe.Graphics, Text, DrawFont, r, ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
		}
	}
}
