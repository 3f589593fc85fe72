/*
 * Icon categories; SchedulePeriodViewModel maps no TestType to Motherboard, Storage or Other.
 */
namespace CpuStressUi
{
	public enum TestCategory
	{
		Cpu,
		Gpu,
		PowerSupply,
		Motherboard,
		Storage,
		Memory,
		Magnifier,
		Other
	}
}
