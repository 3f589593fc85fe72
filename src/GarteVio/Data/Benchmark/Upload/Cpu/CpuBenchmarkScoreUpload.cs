/*
 * Packs a CPU benchmark score into an upload object: its score, thread setting, instruction set
 * and hash. Score and Hash come from BenchmarkScoreUpload, and the other two are declared here.
 */
using GarteVio.Data.Benchmark.CpuBenchmark;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

namespace GarteVio.Data.Benchmark.Upload.Cpu {
    public class CpuBenchmarkScoreUpload : BenchmarkScoreUpload {
        public CpuBenchmarkScoreUpload() { }

        public CpuBenchmarkScoreUpload(CpuBenchmarkScore score) {
            Score = score.Score;
            Threads = score.Threads;
            InstructionSet = score.InstructionSet;
            Hash = score.Hash;
        }

        public CpuBenchmarkThreads Threads { get; set; }

        public CpuLandaraInstructionSet InstructionSet { get; set; }
    }
}
