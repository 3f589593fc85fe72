/*
 * Enum choosing whether a benchmark runs everything or only checked items.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AppUi
{
    /// <summary>
    /// StringEnumConverter writes member names, not numbers, to JSON.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum BenchmarkRunScope
    {
        All,
        OnlyChecked
    }
}
