/*
 * A score type that declares no members of its own.
 */
namespace GarteVio.Dto.Benchmark
{
    public class BenchmarkScoreDto
    {
        public BenchmarkScoreDto()
        {
        }
    }
}
