/*
 * Enumerates hardware component kinds; values follow declaration order, so Cpu is zero.
 */
namespace HardwareReport {
	public enum ComponentKind {
		Cpu,
		Gpu,
		PowerSupply,
		Motherboard,
		Storage,
		Memory,
		Magnifier,
		Other,
		System,
	}
}
