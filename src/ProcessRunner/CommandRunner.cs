using System.Diagnostics;

namespace ProcessRunner
{
	/// <summary>
	/// Runs the converter (ffmpeg) with the given arguments and waits for it.
	/// </summary>
	internal class CommandRunner
	{
		public bool RunProcess(string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo("ffmpeg", arguments);
			info.UseShellExecute = false;
			info.CreateNoWindow = true;
			using (Process process = Process.Start(info))
			{
				process.WaitForExit();
				return process.ExitCode == 0;
			}
		}
	}
}
