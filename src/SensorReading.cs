/*
 * Describes a sensor reading by pairing a reading type with a union of the kind enums for each
 * type.
 */
using System.Runtime.InteropServices;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

public struct SensorReading
{
    public ReadingTypeEnum ReadingType;
    /// <summary>
    /// Which union member is meaningful depends on ReadingType; for example, a temperature reading
    /// uses TemperatureKind.
    /// </summary>
    public SensorTypeValue TypeValue;

    /// <summary>
    /// Explicit layout puts every kind field at offset zero, so they all share the same storage.
    /// Writing one field overwrites the others, and only the field that matches ReadingType holds a
    /// meaningful value.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SensorTypeValue
    {
        [FieldOffset(0)]
        public TemperatureTypeEnum TemperatureKind;

        [FieldOffset(0)]
        public VoltageTypeEnum VoltageKind;

        [FieldOffset(0)]
        public FanTypeEnum FanKind;

        [FieldOffset(0)]
        public CurrentTypeEnum CurrentKind;

        [FieldOffset(0)]
        public PowerTypeEnum PowerKind;

        [FieldOffset(0)]
        public ClockTypeEnum ClockKind;

        [FieldOffset(0)]
        public UsageTypeEnum UsageKind;

        [FieldOffset(0)]
        public OtherTypeEnum OtherKind;
    }
}
