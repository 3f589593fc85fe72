/*
 * CPU score with its hash, the CpuBenchmarkThreads setting and the LANDARA instruction set the run
 * used.
 */
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

namespace GarteVio.Dto.Benchmark.Cpu
{
    public class CpuBenchmarkScoreDto
    {
        public CpuBenchmarkScoreDto()
        {
        }

        public int Score { get; set; }
        public string Hash { get; set; }
        public CpuBenchmarkThreads Threads { get; set; }
        public CpuLandaraInstructionSet InstructionSet { get; set; }
    }
}
