/*
 * Extends the upload outcome with memory result data: an id, the memory benchmark score, rank info
 * against all results and against the same hardware, and bar graph entries.
 */
using System;
using System.Collections.Generic;

namespace GarteVio.Data.Benchmark.Upload.Memory
{
    public class MemoryBenchmarkUploadResult : BenchmarkUploadResult
    {
        public MemoryBenchmarkUploadResult()
        {
        }

        public string Id { get; set; }

        public MemoryBenchmarkTest Score { get; set; }

        public RankInfo GlobalRank { get; set; }

        public RankInfo SameHardwareRank { get; set; }

        public List<BarGraphEntry> BarGraphItems { get; set; }
    }
}
