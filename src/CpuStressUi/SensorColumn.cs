/*
 * Names two sensor columns: device name and sensor class.
 */
namespace CpuStressUi
{
	public enum SensorColumn
	{
		DeviceName,
		SensorClass
	}
}
