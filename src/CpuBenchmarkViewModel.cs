/*
 * Shows the thread and instruction-set settings of one CPU benchmark result as two icon-and-text
 * entries, and refreshes them when the result or the language changes. BindTestResult must run
 * before the entries are read, because the private text properties use the stored result without a
 * null check. Each entry is given lambdas rather than values, so its text comes from the current
 * result and language whenever the lambdas are called.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using SelneVel.Views;

public sealed class CpuBenchmarkViewModel : ViewModelBase, ICpuBenchmarkResultHandler, ITestResultViewModel
{
    private readonly ILocalizationService m_Language;
    private readonly ITestContext         m_TestContext;
    private CpuBenchmarkTestResult        m_TestResult;
    private readonly ObservableCollection<IPackIconViewModel> m_Properties;
    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="language"></param>
    /// <param name="testContext"></param>
    public CpuBenchmarkViewModel(
        ILocalizationService language,
        ITestContext testContext)
    {
        m_Language = language;
        m_TestContext = testContext;
        m_Language.PropertyChanged += OnLanguageChanged;
        m_Properties = new ObservableCollection<IPackIconViewModel>();
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Each call subscribes to the passed result and appends two more entries; Properties is not
    /// cleared first.
    /// </summary>
    public void BindTestResult(CpuBenchmarkTestResult result)
    {
        m_TestResult = result;
        m_TestResult.PropertyChanged += OnTestResultPropertyChanged;

        Properties.Add(new ComponentDetailProperty(() => PackIconKind.AccountHardHat, () => OccaCores));
        Properties.Add(new ComponentDetailProperty(() => PackIconKind.FlaskOutline, () => OccaInstructionSet));
    }
    #endregion

    #region Private Methods

    private string GetOccInstructionSetString(CpuLandaraInstructionSet occInstructionSet)
    {
        // The default falls back to the SSE label, so Auto and any unlisted value show SSE here,
        // whereas BenchmarkScoreViewModel.GetInstructionSetString throws.
        switch (occInstructionSet)
        {
            case CpuLandaraInstructionSet.Avx: return m_Language["InstructionSet_avx"];
            case CpuLandaraInstructionSet.Avx2: return m_Language["InstructionSet_avx2"];
            case CpuLandaraInstructionSet.Avx512: return m_Language["InstructionSet_avx512"];
            case CpuLandaraInstructionSet.Sse: return m_Language["InstructionSet_sse"];
            default:
                return m_Language["InstructionSet_sse"];
        }
    }

    /// <summary>
    /// Called when [test result property changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
    private void OnTestResultPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Bindings on this object are refreshed first, then each entry so that its own text is
        // read again.
        RaisePropertyChanged(string.Empty);

        foreach (var property in m_Properties)
        {
            property.Refresh();
        }
    }

    /// <summary>
    /// Called when [language changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
    private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);

        foreach (var property in m_Properties)
        {
            property.Refresh();
        }
    }

    #endregion

    #region Public Properties

    private string OccaCores
    {
        get
        {
            // For single-thread results a resource prefix is joined directly to the cores label.
            // Otherwise the thread count comes from the test options, not from the result,
            // followed by a space; for example 8 gives "8 " plus the label.
            if (m_TestResult.Threads == CpuBenchmarkThreads.SingleThread)
            {
                return ResourceStrings.GetString(1375875009) + m_Language["ComponentDetail_Cores"];
            }
            else
            {
                return
                    m_TestContext.GetTestOptions().GetThreadCount()
                    + " " +
                    m_Language["ComponentDetail_Cores"];
            }
        }
    }

    private string OccaInstructionSet => GetOccInstructionSetString(m_TestResult.InstructionSet);

    public ObservableCollection<IPackIconViewModel> Properties => m_Properties;

    #endregion
}
