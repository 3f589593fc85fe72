/*
 * Declares enumerations for component kinds, app sections, presets, upload states, filters, tools
 * and update channels. Those marked with StringEnumConverter are written to JSON by member name,
 * while the rest use Newtonsoft's default integer form.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace App.Benchmarking {
    /// <summary>
    /// With no explicit values, members are numbered from zero in declaration order, so inserting
    /// or reordering members shifts the integer of every later member.
    /// </summary>
    public enum ComponentCategory
    {
        Cpu,
        Gpu,
        PowerSupply,
        Motherboard,
        Storage,
        Memory,
        Magnifier,
        Other,
        System,
        StabilityCertificate,
    }

    public enum AppSection
    {
        TestingArea,
        MonitoringArea,
        SysInfoArea,
        SettingsArea,
        BenchmarkArea,
        StabilityCertificateArea,
    }

    /// <summary>
    /// Serialized by name, so renaming a member changes the JSON text but reordering does not.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ResultGrouping
    {
        DeviceType,
        None,
    }

    public enum SettingsSource
    {
        Default,
        SameHardware,
        Own,
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum TestPreset
    {
        Custom,
        Benchmark,
        StabilityCertificate,
    }

    public enum UploadStatus
    {
        Error,
        UploadDisabled,
        LicenseInvalid,
        NoUpload,
        Uploading,
        ShowRank,
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum SelectionFilter
    {
        All,
        OnlyChecked,
    }

    public enum ComponentScope
    {
        Software,
        Hardware,
    }

    public enum StressTool
    {
        LANDARA,
        Garlelix,
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum UpdateChannel
    {
        Disabled,
        Stable,
        StableAndTesting,
    }
}
