/*
 * Hardware groups from CPU to System, with values counting up from zero.
 */
namespace Preferences
{
    public enum HardwareCategory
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
}
