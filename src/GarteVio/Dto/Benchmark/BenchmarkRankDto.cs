/*
 * Three rank figures, Current, Best and Total, each held as a long.
 */
namespace GarteVio.Dto.Benchmark
{
    public class BenchmarkRankDto
    {
        public BenchmarkRankDto()
        {
        }

        public long Current { get; set; }
        public long Best { get; set; }
        public long Total { get; set; }
    }
}
