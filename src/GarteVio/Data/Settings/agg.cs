/*
 * Settings choices for render mode, app areas, monitoring display, interval units and skin. Only
 * the two monitoring enums carry a string converter.
 */
namespace GarteVio.Data.Settings
{
    public enum AppRenderMode
    {
        Software, 
        Hardware
    }
    /// <summary>
    /// With no string converter, Newtonsoft writes this enum as an integer, so inserting or
    /// reordering members shifts already stored values.
    /// </summary>
    public enum AreaEnum
    {
        TestingArea, 
        MonitoringArea, 
        SysInfoArea, 
        SettingsArea, 
        BenchmarkArea, 
        StabilityCertificateArea
    }
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum MonitoringDisplayModeEnum
    {
        Graph,
        Table,
        TableAndGraph
    }
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum MonitoringUpdateIntervalTimeUnit
    {
        Milliseconds,
        Seconds
    }
    public enum SkinEnum
    {
        LANDARA,
        Garlelix
    }
}
