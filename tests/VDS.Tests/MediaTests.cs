using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DALTEDOR;
using MediaButtons;
using Xunit;

namespace VDS.Tests
{
	// A real 3-second 160x120 clip with sound, made once by ffmpeg; its capital C meets the player's
	// lower-casing of names.
	public class MediaClip : IDisposable
	{
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "vds-media-" + Guid.NewGuid().ToString("N"));
		public readonly string File;

		public MediaClip()
		{
			Directory.CreateDirectory(Dir);
			File = Path.Combine(Dir, "Clip.mp4");
			var p = Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=duration=3:size=160x120 -f lavfi -i sine=duration=3 \"" + File + "\"") { UseShellExecute = false });
			p.WaitForExit();
			Assert.Equal(0, p.ExitCode);
		}

		public void Dispose()
		{
			Directory.Delete(Dir, true);
		}
	}

	public class MediaTests : IClassFixture<MediaClip>
	{
		private readonly MediaClip clip;

		public MediaTests(MediaClip clip)
		{
			this.clip = clip;
		}

		private static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		private static void Raise(Control c, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
		}

		// Pumps the message loop until the condition holds or the time runs out.
		private static bool Pump(Func<bool> until, int ms)
		{
			var sw = Stopwatch.StartNew();
			while (!until() && sw.ElapsedMilliseconds < ms)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return until();
		}

		[Fact]
		public void PlayMediaForm_ReadsTheFile_CyclesStates_SeeksAndStopsAtTheEnd()
		{
			using (var form = new PlayMediaForm(clip.File))
			{
				form.Show();
				var slider = Field<ColorSlider>(form, "mTimeSlider");
				var status = Field<PlayButton>(form, "picStatus");
				Assert.Contains("160 X 120", Field<Label>(form, "labelTotal").Text);
				Assert.Equal(3, slider.Maximum);
				Assert.True(Pump(() => form.mediaPlayer1.GetOutputWindow != null, 3000));
				var output = form.mediaPlayer1.GetOutputWindow;

				Raise(status, "OnClick", EventArgs.Empty);
				Assert.Equal(PlayMediaState.Playing, status.GetState());
				Assert.True(output.Playing);
				Assert.Equal(3000, output.getTotalTime());
				Assert.True(Pump(() => slider.Value >= 1, 3000));

				Raise(status, "OnClick", EventArgs.Empty);
				Assert.Equal(PlayMediaState.Pause, status.GetState());
				Assert.False(output.Playing);
				Raise(status, "OnClick", EventArgs.Empty);
				Assert.Equal(PlayMediaState.Playing, status.GetState());
				Assert.True(output.Playing);

				// Paused, the thumb dragged back to the start: play goes on from there.
				Raise(status, "OnClick", EventArgs.Empty);
				Raise(slider, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
				Raise(slider, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 5, 0));
				Raise(slider, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 5, 0));
				Assert.Equal(0, slider.Value);
				Raise(status, "OnClick", EventArgs.Empty);
				Assert.Equal(PlayMediaState.Playing, status.GetState());
				Assert.True(output.Playing);
				Assert.InRange(output.CurrentTime, 0, 999);
				Assert.True(Pump(() => slider.Value >= 1 && output.CurrentTime >= 1000, 3000));

				// Dragging the thumb to the bar's end seeks the renderer there: playback ends.
				Raise(slider, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
				Raise(slider, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, slider.Width * 2 / 3, 5, 0));
				Assert.Equal(2, slider.Value);
				Raise(slider, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, slider.Width * 2 / 3, 5, 0));
				Assert.InRange(output.CurrentTime, 2000, 2999);
				Assert.True(Pump(() => status.GetState() == PlayMediaState.Stop, 3000));
				Assert.Equal(0, slider.Value);
				Assert.False(output.Playing);
			}
		}

		[Fact]
		public void MediaLength_GivesThePlayedFilesSeconds_AndZeroForAnUnreadableFile()
		{
			Assert.Equal(3, Media.MediaLength.GetVideoDuration(clip.File));
			Assert.Equal(0, Media.MediaLength.GetVideoDuration(Path.Combine(clip.Dir, "none.mp4")));
			// A file without a duration reports 1 and returns.
			string text = Path.Combine(clip.Dir, "notes.txt");
			File.WriteAllText(text, "not a video");
			Assert.Equal(1, Media.MediaLength.GetVideoDuration(text));
		}

		[Fact]
		public void PlayerPage_Opens_AndVolumeReachesTheRenderer()
		{
			using (var form = new Form())
			{
				var page = new VideoPlayerNew();
				page.Dock = DockStyle.Fill;
				form.Controls.Add(page);
				form.Show();
				var player = Field<MediaPlayer>(page, "mediaPlayer1");
				Assert.True(Pump(() => player.GetOutputWindow != null, 3000));
				Field<ColorSlider>(page, "tskBarEffect").Value = 30;
				Assert.Equal(30, player.GetOutputWindow.Volume);
			}
		}
	}
}
