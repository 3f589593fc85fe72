/*
 * Extends the upload outcome with CPU result data: an id, the CPU benchmark score, rank info
 * against all results and against the same hardware, and bar graph entries.
 */
using System.Collections.Generic;

namespace GarteVio.Data.Benchmark.Upload.Cpu
{
    public class CpuBenchmarkUploadResult : BenchmarkUploadResult
    {
        public CpuBenchmarkUploadResult()
        {
        }

        public string Id { get; set; }

        public CpuBenchmarkTest Score { get; set; }

        public RankInfo GlobalRank { get; set; }

        public RankInfo SameHardwareRank { get; set; }

        public List<BarGraphEntry> BarGraphItems { get; set; }
    }
}
