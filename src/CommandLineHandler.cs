/*
 * Parses the arguments into one of four verb types with the CommandLine library. Every parsed verb
 * goes through Accept, which keeps the result only when that verb's Check gives an empty string.
 * The getters then return what was kept.
 */
using System;
using System.Runtime.InteropServices;
using CommandLine;
using GarteVio.Data.CommandLine;
using GarteVio.Models.CommandLine;

/// <summary>
/// Holds the command-line options parsed from the program's arguments. Without arguments, or when
/// they don't parse or don't pass their Check, the mode stays Default and each argument group
/// null.
/// </summary>
public sealed class CommandLineHandler : ICommandLineOptions
{
    private CommonArguments commonArguments;
    private CommandLineMode mode;
    private BenchmarkArguments benchmarkArguments;
    private StabilityCertificateArguments stabilityCertificateArguments;
    private TestArguments testArguments;

    /// <summary>
    /// Declares the Win32 AttachConsole entry point, which attaches this process to the console of
    /// the process with the given id.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "AttachConsole")]
    public static extern bool AttachConsole(int processId);

    public CommandLineHandler(string[] args)
    {
        if (args == null || args.Length == 0)
        {
            return;
        }
        // Only the WithParsed branch that matches the parsed verb runs, so at most one
        // verb-specific field is set.
        Parser.Default.ParseArguments<TestArguments, StabilityCertificateArguments, BenchmarkArguments, DefaultArguments>(args)
            .WithParsed<TestArguments>(a => Accept(CommandLineMode.Test, a, a.Check(), () => testArguments = a))
            .WithParsed<StabilityCertificateArguments>(a => Accept(CommandLineMode.StabilityCertificate, a, a.Check(), () => stabilityCertificateArguments = a))
            .WithParsed<BenchmarkArguments>(a => Accept(CommandLineMode.Benchmark, a, a.Check(), () => benchmarkArguments = a))
            .WithParsed<DefaultArguments>(a => Accept(CommandLineMode.Default, a, string.Empty, () => { }));
    }

    /// <summary>
    /// The error must be non-null, because its Length is read. With a non-empty error, it is
    /// written to standard error and no field changes. Otherwise the mode, the common arguments
    /// and, through keep, the typed group are stored. DefaultArguments passes an empty error and a
    /// no-op keep, so it sets only the Default mode and the common arguments.
    /// </summary>
    private void Accept(CommandLineMode parsedMode, CommonArguments arguments, string error, Action keep)
    {
        if (error.Length > 0)
        {
            Console.Error.WriteLine(error);
            return;
        }
        mode = parsedMode;
        commonArguments = arguments;
        keep();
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
