// The program's resource class Text, which is not in the repository: only the members the code uses, each
// key's value being its own name.
namespace GarteVio.Providers.Languages
{
    /// <summary>
    /// Supplies fixed text keys as compile-time string constants, so callers get each member's text
    /// with no lookup at run time.
    /// </summary>
    public static class Text
    {
        public const string CPU = nameof(CPU);
        /// <summary>
        /// Because nameof yields the identifier, this value keeps its underscore, as in CPU_usage,
        /// and is not a spaced label; renaming a member changes the text every caller shows.
        /// </summary>
        public const string CPU_usage = nameof(CPU_usage);
        public const string Current = nameof(Current);
        public const string Fan = nameof(Fan);
        public const string Frequency = nameof(Frequency);
        public const string GPU = nameof(GPU);
        public const string Memory = nameof(Memory);
        public const string Memory_usage = nameof(Memory_usage);
        public const string Monitoring = nameof(Monitoring);
        public const string Motherboard = nameof(Motherboard);
        public const string Other = nameof(Other);
        public const string Overview = nameof(Overview);
        public const string Power = nameof(Power);
        public const string Report = nameof(Report);
        public const string SystemInformation = nameof(SystemInformation);
        public const string Temperature = nameof(Temperature);
        public const string TestReport = nameof(TestReport);
        public const string Total_errors = nameof(Total_errors);
        public const string Usage = nameof(Usage);
        /// <summary>
        /// Being const, each value is copied into its callers when they compile, so a change here
        /// needs those callers rebuilt.
        /// </summary>
        public const string Voltage = nameof(Voltage);
    }
}
