using System;
using System.IO;
using System.Text;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{
	/// <summary>
	/// Collects log messages in memory and saves them to a file in the printer output folder.
	/// </summary>
	public class LoadLog
	{
		#region Class members

		/// <summary>
		/// Static, so the whole process shares one log and one saved file path.
		/// </summary>
		private static StringBuilder log = new StringBuilder();
		private static string previousLog = String.Empty;

		#endregion

		#region Static methods
		/// <summary>
		/// Starts a new log. Any existing log is cleared.
		/// </summary>
		public static void Create()
		{
            Clear();
		}

		/// <summary>
		/// Clears the current log and deletes the previously saved log file.
		/// </summary>
		public static void Clear()
		{
			// Deleting the previous file here means a new log never leaves an older saved copy
			// behind.
			log.Remove(0, log.Length);

			try
			{
				File.Delete(previousLog);
			}
			catch (Exception ex)
			{
				// Only file-system failures are swallowed; any other exception still propagates.
				if (ex is ArgumentException || ex is IOException || ex is NotSupportedException || ex is UnauthorizedAccessException)
				{
					// Ignore, file cannot be deleted
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Adds a message to the current log.
		/// </summary>
		public static void Add(string message)
		{
			log.AppendLine(message);
		}

		/// <summary>
		/// Writes log contents to output directory. The log contents are cleared after a successful save.
		/// </summary>
		/// <param name="logName">The filename of the log (extension will be added automatically).</param>
		public static void SaveLog(string logName)
		{
			StreamWriter outFile = null;
			try
			{
				string path = String.Format("{0}\\{1}.log", ZDFileInfo.GetPrinterOutputFolder(), logName);
				// Recorded before the write, so a later Clear deletes this path even if the save
				// failed partway.
				previousLog = path;
				outFile = new StreamWriter(path);
				outFile.Write(log.ToString());
				outFile.Close();
				// The buffer is emptied only after a successful write; on a handled failure the
				// messages stay for another attempt.
				log.Remove(0, log.Length);
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevels.errors, String.Format("Error during saving {0}", logName));
				// Path and file errors are logged and swallowed; other exception types are
				// rethrown to the caller.
				if (!(ex is FormatException || ex is IOException || ex is ArgumentException || ex is UnauthorizedAccessException
					|| ex is NotSupportedException || ex is System.Security.SecurityException))
				{
					throw;
				}
			}
		}

		#endregion

		#region Properties
		/// <summary>
		/// The contents of the current log.
		/// </summary>
		public static string Log
		{
			get
			{
				return log.ToString();
			}
		}
		#endregion
	}
}
