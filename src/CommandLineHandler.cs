using System.Runtime.InteropServices;
using GarteVio.Data.CommandLine;
using GarteVio.Models.CommandLine;

/// <summary>
/// Holds the parsed command-line options. This class itself never assigns the fields, so each
/// getter returns null or the default value until they are set elsewhere.
/// </summary>
public sealed class CommandLineHandler : ICommandLineOptions
{
    private CommonArguments commonArguments;
    private CommandLineMode mode;
    private BenchmarkArguments benchmarkArguments;
    private StabilityCertificateArguments stabilityCertificateArguments;
    private TestArguments testArguments;

    /// <summary>
    /// This is the Win32 AttachConsole function. It lets a GUI process write to a parent console,
    /// for example when a process id of -1 is passed.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "AttachConsole")]
    public static extern bool AttachConsole(int processId);

    public CommandLineHandler()
    {
    }

    public CommonArguments GetCommonArguments()
    {
        return commonArguments;
    }

    public CommandLineMode GetMode()
    {
        return mode;
    }

    public BenchmarkArguments GetBenchmarkArguments()
    {
        return benchmarkArguments;
    }

    public StabilityCertificateArguments GetStabilityCertificateArguments()
    {
        return stabilityCertificateArguments;
    }

    public TestArguments GetTestArguments()
    {
        return testArguments;
    }
}
