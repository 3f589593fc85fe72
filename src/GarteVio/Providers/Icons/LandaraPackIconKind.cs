/*
 * Icon kinds named after hardware groups. Cpu, as member 0, is the default.
 */
namespace GarteVio.Providers.Icons;

public enum LandaraPackIconKind
{
	Cpu,
	Gpu,
	PowerSupply,
	Motherboard,
	Storage,
	Memory,
	Magnifier,
	Other,
	System,
	StabilityCertificate
}
