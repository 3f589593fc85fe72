/*
 * Memory test options, each serialized to JSON by member name.
 */
using JsonSubTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Interfaces.Models.Tests.Memory;

[JsonConverter(typeof(StringEnumConverter))]
public enum MemoryInstructionSet
{
    /// <summary>
    /// The numbers are explicit, with Auto as 9 and Sse as 0, so an unset value is Sse even though
    /// Auto is listed first.
    /// </summary>
    Auto = 9,
    Sse = 0,
    Avx2 = 1
}

[JsonConverter(typeof(StringEnumConverter))]
public enum MemoryThreads
{
    Auto,
    Fixed
}

[JsonConverter(typeof(StringEnumConverter))]
public enum MemoryMemUnit
{
    Percent,
    MiB
}
