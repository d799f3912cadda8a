using System;
using System.Drawing;
using System.Windows.Forms;

namespace Builders
{
	/// <summary>
	/// Swaps a picture's image as the mouse enters, leaves, presses and releases it.
	/// An image not set leaves the picture as it is for that event.
	/// </summary>
	public class HoverImageHandler
	{
		private PictureBox picture;
		private Image downImage;
		private Image enterImage;
		private Image leaveImage;
		private Image upImage;

		public HoverImageHandler(PictureBox picture)
		{
			this.picture = picture;
			picture.MouseDown += delegate { Show(downImage); };
			picture.MouseEnter += delegate { Show(enterImage); };
			picture.MouseLeave += delegate { Show(leaveImage); };
			picture.MouseUp += delegate { Show(upImage); };
		}

		private void Show(Image image)
		{
			if (image != null)
			{
				picture.Image = image;
			}
		}

		public void SetImage(Image image)
		{
			picture.Image = image;
		}

		public void SetMouseDownImage(Image image)
		{
			downImage = image;
		}

		public void SetMouseEnterImage(Image image)
		{
			enterImage = image;
		}

		public void SetMouseLeaveImage(Image image)
		{
			leaveImage = image;
		}

		public void SetMouseUpImage(Image image)
		{
			upImage = image;
		}
	}
}
