/*
 * Sensor kinds; None is first and therefore the enum's default value.
 */
namespace CpuStressUi
{
	public enum SensorType
	{
		None,
		Temperature,
		Voltage,
		Fan,
		Current,
		Power,
		Frequency,
		Usage,
		Other
	}
}
