/*
 * Bindable CPU benchmark settings: read-only title and tooltip strings label two choices, thread
 * mode and instruction set, which are settable alongside a whole Config object.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public interface ICpuBenchmarkViewModel : BenchmarkConfigViewModel, INotifyPropertyChanged
{
    string CpuBenchThreadsTitle { get; }

    string CpuBenchThreadsToolTip { get; }

    string CpuBenchThreadsSingle { get; }

    string CpuBenchThreadsSingleToolTip { get; }

    string CpuBenchThreadsMultiple { get; }

    string CpuBenchThreadsMultipleToolTip { get; }

    CpuBenchmarkThreads Threads { get; set; }

    CpuBenchmarkConfig Config { get; set; }

    string InstructionSetTitle { get; }

    string InstructionSetToolTip { get; }

    string CpuBenchInstructionSetSseTitle { get; }

    string CpuBenchInstructionSetSseToolTip { get; }

    string CpuBenchInstructionSetAvxTitle { get; }

    string CpuBenchInstructionSetAvxToolTip { get; }

    CpuLandaraInstructionSet InstructionSet { get; set; }

    /// <summary>
    /// Read-only, unlike InstructionSet, so only the implementing class decides this flag.
    /// </summary>
    bool IsCpuAvx { get; }
}
