/*
 * Tests CommandLineHandler's parsing of verbs and "--name=value" options into a mode plus separate
 * argument sets. Each set is null when it does not apply, and a line that cannot be used falls
 * back entirely to the default mode.
 */
using System.IO;
using GarteVio.Models.CommandLine;
using GarteVio.Models.StabilityCertificate;
using Xunit;

public class CommandLineTests
{
    [Fact]
    public void TestVerb_GivesTestModeWithItsAndTheCommonOptions()
    {
        // GetTempFileName creates the file, so the schedule path exists. The theory below shows
        // that a missing schedule file makes the whole line unusable.
        var schedule = Path.GetTempFileName();
        ICommandLineOptions options = new CommandLineHandler(new[] { "test", "--schedule=" + schedule, "--auto-start=true", "--auto-close=false", "--cpu-benchmarks" });

        Assert.Equal(CommandLineMode.Test, options.GetMode());
        Assert.Equal(schedule, options.GetTestArguments().ScheduleFile);
        Assert.True(options.GetTestArguments().CpuBenchmarks);
        Assert.True(options.GetCommonArguments().AutoStart);
        Assert.False(options.GetCommonArguments().AutoClose);
        // Under the test verb, the stability certificate argument set is not created.
        Assert.Null(options.GetStabilityCertificateArguments());
    }

    [Fact]
    public void StabilityCertificateVerb_ReadsLevelAndType_AndDefaultsThem()
    {
        var given = new CommandLineHandler(new[] { "stabilityCertificate", "--level=Gold", "--type=Memory", "--config=settings.json" });
        // With no options, the stabilityCertificate verb still yields arguments: level Bronze and
        // type Cpu.
        var defaulted = new CommandLineHandler(new[] { "stabilityCertificate" });

        Assert.Equal(CommandLineMode.StabilityCertificate, given.GetMode());
        Assert.Equal(StabilityCertificateLevel.Gold, given.GetStabilityCertificateArguments().StabilityCertificateLevel);
        Assert.Equal(StabilityCertificateType.Memory, given.GetStabilityCertificateArguments().StabilityCertificateType);
        Assert.Equal("settings.json", given.GetCommonArguments().ConfigFile);
        Assert.Equal(StabilityCertificateLevel.Bronze, defaulted.GetStabilityCertificateArguments().StabilityCertificateLevel);
        Assert.Equal(StabilityCertificateType.Cpu, defaulted.GetStabilityCertificateArguments().StabilityCertificateType);
    }

    [Theory]
    [InlineData("")]
    [InlineData("test --schedule=/no/such/schedule.json")]
    [InlineData("test --no-such-option")]
    public void NoArgumentsOrUnusableOnes_LeaveDefaultModeAndNoOptions(string commandLine)
    {
        // Splitting on spaces and dropping empty entries turns "" into an empty argument array.
        // The other two cases fail on a schedule path that does not exist and on an unknown
        // option.
        var options = new CommandLineHandler(commandLine.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));

        Assert.Equal(CommandLineMode.Default, options.GetMode());
        // On failure, no argument set is kept, not even the common one.
        Assert.Null(options.GetCommonArguments());
        Assert.Null(options.GetTestArguments());
    }
}
