/*
 * Holds the parsed command-line state: the mode and the common, benchmark, stability-certificate
 * and test argument sets. Public getters serve ICommandLineArgumentsProvider, while the setters
 * stay private, so only this class can fill them. ExitWithMessage prints a version header and a
 * message, then ends the process with exit code 0.
 */
using System;
using System.Runtime.InteropServices;
using GarteVio.Data.CommandLine;
using GarteVio.Models.CommandLine;

public sealed class CommandLineOptions : ICommandLineArgumentsProvider
{
    private CommonArguments _commonArguments;
    private CommandLineMode _mode;
    private BenchmarkArguments _benchmarkArguments;
    private StabilityCertificateArguments _stabilityCertificateArguments;
    private TestArguments _testArguments;

    /// <summary>
    /// Declares Win32 AttachConsole, which attaches the calling process to the console of the given
    /// process so Console writes reach it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "AttachConsole")]
    public static extern bool AttachConsole(int processId);

    public CommonArguments GetCommonArguments()
    {
        return _commonArguments;
    }

    private void SetCommonArguments(CommonArguments arguments)
    {
        _commonArguments = arguments;
    }

    public CommandLineMode GetMode()
    {
        return _mode;
    }

    private void SetMode(CommandLineMode mode)
    {
        _mode = mode;
    }

    public BenchmarkArguments GetBenchmarkArguments()
    {
        return _benchmarkArguments;
    }

    private void SetBenchmarkArguments(BenchmarkArguments arguments)
    {
        _benchmarkArguments = arguments;
    }

    public StabilityCertificateArguments GetStabilityCertificateArguments()
    {
        return _stabilityCertificateArguments;
    }

    private void SetStabilityCertificateArguments(StabilityCertificateArguments arguments)
    {
        _stabilityCertificateArguments = arguments;
    }

    public TestArguments GetTestArguments()
    {
        return _testArguments;
    }

    private void SetTestArguments(TestArguments arguments)
    {
        _testArguments = arguments;
    }

    private void ExitWithMessage(string message)
    {
        PrintHeader();
        Console.WriteLine(message);
        // Ends the whole process at once with code 0, so code after a call to ExitWithMessage
        // never runs.
        Environment.Exit(0);
    }

    private void PrintHeader()
    {
        Console.WriteLine(ResourceStrings.GetString(1375899839) + AppInfo.GetVersionText() + ResourceStrings.GetString(1375899819));
    }
}
