using System;
using System.IO;
using System.Windows.Forms;

namespace Logging
{
	/// <summary>
	/// Appends tagged messages to the log file in the data folder and shows message boxes.
	/// </summary>
	public static class ErrorLogger
	{
		public static string LogFile
		{
			get { return AppHelpers.AppActions.GetDataPath() + "error.log"; }
		}

		public static void Log(string tag, string message)
		{
			try
			{
				Directory.CreateDirectory(AppHelpers.AppActions.GetDataPath());
				File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + tag + "] " + message + Environment.NewLine);
			}
			catch (IOException)
			{
			}
		}

		public static void ShowMessage(string message)
		{
			ShowMessage(message, DALTEDOR.GlobalVariable.strAppName);
		}

		public static void ShowMessage(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static DialogResult ShowConfirm(string message, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(message, DALTEDOR.GlobalVariable.strAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
		}
	}
}
