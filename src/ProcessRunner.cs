using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

/// <summary>
/// A helper program run as a child process. With redirected output its lines are collected as they
/// arrive; GetOutputBuffer hands over the lines received since the previous call.
/// </summary>
public sealed class ProcessRunner
{
    private const int ExitWaitMilliseconds = 10000;

    private readonly Process process;
    private readonly ConcurrentQueue<string> outputLines = new ConcurrentQueue<string>();
    private bool started;

    public ProcessRunner(string fileName, string arguments, bool hideWindow, bool redirectOutput)
        : this(fileName, arguments, hideWindow, redirectOutput, null)
    {
    }

    public ProcessRunner(string fileName, string arguments, bool hideWindow, bool redirectOutput, StringDictionary environment)
    {
        var startInfo = new ProcessStartInfo(fileName, arguments)
        {
            UseShellExecute = false,
            CreateNoWindow = hideWindow,
            RedirectStandardOutput = redirectOutput,
            WorkingDirectory = Path.GetDirectoryName(fileName)
        };
        if (environment != null)
        {
            foreach (DictionaryEntry variable in environment)
            {
                startInfo.EnvironmentVariables[(string)variable.Key] = (string)variable.Value;
            }
        }

        process = new Process { StartInfo = startInfo };
        if (redirectOutput)
        {
            process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null)
                {
                    outputLines.Enqueue(e.Data);
                }
            };
        }
    }

    public void Start(ProcessPriorityClass priority)
    {
        process.Start();
        started = true;
        if (process.StartInfo.RedirectStandardOutput)
        {
            process.BeginOutputReadLine();
        }

        try
        {
            process.PriorityClass = priority;
        }
        catch (InvalidOperationException)
        {
            // A short run can end before its priority is set.
        }
    }

    public bool IsRunning()
    {
        return started && !process.HasExited;
    }

    /// <summary>
    /// -1 while the process has not started or not yet exited.
    /// </summary>
    public int GetExitCode()
    {
        return started && process.HasExited ? process.ExitCode : -1;
    }

    /// <summary>
    /// True when the process ended within the wait, false when it is still running.
    /// </summary>
    public Task<bool> WaitForExitAsync()
    {
        return Task.Run(() =>
        {
            if (!started)
            {
                return true;
            }

            if (!process.WaitForExit(ExitWaitMilliseconds))
            {
                return false;
            }

            // Only the wait without a timeout also waits for the last redirected output lines.
            process.WaitForExit();
            return true;
        });
    }

    public StringQueue GetOutputBuffer()
    {
        var buffer = new StringQueue();
        while (outputLines.TryDequeue(out string line))
        {
            buffer.Enqueue(line);
        }

        return buffer;
    }

    public void Kill()
    {
        if (IsRunning())
        {
            process.Kill();
        }
    }

    public void Stop()
    {
        Kill();
        if (started)
        {
            process.WaitForExit(ExitWaitMilliseconds);
        }
    }
}
