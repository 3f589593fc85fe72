/*
 * Enumerates four frequency kinds: CPU, bus, GPU and GPU memory.
 */
namespace LANDARA.CPUZ
{
    public enum FreqType
    {
        CpuFreq,
        BusFreq,
        GpuFreq,
        GpuMemFreq
    }
}
