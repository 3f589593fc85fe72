/*
 * Defines enumerations used across the diagnostics code. The enums marked with StringEnumConverter
 * are written to and read from JSON by member name, not by number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace App.Diagnostics
{
    /// <summary>
    /// The explicit values pin each kind to its number, so inserting or reordering members leaves
    /// existing numeric values unchanged.
    /// </summary>
    public enum ComponentKind
    {
        Cpu = 0,

        Gpu = 1,

        PowerSupply = 2,

        Motherboard = 3,

        Storage = 4,

        Memory = 5,

        Magnifier = 6,

        Other = 7,

        System = 8,
    }

    public enum RankUploadState
    {
        Error = 0,

        UploadDisabled = 1,

        LicenseInvalid = 2,

        NoUpload = 3,

        Uploading = 4,

        ShowRank = 5
    }

    /// <summary>
    /// Because values are stored by name, renaming a member stops JSON written with the old name
    /// from being read back.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum UpdateChannel
    {
        Disabled,

        Stable,

        StableAndTesting
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum CheckFilter
    {
        All,

        OnlyChecked
    }

    /// <summary>
    /// This enum has no converter attribute, so Json.NET writes it as an integer that follows
    /// declaration order.
    /// </summary>
    public enum AppArea
    {
        TestingArea,

        MonitoringArea,

        SysInfoArea,

        SettingsArea,

        BenchmarkArea
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DeviceGrouping
    {
        DeviceType,

        None,
    }

    public enum SourceKind
    {
        Software,

        Hardware
    }

    public enum ExternalToolKind
    {
        LANDARA,

        Coolermaster
    }
}
