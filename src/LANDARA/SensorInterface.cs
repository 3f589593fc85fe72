/*
 * Enumerations that sort sensors by class, subclass and type.
 */
namespace LANDARA
{
    public enum SensorClass
    {
        SysInfo,
        Temp,
        Volt,
        Fan,
        CPUTemperatureDuringTest,
        Unknown
    }

    public enum SensorSubClass
    {
        CpuMem,
        Freq,
        FPS,
        Temp,
        Volt,
        Fan
    }

    public enum SensorType
    {
        CpuUsage,
        CPU_Usage = CpuUsage,
        MemUsed,
        /// <summary>
        /// CPU_Usage is an alias of CpuUsage (0), MemUsed is 1, FPS is fixed at 2 and Freq follows
        /// at 3.
        /// </summary>
        FPS = 2,
        Freq,

        Temp = 10,
        Volt = 20,
        Fan = 30
    }
}
