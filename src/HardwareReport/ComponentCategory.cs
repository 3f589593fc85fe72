/*
 * Splits components into software and hardware categories.
 */
namespace HardwareReport {
    public enum ComponentCategory {
        Software,
        Hardware
    }
}
