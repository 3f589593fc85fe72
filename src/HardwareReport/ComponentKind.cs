/*
 * Component kinds that device types map to, with Other as the catch-all.
 */
namespace HardwareReport {
    public enum ComponentKind {
        Cpu,
        Gpu,
        Motherboard,
        Storage,
        Memory,
        Other
    }
}
