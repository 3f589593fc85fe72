// The native sensor library's start-up feature bits, which the repository names but does not hold.
public static class MonitoringFlags
{
    public const uint Disable = 0;
    public const uint SmBusEnable = 1;
    public const uint EmbeddedControllerEnable = 2;
    public const uint GpuI2CEnable = 4;
    public const uint IntelMeiEnable = 8;
    public const uint DiskScanEnable = 16;
    public const uint DiskSataEnable = 32;
    public const uint CorsairAsetekEnable = 64;
    public const uint DebugMode = 128;
}
