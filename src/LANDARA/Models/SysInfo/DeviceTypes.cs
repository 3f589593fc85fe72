/*
 * Icon categories the device converter returns, with Other as fallback.
 */
namespace LANDARA.Models.SysInfo
{
    public enum DeviceTypes
    {
        Cpu,
        Gpu,
        Motherboard,
        Storage,
        Memory,
        Other
    }
}
