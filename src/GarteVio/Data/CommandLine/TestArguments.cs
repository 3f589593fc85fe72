/*
 * Defines the options of the "test" command-line verb, which the CommandLine library fills from
 * the program arguments, plus a Check method that validates the schedule path before it is used.
 */
using CommandLine;

namespace GarteVio.Data.CommandLine
{
    /// <summary>
    /// The second argument marks this as the default verb, so these options apply even when no verb
    /// name is given.
    /// </summary>
    [Verb("test", true, HelpText = "Runs a custom test schedule, and optionally adds benchmarks to it")]
    public class TestArguments : CommonArguments
    {
        public TestArguments() { }

        [Option("schedule", Required = false, HelpText = "The schedule file to load (ex: --schedule=\"D:\\landara\\myschedule.json\")")]
        public string ScheduleFile { get; set; }

        /// <summary>
        /// Nullable so that leaving the option out (null) can be told apart from an explicit true
        /// or false.
        /// </summary>
        [Option("auto-save-report", Required = false, HelpText = "If set, automatically output the test report at the end of a test (--auto-save-report=true or --auto-save-report=false)")]
        public bool? AutoSaveReport { get; set; }

        [Option("report-file", Required = false, HelpText = "Sets the output location of the test report file (ex: --report-file=\"D:\\Reports\\test.html\")")]
        public string SaveReportLocation { get; set; }

        // Benchmarks
        [Option("cpu-benchmarks", Required = false, HelpText = "Adds CPU benchmarks to the selected schedule")]
        public bool CpuBenchmarks { get; set; }

        [Option("memory-benchmarks", Required = false, HelpText = "Adds Memory benchmarks to the selected schedule")]
        public bool MemoryBenchmarks { get; set; }

        /// <summary>
        /// Returns an error message when a schedule path is given but no file exists there, and an
        /// empty string otherwise, including when no schedule path is set at all.
        /// </summary>
        public string Check()
        {
            if (!string.IsNullOrEmpty(ScheduleFile) && !System.IO.File.Exists(ScheduleFile))
            {
                return $"Schedule file {ScheduleFile} cannot be found.";
            }
            return string.Empty;
        }
    }
}
