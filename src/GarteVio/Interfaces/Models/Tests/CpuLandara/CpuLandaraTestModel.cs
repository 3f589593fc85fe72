/*
 * Option sets for configuring a CpuLandara test. Newtonsoft.Json writes and reads each of them as
 * the member name rather than its number, so renaming a member changes the JSON text, while
 * reordering members does not.
 */
using JsonSubTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Interfaces.Models.Tests.CpuLandara;

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraMode
{
    Normal,
    Extreme
}

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraLoadType
{
    Variable,
    Steady
}

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraInstructionSet
{
    Sse,
    Avx,
    Avx2,
    Avx512,
    /// <summary>
    /// Auto is declared last (value 4), so an unset value defaults to Sse (0), not Auto.
    /// </summary>
    Auto
}

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraThreads
{
    Auto,
    Fixed,
    Advanced
}

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraAdvancedThreadSettingsThreads
{
    Physical,
    PhysicalAndVirtual
}

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraAdvancedThreadSettingsTimeUnit
{
    Milliseconds,
    Seconds,
    Minutes,
    Hours
}

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraAdvancedThreadSettingsSwap
{
    Disabled,
    Swap
}

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraAdvancedThreadSettingsCycle
{
    Disabled,
    Cycle
}

[JsonConverter(typeof(StringEnumConverter))]
public enum CpuLandaraDataSet
{
    Small,
    Medium,
    Large
}
