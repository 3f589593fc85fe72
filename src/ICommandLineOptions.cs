/*
 * Gives access to command line settings: the common arguments, the selected mode, and the argument
 * sets for benchmark, stability certificate and test runs.
 */
using GarteVio.Data.CommandLine;
using GarteVio.Models.CommandLine;

#pragma warning disable 1591

public interface ICommandLineOptions
{
    CommonArguments GetCommonArguments();
    CommandLineMode GetMode();
    BenchmarkArguments GetBenchmarkArguments();
    StabilityCertificateArguments GetStabilityCertificateArguments();
    TestArguments GetTestArguments();
}
