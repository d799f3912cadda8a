// Stand-in for the video renderer control (DVDLib.OutputWindow) the player plays files in. It
// renders no picture or sound: it keeps the play state, the position (moving with real time while
// playing) and the volume, and reports the played file's real duration read by MediaInfoReader.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MediaInfoLib;

namespace DVDLib
{
	public class OutputWindow : Control
	{
		public delegate void PlayEventDelegate(object sender, EventArgs e);
		public event PlayEventDelegate PlayEvent;

		public Control videoPanel;
		private readonly Stopwatch clock = new Stopwatch();
		private long startTime;
		private long totalTime;
		private int volume;

		public void init()
		{
			videoPanel = new Panel();
			videoPanel.BackColor = Color.Black;
			videoPanel.Dock = DockStyle.Fill;
			Controls.Add(videoPanel);
		}

		public void playAudio(string fileName)
		{
			Open(fileName);
		}

		public void playVideo(string fileName)
		{
			Open(fileName);
		}

		// Like the renderer, a file it cannot read throws.
		private void Open(string fileName)
		{
			fileName = FindPath(fileName);
			MediaInfoReader reader = new MediaInfoReader();
			if (!File.Exists(fileName) || !reader.Open(fileName))
			{
				throw new IOException(fileName);
			}
			long seconds;
			long.TryParse(reader.GetInfo(MediaInfoReader.InfoKind.Duration), out seconds);
			reader.Close();
			totalTime = seconds * 1000;
			startTime = 0;
			clock.Restart();
			if (PlayEvent != null)
			{
				PlayEvent(this, EventArgs.Empty);
			}
		}

		// The player hands on lower-cased names, which the Windows file system matches without
		// regard to case: find the entry each part of the name stands for.
		private static string FindPath(string path)
		{
			string parent = Path.GetDirectoryName(path);
			if (File.Exists(path) || Directory.Exists(path) || string.IsNullOrEmpty(parent)) return path;
			parent = FindPath(parent);
			if (!Directory.Exists(parent)) return path;
			foreach (string entry in Directory.GetFileSystemEntries(parent))
			{
				if (string.Equals(Path.GetFileName(entry), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) return entry;
			}
			return path;
		}

		public void play()
		{
			clock.Start();
		}

		public void Pause()
		{
			clock.Stop();
		}

		public void Stop()
		{
			clock.Reset();
			startTime = 0;
		}

		public void setTime(int ms)
		{
			bool running = clock.IsRunning;
			startTime = ms;
			clock.Reset();
			if (running)
			{
				clock.Start();
			}
		}

		public void setVolume(int value)
		{
			volume = value;
		}

		public long getTotalTime()
		{
			return totalTime;
		}

		internal bool Playing
		{
			get { return clock.IsRunning; }
		}

		// Milliseconds played, never past the end.
		internal long CurrentTime
		{
			get { return Math.Min(startTime + clock.ElapsedMilliseconds, totalTime); }
		}

		internal int Volume
		{
			get { return volume; }
		}
	}
}
