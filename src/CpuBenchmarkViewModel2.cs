/*
 * Builds the display text for a CPU benchmark score card from the CpuBenchmarkResult passed to
 * Update. CurrentScore and Title read that stored result each time they are accessed. A change to
 * one watched property on the result, or any change on the localization service, raises a
 * notification for every property, so the bound text is read again. Title joins the thread text, a
 * resource separator and the instruction-set text, each looked up through the localization
 * service.
 */
using System;
using System.ComponentModel;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public sealed class CpuBenchmarkViewModel2 : ViewModelBase, CpuBenchmarkScoreCardViewModel, ITestScoreViewModel, INotifyPropertyChanged
{
    private readonly ILocalizationService _languageService;
    private CpuBenchmarkResult? _result;

    public CpuBenchmarkViewModel2(ILocalizationService languageService)
    {
        _languageService = languageService;
        _languageService.PropertyChanged += LanguageService_OnPropertyChanged;
    }

    public string CurrentScore
    {
        get
        {
            // A score of zero is handled like having no result, so the fallback resource text is
            // shown instead of a formatted zero.
            if (_result != null && _result.Score != 0)
                return ValueFormatter.FormatCents(_result.Score);
            return ResourceStrings.GetString(1375897981);
        }
    }

    public void Update(BenchmarkContext context)
    {
        // Any other context type is ignored, and the previously stored result stays in place.
        if (!(context is CpuBenchmarkResult result)) return;

        _result = result;
        // Raising with an empty property name tells bindings that every property may have changed,
        // so CurrentScore and Title are both read again.
        _result.PropertyChanged += (sender, e) =>
        {
            // Only a change to the single property named by this resource string causes a refresh;
            // changes to other properties are ignored.
            if (e.PropertyName == ResourceStrings.GetString(1375897310))
                OnPropertyChanged(string.Empty);
        };
    }

    public string Title
    {
        get
        {
            if (_result == null) return string.Empty;
            return GetThreadsText(_result.Threads) + ResourceStrings.GetString(1375901063) + GetInstructionSetText(_result.InstructionSet);
        }
    }

    private string GetThreadsText(CpuBenchmarkThreads threads)
    {
        // Any value other than the enum's default selects the first text, and the default value
        // selects the second.
        if (threads != default(CpuBenchmarkThreads))
            return _languageService[ResourceStrings.GetString(1375864551)];
        return _languageService[ResourceStrings.GetString(1375864584)];
    }

    private string GetInstructionSetText(CpuLandaraInstructionSet instructionSet)
    {
        switch (instructionSet)
        {
            case CpuLandaraInstructionSet.Sse:
                return _languageService[ResourceStrings.GetString(1375900488)];
            case CpuLandaraInstructionSet.Avx:
                return _languageService[ResourceStrings.GetString(1375900522)];
            case CpuLandaraInstructionSet.Avx2:
                return _languageService[ResourceStrings.GetString(1375900556)];
            case CpuLandaraInstructionSet.Avx512:
                return _languageService[ResourceStrings.GetString(1375900591)];
            case CpuLandaraInstructionSet.Auto:
                return _languageService[ResourceStrings.GetString(1375900660)];
            default:
                // A value outside the five listed members throws instead of producing text.
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString(1375864233), instructionSet, null);
        }
    }

    private void LanguageService_OnPropertyChanged(object? sender, PropertyChangedEventArgs e) => OnPropertyChanged(string.Empty);
}
