/*
 * Empty base type that the CPU and memory benchmark DTOs both derive from.
 */
namespace GarteVio.Dto.Benchmark
{
    public class BenchmarkDto
    {
        public BenchmarkDto()
        {
        }
    }
}
