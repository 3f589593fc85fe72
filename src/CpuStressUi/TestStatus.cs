/*
 * Ten status values; Waiting is first and so the enum's default.
 */
namespace CpuStressUi
{
	public enum TestStatus
	{
		Waiting,
		Idle,
		Testing,
		Finished,
		Cancelled,
		Overheat,
		Crashed,
		MissingDependency,
		TestDurationLimited,
		ErrorFound
	}
}
