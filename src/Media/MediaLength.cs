/*
 * Measures a video's length by playing it in a shared DVDLib output window and reading the total
 * time the window reports. One lazily created instance holds the window, which is created and
 * initialised on first use and reused afterwards.
 */
using System;
using DVDLib;
using System.Windows.Forms;
using System.Threading;

namespace Media
{
    internal class MediaLength
    {
        private static MediaLength instance = null;
        private DVDLib.OutputWindow outputWindow = null;
        private long durationSeconds;

        public static long GetVideoDuration(string videoPath)
        {
            if (instance == null) instance = new MediaLength();
            return instance.PlayAndMeasure(videoPath);
        }


        /// <summary>
        /// Returns 0 if playback or measurement throws; the short sleep and DoEvents let the window
        /// process messages before the total time is read.
        /// </summary>
        public long PlayAndMeasure(string videoPath)
        {
            if (outputWindow == null)
            {
                outputWindow = new DVDLib.OutputWindow();
                outputWindow.init();
            }
            durationSeconds = 0;
            try
            {
                outputWindow.playVideo(videoPath);
                Thread.Sleep(300);
                Application.DoEvents();
                return WaitForDuration();
            }
            catch
            {
            }
            return 0;
        }

        public long WaitForDuration()
        {
            long totalTime = outputWindow.getTotalTime();
            // Values under 1000, including zero or negatives, become 1; others are divided by 1000
            // with truncation, so 2500 gives 2.
            if (totalTime < 1000) durationSeconds = 1; else durationSeconds = totalTime / 1000;
            if (durationSeconds < 1)
            {
                Thread.Sleep(100);
                return WaitForDuration();
            }
            else
                return durationSeconds;
        }

        /// <summary>
        /// Records the reported time the same way, then stops the window.
        /// </summary>
        private void OnPlaybackStopped(object sender, EventArgs e)
        {
            durationSeconds = outputWindow.getTotalTime() / 1000;
            outputWindow.Stop();
        }
    }
}
