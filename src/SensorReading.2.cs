/// <summary>
/// A tagged reading: ReadingType names the sensor kind, and ReadingValue overlays eight
/// sensor-specific enums at offset 0. Writing one member of ReadingValue overwrites the others, and
/// reading a different member reinterprets the same bits.
/// </summary>
public struct SensorReading
{
    /// <summary>
    /// Kept next to Value because the overlay itself does not record which member was last written.
    /// </summary>
    public GarteVio.Models.SysInfo.HwInfo.Sdk.ReadingTypeEnum ReadingType;
    public ReadingValue Value;
    /// <summary>
    /// Explicit layout with every field at offset 0 makes this a union; its size is that of the
    /// largest underlying enum type.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct ReadingValue
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.TemperatureTypeEnum Temperature;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.VoltageTypeEnum Voltage;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.FanTypeEnum Fan;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.CurrentTypeEnum Current;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.PowerTypeEnum Power;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.ClockTypeEnum Clock;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.UsageTypeEnum Usage;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public GarteVio.Models.SysInfo.HwInfo.Sdk.OtherTypeEnum Other;
    }
}
