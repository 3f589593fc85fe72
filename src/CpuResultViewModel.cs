/*
 * Turns a CPU benchmark record into a score string and a localized title for display. Update keeps
 * the record only if it is a CpuBenchmarkTest and subscribes to its change notifications. After
 * that, a change to the record's Score or to the localizer raises a change with an empty property
 * name, so bindings re-read every property.
 */
using System;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public sealed class CpuResultViewModel : NotifyPropertyChangedBase, IScoreViewModel, IScoreResult
{
    private readonly ILocalizer _translator;
    private CpuBenchmarkTest _cpuBenchmarkConfig;

    public CpuResultViewModel(ILocalizer translator)
    {
        _translator = translator;
        _translator.PropertyChanged += (_, _) => RaisePropertyChanged2(string.Empty);
    }

    /// <summary>
    /// A missing record or a score of exactly 0 both show the dash placeholder; any other score
    /// goes through FormatHundredths.
    /// </summary>
    public string CurrentScore => _cpuBenchmarkConfig != null && _cpuBenchmarkConfig.Score != 0 ? ValueFormatter.FormatHundredths(_cpuBenchmarkConfig.Score) : "--------";

    public void Update(TestRecordBase cpuBenchmarkConfig)
    {
        // A record of another type is ignored, and whatever record was stored before stays in use.
        if (cpuBenchmarkConfig is not CpuBenchmarkTest config)
            return;

        _cpuBenchmarkConfig = config;
        // This subscription lets a later change to Score refresh the bindings without another call
        // to Update.
        _cpuBenchmarkConfig.PropertyChanged += CpuBenchmarkConfig_PropertyChanged;
        // The empty name marks all properties as changed, so CurrentScore and Title are both
        // re-read.
        RaisePropertyChanged2(string.Empty);
    }

    private void CpuBenchmarkConfig_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(CpuBenchmarkTest.Score))
            RaisePropertyChanged2(string.Empty);
    }

    public string Title
    {
        get
        {
            if (_cpuBenchmarkConfig == null)
                return string.Empty;

            var threadString = GetThreadString(_cpuBenchmarkConfig.Threads);
            var instructionSetString = GetInstructionSetString(_cpuBenchmarkConfig.InstructionSet);

            // The title is the thread text and the instruction-set text joined by one space, both
            // taken from the localizer on each read.
            return threadString + @" " + instructionSetString;
        }
    }

    private string GetThreadString(CpuBenchmarkThreads threads)
    {
        return threads == CpuBenchmarkThreads.Single ? _translator[@"TranslatorKeyThreadSingle"] : _translator[@"TranslatorKeyThreadMultiple"];
    }

    private string GetInstructionSetString(CpuLandaraInstructionSet instructionSet)
    {
        // An enum value not listed here throws ArgumentOutOfRangeException, and that exception
        // escapes from the Title getter.
        return instructionSet switch
        {
            CpuLandaraInstructionSet.Sse => _translator[@"SSE"],
            CpuLandaraInstructionSet.Avx => _translator[@"AVX"],
            CpuLandaraInstructionSet.Avx2 => _translator[@"AVX2"],
            CpuLandaraInstructionSet.Avx512 => _translator[@"AVX512"],
            CpuLandaraInstructionSet.Auto => _translator[@"CpuTestsConfigAutoInstructionSet"],
            _ => throw new ArgumentOutOfRangeException(nameof(instructionSet), instructionSet, null)
        };
    }
}
