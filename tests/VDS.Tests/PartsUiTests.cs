using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlState;
using DALTEDOR;
using DALTEDOR.Core.UI;
using HoverEffects;
using Xunit;

namespace VDS.Tests
{
	/// <summary>The UI parts, created as their callers create them and driven by mouse events.</summary>
	public class PartsUiTests
	{
		private static void Raise(Control control, string handler, EventArgs args)
		{
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
		}

		private static void Mouse(Control control, string handler, MouseButtons button, int x, int y)
		{
			Raise(control, handler, new MouseEventArgs(button, 1, x, y, 0));
		}

		private static void Pump(int ms)
		{
			for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10))
				Application.DoEvents();
		}

		[Fact]
		public void MoveTransFormReportsTheFrameWhenMovedOrResized()
		{
			using (MoveTransForm form = new MoveTransForm())
			{
				List<Rectangle> changes = new List<Rectangle>();
				form.MoveTransControlChangedEvent += c => changes.Add(c.Bounds);
				form.Show();
				Pump(100);
				MoveTransControl frame = form.MoveControl;
				frame.Width = 150;
				frame.Height = 120;
				changes.Clear();
				// Drag from the middle: the frame moves.
				Mouse(frame, "OnMouseMove", MouseButtons.None, 70, 60);
				Mouse(frame, "OnMouseDown", MouseButtons.Left, 70, 60);
				Mouse(frame, "OnMouseMove", MouseButtons.Left, 90, 70);
				Assert.Equal(new Rectangle(17, 7, 150, 120), frame.Bounds);
				Assert.Equal(frame.Bounds, changes[changes.Count - 1]);
				// Drag the right edge: the frame widens, up to its limit.
				changes.Clear();
				Mouse(frame, "OnMouseMove", MouseButtons.None, 148, 60);
				Mouse(frame, "OnMouseDown", MouseButtons.Left, 148, 60);
				Mouse(frame, "OnMouseMove", MouseButtons.Left, 178, 60);
				Assert.Equal(new Rectangle(17, 7, 180, 120), frame.Bounds);
				Assert.Equal(new[] { frame.Bounds }, changes);
				Mouse(frame, "OnMouseMove", MouseButtons.Left, 278, 60);
				Assert.Equal(180, frame.Width);
				// A frame at its smallest size moves down and right; a move stops where the bottom
				// would pass 187 or the right edge 247, as for the edge drags.
				frame.Bounds = new Rectangle(17, 7, 40, 40);
				Mouse(frame, "OnMouseMove", MouseButtons.None, 20, 20);
				Mouse(frame, "OnMouseDown", MouseButtons.Left, 20, 20);
				Mouse(frame, "OnMouseMove", MouseButtons.Left, 120, 120);
				Assert.Equal(new Rectangle(117, 107, 40, 40), frame.Bounds);
				frame.Bounds = new Rectangle(150, 80, 95, 100);
				Mouse(frame, "OnMouseDown", MouseButtons.Left, 50, 50);
				Mouse(frame, "OnMouseMove", MouseButtons.Left, 54, 58);
				Assert.Equal(new Rectangle(150, 80, 95, 100), frame.Bounds);
			}
		}

		[Fact]
		public void MoveTransControlDrawsLeftDashesAsLongAsTheRightOnes()
		{
			MoveTransControl frame = new MoveTransControl();
			frame.BackColor = Color.Blue;
			frame.Size = new Size(100, 100);
			using (Bitmap bitmap = new Bitmap(100, 100))
			{
				frame.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 100));
				// The third dash runs from y 10 to 15 on both edges.
				Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(96, 14).ToArgb());
				Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(3, 14).ToArgb());
			}
		}

		[Fact]
		public void DownloadPICPanelLaysThreeThumbnailsToARowAndPassesClicksOn()
		{
			DownloadPICPanel panel = new DownloadPICPanel();
			for (int i = 1; i <= 7; i++)
				panel.AddThumbNail("clip " + i, "2024-01-0" + i, "http://127.0.0.1/t" + i + ".jpg", "http://127.0.0.1/v" + i, "", "", false);
			List<Point> places = new List<Point>();
			foreach (Control c in panel.Controls)
				places.Add(c.Location);
			Assert.Equal(new[] { new Point(3, 4), new Point(250, 4), new Point(497, 4), new Point(3, 84), new Point(250, 84), new Point(497, 84), new Point(3, 164) }, places);
			string clicked = null;
			panel.MediaLinkIPEvent += (title, link, kind) => clicked = title + " " + link + " " + kind;
			Raise(panel.Controls[4], "OnClick", EventArgs.Empty);
			Assert.Equal("clip 5 http://127.0.0.1/v5 Source", clicked);
			panel.ClearThumbNail();
			Assert.Empty(panel.Controls);
		}

		[Fact]
		public void HoverLabelShowsItsTextAndFadesWhileHovered()
		{
			using (Form form = new Form())
			{
				HoverLabel label = new HoverLabel { HoverText = "Open the folder" };
				form.Controls.Add(label);
				form.Show();
				Raise(label, "OnMouseEnter", EventArgs.Empty);
				Assert.Equal("Open the folder", label.Text);
				Pump(600);
				Assert.Equal(Color.DarkGray, label.BackColor);
				Raise(label, "OnMouseLeave", EventArgs.Empty);
				Assert.Equal("", label.Text);
				Assert.Equal(Color.Transparent, label.BackColor);
			}
		}

		[Fact]
		public void DataGridViewAdvNumbersRowsAndWidensTheHeaderWithTheDigits()
		{
			using (Form form = new Form { Size = new Size(300, 300) })
			{
				DataGridViewAdv grid = new DataGridViewAdv { Dock = DockStyle.Fill };
				grid.Columns.Add("name", "Name");
				grid.CellValueNeeded += (s, e) => e.Value = "row";
				grid.RowCount = 12;
				form.Controls.Add(grid);
				form.Show();
				Pump(200);
				using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
					grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
				Assert.Equal(2 * 5 + 10, grid.RowHeadersWidth);
				grid.RowCount = 1234;
				using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
					grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
				Assert.Equal(4 * 5 + 10, grid.RowHeadersWidth);
			}
		}

		private static Panel Choices(out i.ItemListControl list)
		{
			Panel panel = new Panel();
			list = new i.ItemListControl { Name = "format", DropDownStyle = ComboBoxStyle.DropDownList };
			list.Items.AddRange(new object[] { "FLV", "MP4", "AVI" });
			list.SelectedIndex = 0;
			panel.Controls.Add(list);
			return panel;
		}

		[Fact]
		public void SelectionStateKeeperRestoresTheLastChoiceIntoANewDialog()
		{
			i.ItemListControl first, second;
			Panel dialog = Choices(out first);
			ControlState.SelectionStateKeeper keeper = new ControlState.SelectionStateKeeper(dialog);
			first.SelectedIndex = 2;
			Panel again = Choices(out second);
			keeper.RestoreValues(again);
			Assert.Equal("AVI", second.Text);
			Assert.Equal("MP4", second.GetItemTextAt(1));
		}

		[Fact]
		public void ClipboardHelperTakesOnlyAUrl()
		{
			// As at the program's start, the protocol extension registers http.
			new DALTEDOR.Extension.Protocols.HttpFtpProtocolExtension();
			Clipboard.SetText("http://127.0.0.1/clip.flv");
			Assert.Equal("http://127.0.0.1/clip.flv", ClipboardHelper.GetURLOnClipboard());
			Clipboard.SetText("just words");
			Assert.Equal("", ClipboardHelper.GetURLOnClipboard());
		}
	}
}
