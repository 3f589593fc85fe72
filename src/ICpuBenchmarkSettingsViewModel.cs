/*
 * Bindable CPU benchmark settings. Title and tooltip string pairs label a thread choice (single or
 * multiple) and an instruction set choice (SSE or AVX). Threads and InstructionSet are settable,
 * together with the whole Config, while IsCpuAvx is a read-only flag beside them.
 */
using System.ComponentModel;

using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public interface ICpuBenchmarkSettingsViewModel : IBenchToRunViewModel, INotifyPropertyChanged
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

    /// <summary>
    /// Uses the CpuLandaraInstructionSet type from the Landara test models, not a
    /// benchmark-specific type.
    /// </summary>
    CpuLandaraInstructionSet InstructionSet { get; set; }

    bool IsCpuAvx { get; }
}
