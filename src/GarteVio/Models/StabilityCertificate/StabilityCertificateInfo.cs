/*
 * Status, level and scope of a stability certificate, each written to JSON by member name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Models.StabilityCertificate;

[JsonConverter(typeof(StringEnumConverter))]
public enum StabilityCertificateStatus
{
    Active,
    Pending,
    Deleted
}

[JsonConverter(typeof(StringEnumConverter))]
public enum StabilityCertificateLevel
{
    Bronze,
    Silver,
    Gold,
    Platinum
}

[JsonConverter(typeof(StringEnumConverter))]
public enum StabilityCertificateType
{
    System,
    Cpu,
    Gpu,
    Memory,
    /// <summary>
    /// None is declared last (value 4), so an unset type is System, not None.
    /// </summary>
    None
}
