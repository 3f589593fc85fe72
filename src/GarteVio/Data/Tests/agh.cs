/*
 * Log line severity and test run status. Both are written to JSON by member name.
 */
namespace GarteVio.Data.Tests
{
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum TestLogLineType
    {
        Info,
        Warning,
        Error
    }

    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum TestStatus
    {
        /// <summary>
        /// Stopped is the zero value, so an uninitialized TestStatus reads as Stopped.
        /// </summary>
        Stopped,
        Crashed,
        Running,
        BenchmarkDone 
    }
}
