/// <summary>
/// A sensor reading whose sub-type meaning depends on ReadingType.
/// </summary>
public struct SensorReading
{
    public GarteVio.Models.SysInfo.HwInfo.Sdk.ReadingTypeEnum ReadingType;
    /// <summary>
    /// Read only the member that matches ReadingType; the others share the same bytes.
    /// </summary>
    public ReadingValue Value;
    /// <summary>
    /// Explicit layout so all sub-type enums overlap at offset zero, like a native union.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct ReadingValue
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.TemperatureTypeEnum TemperatureType;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.VoltageTypeEnum VoltageType;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.FanTypeEnum FanType;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.CurrentTypeEnum CurrentType;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.PowerTypeEnum PowerType;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.ClockTypeEnum ClockType;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.UsageTypeEnum UsageType;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.OtherTypeEnum OtherType;
    }
}
