/*
 * Distinguishes three kinds of bar graph entry: default, same hardware, and own.
 */
namespace GarteVio.Data.Benchmark
{
    public enum BarGraphItemType
    {
        Default,
        SameHardware,
        Own
    }
}
