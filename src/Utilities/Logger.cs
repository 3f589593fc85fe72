/*
 * Appends an error to BugReport.txt beside the executable by reading every line, keeping at most
 * the last 500, rewriting the file and then writing the error without a trailing newline.
 */
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Utilities
{
	public abstract class LoggerImplementation
	{
		public abstract void LogError(string error);
	}

	public class TextFileLogger : LoggerImplementation
	{
		public override void LogError(string error)
		{
			string appPath = Path.GetDirectoryName(Application.ExecutablePath);
			appPath += "/BugReport.txt";

			List<string> lines = new List<string>();

			// Locks only this instance, so calls through separate loggers are not serialized.
			lock (this)
			{
				if (File.Exists(appPath))
				{
					using (StreamReader sr = new StreamReader(appPath))
					{
						string line = null;

						do
						{
							line = sr.ReadLine();
							lines.Add(line);
						}
						while (line != null);
					}
				}

				int start = 0;
				// ReadLine's final null is also stored, so with 520 entries start is 20.
				if (lines.Count > 500)
				{
					start = lines.Count - 500;
				}

				using (StreamWriter sw = new StreamWriter(appPath, false))
				{
					for (int i = start; i < lines.Count; i++)
					{
						sw.WriteLine(lines[i]);
					}

					sw.Write(error);
				}
			}
		}
	}
}
