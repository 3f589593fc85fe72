/*
 * Holds a score's current rank, best rank and total count as plain longs.
 */
namespace GarteVio.Data.Benchmark {
    public sealed class BenchmarkRank {
        public BenchmarkRank() {}

        public long CurrentRank { get; set; }

        public long BestRank { get; set; }

        public long Total { get; set; }
    }
}
