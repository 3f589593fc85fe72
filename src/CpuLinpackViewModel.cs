/*
 * Presents the version, thread count and memory use of one Linpack result as three icon-and-text
 * entries, and refreshes them when the result or the language changes. Unlike the CPU benchmark
 * view model, every public text property checks for a missing result and returns a fallback, so
 * all of them can be read before BindLinpackResult runs. The entries hold lambdas over these
 * properties, so their text follows the current result and language.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Interfaces.Models.Tests.CpuLinpack;
using SelneVel.Views;

public sealed class CpuLinpackViewModel : ViewModelBase, ICpuLinpackResultHandler, ITestResultViewModel
{
    private readonly ITestContext         m_TestContext;
    private readonly ILocalizationService m_Language;
    private CpuLinpackTestResult          m_TestResult;
    private readonly ObservableCollection<IPackIconViewModel> m_Properties;
    /// <summary>
    /// Constructor
    /// </summary>
    public CpuLinpackViewModel(
        ITestContext         testContext,
        ILocalizationService language)
    {
        m_TestContext = testContext;
        m_Language = language;
        m_Language.PropertyChanged += OnLanguageChanged;
        m_Properties = new ObservableCollection<IPackIconViewModel>();
    }

    #region Public Methods

    /// <summary>
    /// Called when [result property changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
    private void OnLinpackResultPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Refreshes all bindings, then asks each entry to read its text again.
        RaisePropertyChanged(string.Empty);

        foreach (var property in m_Properties)
        {
            property.Refresh();
        }
    }

    /// <summary>
    /// Languages the changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);

        foreach (var property in m_Properties)
        {
            property.Refresh();
        }
    }

    /// <summary>
    /// Binds the specified test result.
    /// </summary>
    /// <param name="testResult">The test result.</param>
    public void BindLinpackResult(CpuLinpackTestResult testResult)
    {
        // Each call subscribes to the passed result and appends three more entries without
        // clearing earlier ones.
        m_TestResult= testResult;
        m_TestResult.PropertyChanged += OnLinpackResultPropertyChanged;

        Properties.Add(new ComponentDetailProperty(() => PackIconKind.FlagVariantOutline, () => Version));
        Properties.Add(new ComponentDetailProperty(() => PackIconKind.AccountHardHat, () => ThreadCount));
        Properties.Add(new ComponentDetailProperty(() => PackIconKind.Memory, () => Memory));
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// The thread count
    /// </summary>
    public string ThreadCount =>
        m_TestResult == null ? string.Empty : m_TestResult.ThreadCount + " " + m_Language["ComponentDetail_Cores"];

    /// <summary>
    /// Gets the memory.
    /// </summary>
    /// <value>The memory.</value>
    public string Memory => m_TestResult == null ? ResourceStrings.GetString(1375900456) : ValueFormatter.FormatValueWithShare(m_TestResult.MemoryUsed);

    /// <summary>
    /// Gets the version.
    /// </summary>
    public string Version
    {
        get
        {
            // Without a result, this returns the same resource text as v2019.
            if (m_TestResult == null)
            {
                return ResourceStrings.GetString(1375875018);
            }

            switch (m_TestResult.Version)
            {
                case CpuLinpackVersion.v2012: return ResourceStrings.GetString(1375875061);
                case CpuLinpackVersion.v2019: return ResourceStrings.GetString(1375875018);
                case CpuLinpackVersion.v2021: return "2021.2.0";
                case CpuLinpackVersion.AMD64: return "AMD64";
                // Any unlisted version is shown as "AMD64", the same text as the AMD64 case.
                default:
                    return "AMD64";
            }
        }
    }

    public ObservableCollection<IPackIconViewModel> Properties => m_Properties;

    #endregion
}
