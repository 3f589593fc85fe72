/*
 * Declares command-line verbs and their options for the CommandLine parser library.
 * CommonArguments carries the options that all three verbs share: auto start, auto close, a config
 * file, sensor auto-enabling and its rules file. These options are nullable and have no defaults,
 * so an omitted option stays null and can be told apart from an explicit false. The verbs are a
 * hidden "default" verb with no options of its own, "stabilityCertificate", which adds level, type
 * and report options, and a hidden "benchmark" verb.
 */
using GarteVio.Models.StabilityCertificate;
using CommandLine;

namespace GarteVio.Data.CommandLine
{
    public class Arguments
    {
        public Arguments()
        {
        }
    }

    public class CommonArguments
    {
        public CommonArguments()
        {
        }

        [Option("auto-start", Required = false, HelpText = "Start automatically the loaded schedule (--auto-start=true or --auto-start=false)")]
        public bool? AutoStart { get; set; }

        [Option("auto-close", Required = false, HelpText = "Exit automatically after executing the schedule  (--auto-close=true or --auto-close=false)")]
        public bool? AutoClose { get; set; }

        [Option("config", Required = false, HelpText = "The LANDARA config file to load (ex: --config=\"D:\\landara\\settings.json\")")]
        public string? ConfigFile { get; set; }

        [Option("auto-enable-sensors", Required = false, HelpText = "When set to true, LANDARA will apply the enable sensor rules files (either default or supplied through the sensor-rules-file switch) to enable sensors (ex: --auto-enable-sensors=true\")")]
        public bool? AutoEnableSensors { get; set; }

        [Option("sensor-rules-file", Required = false, HelpText = "The sensor rules collection to use when auto-enabling sensors (ex: --sensor-rules-file=\"D:\\landara\\sensor.rules.Intel.json\")")]
        public string? SensorRulesFile { get; set; }
    }

    /// <summary>
    /// The second argument is false, so the parser does not pick this verb on its own; Hidden keeps
    /// it out of help listings.
    /// </summary>
    [Verb("default", false, HelpText = "", Hidden = true)]
    public class DefaultArguments : CommonArguments
    {
        public DefaultArguments()
        {
        }
    }

    [Verb("stabilityCertificate", false, HelpText = "Starts a stability certificate")]
    public class StabilityCertificateArguments : CommonArguments
    {
        public StabilityCertificateArguments()
        {
        }

        /// <summary>
        /// Level and type both have defaults, so when they are omitted they still hold Bronze and
        /// Cpu.
        /// </summary>
        [Option("level", Required = false, Default = StabilityCertificateLevel.Bronze, HelpText = "The level of stability certificate you want to run (ex: --level=Bronze)")]
        public StabilityCertificateLevel StabilityCertificateLevel { get; set; }

        [Option("type", Required = false, Default = StabilityCertificateType.Cpu, HelpText = "The type of stability certificate you want to run (ex: --type=Cpu)")]
        public StabilityCertificateType StabilityCertificateType { get; set; }

        /// <summary>
        /// Unlike level and type, the two report options have no default and stay null when
        /// omitted.
        /// </summary>
        [Option("auto-save-report", Required = false, HelpText = "If set, automatically output the test report at the end (Only in JSON and CSV format) (--auto-save-report=true or --auto-save-report=false)")]
        public bool? AutoSaveReport { get; set; }

        [Option("report-file", Required = false, HelpText = "Sets the output location of the test report file (Only in JSON & CSV format) (ex: --report-file=\"D:\\Reports\\test.json\")")]
        public string? SaveReportLocation { get; set; }

        public string Check()
        {
            return string.Empty;
        }
    }

    [Verb("benchmark", false, HelpText = "Runs a set of benchmarks", Hidden = true)]
    public class BenchmarkArguments : CommonArguments
    {
        public BenchmarkArguments()
        {
        }

        public string Check()
        {
            return string.Empty;
        }
    }
}
