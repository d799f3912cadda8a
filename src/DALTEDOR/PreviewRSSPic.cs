using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALTEDOR
{
	/// <summary>
	/// One thumbnail of a feed item: picture, title and publish date. A click on it raises
	/// MediaLinkIPEvent with the item's media link; a click on "Other format" raises it with
	/// LinkNoSource.
	/// </summary>
	public class PreviewRSSPic : UserControl
	{
		public enum LinkType
		{
			Source,
			NoSource
		}

		public delegate void MediaLinkIPDelegate(string strTitle, string strIP, LinkType eLinkType);
		public event MediaLinkIPDelegate MediaLinkIPEvent;

		private PictureBox picThumb = new PictureBox();
		private Label labTitle = new Label();
		private Label labPubDate = new Label();
		private LinkLabel lnkNoSource = new LinkLabel();
		private string linkNoSource = "";

		public PreviewRSSPic()
		{
			Size = new Size(244, 77);
			BackColor = Color.White;
			picThumb.SetBounds(2, 2, 96, 72);
			picThumb.SizeMode = PictureBoxSizeMode.Zoom;
			labTitle.SetBounds(102, 2, 140, 34);
			labPubDate.SetBounds(102, 38, 140, 16);
			lnkNoSource.SetBounds(102, 56, 140, 16);
			lnkNoSource.Text = "Other format";
			lnkNoSource.Visible = false;
			picThumb.Cursor = labTitle.Cursor = Cursors.Hand;
			picThumb.Click += new EventHandler(Item_Click);
			labTitle.Click += new EventHandler(Item_Click);
			lnkNoSource.LinkClicked += new LinkLabelLinkClickedEventHandler(NoSource_LinkClicked);
			Controls.AddRange(new Control[] { picThumb, labTitle, labPubDate, lnkNoSource });
		}

		public string Title
		{
			get { return labTitle.Text; }
			set { labTitle.Text = value; }
		}

		public string PubDate
		{
			get { return labPubDate.Text; }
			set { labPubDate.Text = value; }
		}

		public string Link { get; set; }

		public string LinkNoSource
		{
			get { return linkNoSource; }
			set
			{
				linkNoSource = value ?? "";
				lnkNoSource.Visible = linkNoSource.Length > 0;
			}
		}

		public int ItemNo { get; set; }

		/// <summary>Address the thumbnail was fetched from.</summary>
		public string ThumbNailIP { get; set; }

		/// <summary>Local file of the thumbnail.</summary>
		public string ThumbNailLocal { get; set; }

		public Image ThumbNailPIC
		{
			get { return picThumb.Image; }
			set { picThumb.Image = value; }
		}

		/// <summary>Frees the thumbnail, so its local file is no longer held open.</summary>
		public void DisposePicture()
		{
			Image image = picThumb.Image;
			picThumb.Image = null;
			if (image != null)
			{
				image.Dispose();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Item_Click(this, e);
		}

		private void Item_Click(object sender, EventArgs e)
		{
			if (MediaLinkIPEvent != null)
			{
				MediaLinkIPEvent(Title, Link, LinkType.Source);
			}
		}

		private void NoSource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (MediaLinkIPEvent != null)
			{
				MediaLinkIPEvent(Title, linkNoSource, LinkType.NoSource);
			}
		}
	}
}
