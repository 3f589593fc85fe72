/*
 * Enumerates the three categories a benchmark bar graph item can take.
 */
namespace GarteVio.Data.Benchmark;

public enum BarGraphItemType
{
    Default,
    SameHardware,
    Own,
}
