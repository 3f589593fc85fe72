/*
 * Enum listing the hardware component kinds the UI distinguishes.
 */
namespace AppUi
{
    public enum HardwareComponent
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
