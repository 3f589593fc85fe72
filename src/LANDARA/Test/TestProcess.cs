using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using LANDARA.CPUZ;

namespace LANDARA.Test
{
    /// <summary>
    /// Class to manage the testing process
    /// </summary>
    class TestProcess
    {
        public bool RedirectIO = false;
        /// <summary>
        /// Collected lines persist across restarts because this instance is never replaced.
        /// </summary>
        private ProcessOutput _pOutput = new ProcessOutput();

        //Variables used for CPU usage calculations
        private DateTime _lastCPUCheckTime;
        private TimeSpan _lastTotalProcessorTime;

        /// <summary>
        /// Stores the executable's filename
        /// </summary>
        public string Filename = "";

        /// <summary>
        /// Stores the executable's arguments
        /// </summary>
        public string Args = "";

        /// <summary>
        /// Set to hide the window when starting a new process
        /// </summary>
        public bool Hidden = true;

        /// <summary>
        /// Stores a process object once the WindowsProcess is created
        /// </summary>
        private Process _process;

        /// <summary>
        /// Creates a new process with the default values
        /// </summary>
        public TestProcess()
        {
            //Do nothing here
        }

        /// <summary>
        /// Creates a new process with the specified attributes
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="args"></param>
        public TestProcess(string filename, string args, bool hidden, bool redirectIO)
        {
            Filename = filename;
            Args = args;
            Hidden = hidden;
            RedirectIO = redirectIO;
        }

        /// <summary>
        /// Starts the test
        /// </summary>
        /// <returns></returns>
        public bool StartTest()
        {
            if (Hidden == false && RedirectIO == false)
                _process = Process.Start(Filename, Args);
            else
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(Filename);
                startInfo.Arguments = Args;

                //Set the working directory to the exe's folder
                startInfo.WorkingDirectory = Path.GetDirectoryName(Filename);

                //Changes to make it hidden
                if (Hidden)
                {
                    // CreateNoWindow only applies without the shell; WindowStyle covers the hidden
                    // case when the shell is still used.
                    startInfo.CreateNoWindow = true;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;    
                }

                //Redirect the output
                if (RedirectIO)
                {
                    startInfo.RedirectStandardOutput = true;
                    startInfo.RedirectStandardInput = true;
                    startInfo.RedirectStandardError = true;
                    // Redirecting standard streams requires UseShellExecute to be false, otherwise
                    // Process.Start throws.
                    startInfo.UseShellExecute = false;
                }

                _process = Process.Start(startInfo);

                //Set delgate for output redirection
                if (RedirectIO)
                {
                    // The handler is attached before BeginOutputReadLine so no line arrives
                    // without a listener.
                    _process.OutputDataReceived += new DataReceivedEventHandler(_process_OutputDataReceived);
                    _process.BeginOutputReadLine();
                    // Error lines are drained so the child never blocks on a full pipe.
                    _process.ErrorDataReceived += delegate { };
                    _process.BeginErrorReadLine();
                }
            }

            //Reset the CPU usage vars
            _lastCPUCheckTime = DateTime.Now;
            // Starting from zero makes the first reading cover all processor time the new process
            // has used since this start time.
            _lastTotalProcessorTime = TimeSpan.Zero;

            //Return true if the process is null
            return (_process == null);
        }

        /// <summary>
        /// Called when output data is received from process
        /// </summary>
        void _process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // A null line signals that the process closed its output stream.
            if (e.Data != null)
                _pOutput.Append(e.Data);
        }

        /// <summary>
        /// Gets the current usage of the process
        /// </summary>
        /// <returns></returns>
        public double GetCPUUsage()
        {
            DateTime current = System.DateTime.Now;

            // Usage is processor time gained divided by wall time elapsed, scaled by core count;
            // for example 4 s of processor time over 2 s on 4 cores gives 4 / 2 * 100 / 4 = 50
            // percent.
            TimeSpan currentTimeSpan = _process.TotalProcessorTime;
            // If two calls fall within the same clock tick this is zero, and the double division
            // then yields infinity or NaN rather than throwing.
            TimeSpan timeSpanBetweenChecks = current - _lastCPUCheckTime;
            TimeSpan processorUsage = currentTimeSpan - _lastTotalProcessorTime;

            //Save the times
            _lastCPUCheckTime = current;
            _lastTotalProcessorTime = currentTimeSpan;

            //Return the calculation, accounting for the number of cores in the machine
            return (processorUsage.Ticks / (double)timeSpanBetweenChecks.Ticks * 100) / SysInfoWrapper.Instance.TotalCoreCount;
        }

        /// <summary>
        /// Returns true if the test is running
        /// </summary>
        public bool IsRunning
        {
            get { return (_process != null && !_process.HasExited); }
        }

        /// <summary>
        /// Stop the test
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            if (this.IsRunning)
            {
                _process.Kill();
                // Waits at most 2000 ms, so the result reports whether the process actually exited
                // within that time.
                _process.WaitForExit(2000);
                return !this.IsRunning;
            }
            else return true;
        }

        /// <summary>
        /// Returns the process output
        /// </summary>
        public ProcessOutput Output
        {
            get { return _pOutput; }
        }

        /// <summary>
        /// Return the process' stream writer
        /// </summary>
        public StreamWriter Input
        {
            // Only usable after StartTest with RedirectIO set; otherwise StandardInput is
            // unavailable.
            get { return _process.StandardInput; }
        }
    }

    /// <summary>
    /// Stores process output
    /// </summary>
    public class ProcessOutput
    {
        List<string> _outputLineList = new List<string>();

        /// <summary>
        /// Creates a new ProcessOutput class
        /// </summary>
        public ProcessOutput()
        {

        }

        /// <summary>
        /// Adds another string to the output
        /// </summary>
        /// <param name="output"></param>
        public void Append(string output)
        {
            lock (_outputLineList)
                _outputLineList.Add(output);
        }

        /// <summary>
        /// Returns the first line, using the IList. Returns null if the list is empty.
        /// </summary>
        /// <returns></returns>
        public string ReadLine()
        {
            lock (_outputLineList)
            {
                if (_outputLineList.Count == 0)
                    return null;
                else
                {
                    // Lines are returned oldest first.
                    string outp = _outputLineList[0];
                    _outputLineList.RemoveAt(0);
                    return outp;
                }
            }
        }

        /// <summary>
        /// Returns the number of lines in the list
        /// </summary>
        public int Count
        {
            get { lock (_outputLineList) return _outputLineList.Count; }
        }
    }
}
