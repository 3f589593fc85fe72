/*
 * Sensor filtering and grouping options. Both enums carry StringEnumConverter, so JSON stores the
 * member name and reordering members does not change saved values.
 */
namespace GarteVio.Data.Config
{
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EnabledSensorFilterEnum
    {
        All, 
        OnlyChecked
    }
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum SensorGroupEnum
    {
        DeviceType, 
        None
    }
}
