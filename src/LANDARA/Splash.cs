/*
 * Shows an external splash program. Start writes the embedded SplashResource bytes to a fixed temp
 * file and runs that file directly as a process. Stop kills the process, waits briefly, and
 * deletes the file. Both methods first kill any running process whose name begins with the temp
 * file's name, so an earlier run is cleared away.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace LANDARA
{
    public static class Splash
    {
        private static Process _process = null;
        private static string _splashFile = Path.GetTempPath() + "~tmp001.tmp";

        /// <summary>
        /// Kills at most one matching process, the first found, and ignores all errors.
        /// </summary>
        private static void _Kill()
        {
            try
            {
                foreach (Process process in Process.GetProcesses())
                {
                    if (process.ProcessName.StartsWith("~tmp001.tmp", StringComparison.InvariantCultureIgnoreCase))
                    {
                        process.Kill();
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        public static void Start()
        {
            _Kill();
            try
            {
                if (File.Exists(_splashFile))
                {
                    File.Delete(_splashFile);
                }
            }
            catch (Exception)
            {
                // If an old copy cannot be deleted, nothing is started.
                return;
            }
            // While _process is still set from an earlier Start, no new process is launched until
            // Stop clears it.
            if (_process == null)
            {
                FileStream stream = new FileStream(_splashFile, FileMode.Create);
                stream.Write(SplashResource.Splash, 0, SplashResource.Splash.Length);
                stream.Close();
                _process = new Process();
                _process.StartInfo.UseShellExecute = false;
                _process.StartInfo.FileName = _splashFile;
                _process.Start();
            }
        }

        public static void Stop()
        {
            if (_process != null)
            {
                try
                {
                    _process.Kill();
                }
                catch (Exception)
                {
                }
                // Waits up to 1000 ms for the process to exit so that the temp file is free to
                // delete.
                _process.WaitForExit(0x3e8);
            }
            _Kill();
            try
            {
                File.Delete(_splashFile);
            }
            catch (Exception)
            {
                MessageBox.Show("COuld not delete temp file ! WTF");
            }
            // Resetting this lets a later Start launch again.
            _process = null;
        }
    }
}
