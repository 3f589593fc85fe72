/*
 * Presents a CPU benchmark result as a list of icon-and-text display items for the UI. SetResult
 * stores the result, subscribes to its change events and adds two items whose text comes from
 * lambdas: a thread summary and the localized instruction set. When the result or the localizer
 * raises PropertyChanged, all properties are announced as changed and each item is told to
 * refresh, so the lambdas run again. Items exist only after SetResult, so no lambda reads the
 * result before it is stored.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Ui;
using MaterialDesignThemes.Wpf;
using GarteVio;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public sealed class CpuBenchmarkViewModel : NotifyPropertyChangedBase, ICpuBenchmarkResultViewModel, IPropertyCollection
{
    private readonly ILocalizer Localizer;
    private readonly IRepositoryFactory Repositories;

    /// <summary>
    ///     CPU benchmark test
    /// </summary>
    private CpuBenchmarkTestResult CpuTest;

    /// <summary>
    ///     Items to be displaed on the UI
    /// </summary>
    private readonly ObservableCollection<IDisplayItem> Items;

    /// <summary>
    ///     Executed synchronously, when this instance is created
    /// </summary>
    public CpuBenchmarkViewModel(ILocalizer localizationProvider, IRepositoryFactory resourceProvider)
    {
        Localizer = localizationProvider;
        Repositories = resourceProvider;
        // A language change re-raises all properties and refreshes each item, so the localized
        // text is rebuilt.
        Localizer.PropertyChanged += (x, y) =>
        {
            // An empty property name is the usual way to mark every property as changed.
            RaisePropertyChanged2(string.Empty);

            foreach (var i in Properties) i.Refresh();
        };
        Items = new ObservableCollection<IDisplayItem>();
    }

    public ObservableCollection<IDisplayItem> Properties => Items;

    /// <summary>
    ///     Add test to visualize it`s state
    /// </summary>
    public void SetResult(CpuBenchmarkTestResult cpuTest)
    {
        CpuTest = cpuTest;
        // After this subscription, any later change to the result refreshes all items through
        // OnCpuPropertyChanged.
        CpuTest.PropertyChanged += OnCpuPropertyChanged;

        Properties.Add(new IconValueViewModel(
            () => PackIconKind.AccountHardHat, () =>
            {
                // A thread count of zero on the result gives a fixed prefix plus the localized
                // label, with no number.
                if (CpuTest.Threads == 0)
                    return StringResolver.ResolveString(-406634226) + Localizer[StringResolver.ResolveString(-406634005)];

                // For a nonzero count, the number placed in the format comes from the system info
                // provider, not from the result.
                return string.Format(
                    StringResolver.ResolveString(-406605931),
                    Repositories.GetSystemInfoProvider().GetThreadCount(), Localizer[StringResolver.ResolveString(-406634005)]);
            }));
        // The instruction set is looked up again on each refresh, so a change to the result shows
        // once its PropertyChanged fires.
        Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, () => GetInstructionSetName()));
    }

    /// <summary>
    ///     Localize instruction set type
    /// </summary>
    private string LocalizeInstructionSet(CpuLandaraInstructionSet instructionSet)
    {
        switch (instructionSet)
        {
            case CpuLandaraInstructionSet.Sse:
                return Localizer[StringResolver.ResolveString(-406585959)];
            case CpuLandaraInstructionSet.Avx:
                return Localizer[StringResolver.ResolveString(-406585913)];
            case CpuLandaraInstructionSet.Avx2:
                return Localizer[StringResolver.ResolveString(-406585883)];
            case CpuLandaraInstructionSet.Avx512:
                return Localizer[StringResolver.ResolveString(-406586112)];
            // An unlisted value falls back to the same text as Sse.
            default:
                return Localizer[StringResolver.ResolveString(-406585959)];
        }
    }

    /// <summary>
    ///     Invoked on model`s properties are changed
    /// </summary>
    private void OnCpuPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // This is the same refresh as for language changes: all properties are announced and each
        // item reads its text again.
        RaisePropertyChanged2(string.Empty);

        foreach (var i in Properties) i.Refresh();
    }

    private string GetInstructionSetName()
    {
        return LocalizeInstructionSet(CpuTest.InstructionSet);
    }
}
