/*
 * Three log severities, which Json.NET writes as their names instead of numbers.
 */
namespace App.Logging
{
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum LogLevel
    {
        // info
        Info,
        // warnings
        Warning,
        // error
        Error,
    }
}
