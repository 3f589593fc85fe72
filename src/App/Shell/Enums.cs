/*
 * Fixed sets of choices used across the app: screen areas, tool vendors, upload states, sensor and
 * system-info categories, log severities and report layouts. Enums marked with StringEnumConverter
 * are written by Json.NET as member names. The others are written as numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace App.Shell
{
    public enum AppArea
    {
        TestingArea,
        MonitoringArea,
        SysInfoArea,
        SettingsArea,
        BenchmarkArea
    }

    public enum ToolVendor
    {
        LANDARA,
        Garlelix
    }

    public enum UploadStatus
    {
        Error,
        UploadDisabled,
        LicenseInvalid,
        NoUpload,
        Uploading,
        ShowRank
    }

    /// <summary>
    /// Serialized by name, so renaming a member changes stored JSON and breaks reading values that
    /// were saved earlier. Reordering members does not.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum StabilityMode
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
    /// Has no converter, so Json.NET writes it as its integer position. Inserting or reordering
    /// members shifts the stored values.
    /// </summary>
    public enum ErrorSource
    {
        Software,
        Hardware
    }

    /// <summary>
    /// All is a member like the others, placed after Other; it is not a flag combination.
    /// </summary>
    public enum SensorClass
    {
        None,
        Temperature,
        Voltage,
        Fan,
        Current,
        Power,
        Frequency,
        Usage,
        Other,
        All
    }

    public enum SysInfoClass
    {
        Cpu,
        Gpu,
        PowerSupply,
        Motherboard,
        Storage,
        Memory,
        Magnifier,
        Other,
        System
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum LogSeverity
    {
        Info, 
        Warning, 
        Error
    }


    [JsonConverter(typeof(StringEnumConverter))]
    public enum ReportDisplayMode
    {
        Graph,
        Table,
        TableAndGraph
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DeviceTypeFilter
    {
        DeviceType,
        None
    }
}
