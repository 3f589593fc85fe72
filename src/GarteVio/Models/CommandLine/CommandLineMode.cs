/*
 * Command-line run modes. Default is member 0, so it is what an unset value holds.
 */
using CommandLine;

namespace GarteVio.Models.CommandLine;

public enum CommandLineMode
{
    Default,
    Test,
    Benchmark,
    StabilityCertificate
}
