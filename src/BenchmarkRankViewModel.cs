/*
 * Presents one benchmark record's upload state, its global and same-hardware ranks, and its
 * localized titles to a view, and keeps a bar chart in step with the record. LoadScore must run
 * first: it stores the record, builds the chart view model through the factory and subscribes to
 * the record's changes, and the Score setter later reuses that chart. Changes from the record, the
 * settings or the localizer, and calls to SetIsTesting, all raise a change notification with an
 * empty property name, so every bound property is read again. State is not stored; it is worked
 * out on each read from the upload setting and the record's upload status.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using GarteVio.Dto.Schedule;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using SelneVel.ViewModels.Benchmark;

public sealed class BenchmarkScoreViewModel : ViewModelBase, BenchmarkScoreRankViewModel
{
    private readonly ILocalizer            m_Language;
    private readonly IRepositoryFactory    m_TestContext;
    private readonly IViewModelFactory     m_ViewModelFactory;
    private readonly IStateStore           m_JobHolder;
    /// <summary>
    /// Null until LoadScore or the Score setter runs; most getters check it and fall back to an
    /// empty string or a default resource text.
    /// </summary>
    private TestRecordBase                 m_Score;
    private bool                           m_IsExpanded;
    private IBarChartViewModel             m_BarGraph;
    private readonly SettingsProvider      m_StorageProvider;
    private readonly LicenseRequiredViewModel m_LicenseRequiredViewModel;
    private ICommand                       m_OpenBrowserCommand;

    public BenchmarkScoreViewModel(
        ILocalizer language,
        IRepositoryFactory testContext,
        IViewModelFactory viewModelFactory,
        IStateStore jobHolder,
        LicenseRequiredViewModel licenseRequiredViewModel,
        SettingsProvider storageProvider)
    {
        m_Language = language;
        m_TestContext = testContext;
        m_ViewModelFactory = viewModelFactory;
        m_LicenseRequiredViewModel = licenseRequiredViewModel;
        m_StorageProvider = storageProvider;
        // The handler added here refreshes every property only when one settings property, named
        // by a resource string, changes, so State picks up a changed upload permission.
        m_StorageProvider.GetSettings().PropertyChanged += OnSettingsPropertyChanged;
        m_JobHolder = jobHolder;
        m_Language.PropertyChanged += OnLanguageChanged;
        // No can-execute check is given, so the command always runs and ExecuteOpenBrowserCommand
        // decides whether anything opens.
        OpenBrowserCommand = new RelayCommand(ExecuteOpenBrowserCommand);
    }

    #region Public Properties

    public IBarChartViewModel LandaraBarGraphUserControlViewModel
    {
        get => m_BarGraph;
        // LoadScore writes m_BarGraph directly, so only assignments through this setter raise the
        // notification.
        set => SetProperty(ref m_BarGraph, value, null, ResourceStrings.GetString(1375863155));
    }

    public LicenseRequiredViewModel BenchmarkScoreRankLicenseRequiredUserControlViewModel => m_LicenseRequiredViewModel;

    /// <summary>
    /// Gets the command that opens the result page.
    /// </summary>
    public ICommand OpenBrowserCommand
    {
        get => m_OpenBrowserCommand;
        private set => m_OpenBrowserCommand = value;
    }

    /// <summary>
    /// Read from the state store on every get and not cached, so bindings see a new value only
    /// after some change notification.
    /// </summary>
    public bool HasLicense => m_JobHolder.GetState().IsUnlocked;

    public bool IsTesting { get; private set; }

    public BenchmarkRankState State
    {
        get
        {
            // The upload setting is checked before any record status, so disabled uploads hide
            // every status. A null record, or a status not listed below, gives ShowRank; for
            // example, uploads allowed with no record loaded yields ShowRank.
            if (!m_StorageProvider.GetSettings().AllowSolronorUpload)
            {
                return BenchmarkRankState.UploadDisabled;
            }

            if (m_Score != null && m_Score.UploadStatus == ScheduleUploadStatus.Uploading)
            {
                return BenchmarkRankState.Uploading;
            }

            if (m_Score != null && m_Score.UploadStatus == ScheduleUploadStatus.NoUpload)
            {
                return BenchmarkRankState.NoUpload;
            }

            if (m_Score != null && m_Score.UploadStatus == ScheduleUploadStatus.Error)
            {
                return BenchmarkRankState.Error;
            }

            if (m_Score != null && m_Score.UploadStatus == ScheduleUploadStatus.InvalidLicense)
            {
                return BenchmarkRankState.LicenseInvalid;
            }

            return BenchmarkRankState.ShowRank;
        }
    }

    /// <summary>
    /// Gives an empty string rather than null when there is no record or no message.
    /// </summary>
    public string ErrorMessage => m_Score?.ErrorMessage ?? string.Empty;

    /// <summary>
    /// Each title resolves its key through the localizer on every read, so the full refresh in
    /// OnLanguageChanged shows the new language.
    /// </summary>
    public string WaitingTitle => m_Language[ResourceStrings.GetString(1375863194)];

    public string GlobalTitle => m_Language[ResourceStrings.GetString(1375863200)];

    public string CurrentTitle => m_Language[ResourceStrings.GetString(1375863237)];

    public string BestTitle => m_Language[ResourceStrings.GetString(1375863275)];

    public string OpenBrowserToolTip => m_Language[ResourceStrings.GetString(1375864334)];

    public string UploadDisabledTitle => m_Language[ResourceStrings.GetString(1375864409)];

    public string LicenseInvalidTitle => m_Language[ResourceStrings.GetString(1375864423)];

    public TestRecordBase Score
    {
        get => m_Score;
        set
        {
            m_Score = value;
            // Throws NullReferenceException if value is null or no bar graph exists yet; only
            // LoadScore creates one. Unlike LoadScore, this setter does not subscribe to the score's
            // changes.
            LandaraBarGraphUserControlViewModel.BarItems = m_Score.BarGraphItems;
            RaisePropertyChanged(string.Empty);
        }
    }

    public string Title
    {
        get
        {
            if (m_Score == null)
            {
                return string.Empty;
            }

            if (m_Score is CpuBenchmarkTest cpuResult)
            {
                // For example, a single-thread CPU test with Avx gives the single-thread label,
                // then " - ", then the avx label.
                return GetThreadsString(cpuResult.Threads) + " - " + GetInstructionSetString(cpuResult.InstructionSet);
            }

            if (m_Score is MemoryBenchmarkTest benchmarkResult)
            {
                // The display name of the memory bench type is used as a localizer key, and a null
                // translation becomes an empty string.
                return m_Language[MemoryBenchmarkTypeExtensions.GetDisplayName(benchmarkResult.BenchType)] ?? string.Empty;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is expanded.
    /// </summary>
    public bool IsExpanded
    {
        get => m_IsExpanded;
        set
        {
            // Once expanded, this setter ignores every value, including false; SetExpanded is the
            // only way to collapse.
            if (m_IsExpanded)
            {
                return;
            }

            SetValue(ref m_IsExpanded, value, null, ResourceStrings.GetString(1375908558));
        }
    }

    public string SameHardwareTitle
    {
        get
        {
            if (m_Score == null)
            {
                return string.Empty;
            }

            if (m_Score is CpuBenchmarkTest)
            {
                // First() throws InvalidOperationException if the system info provider reports no
                // CPUs.
                return m_TestContext.GetSystemInfoProvider().GetCpus().First().Name;
            }

            // Any record that is not a CPU test uses this format, with the type, the timings and a
            // localized text as its three arguments.
            return string.Format(
                ResourceStrings.GetString(1375864501),
                m_TestContext.GetLicenseRepository().Type,
                m_TestContext.GetLicenseRepository().GetTimings(),
                m_Language[ResourceStrings.GetString(1375864489)]);
        }
    }

    public string GlobalRank
    {
        get
        {
            if (m_Score != null && m_Score.GlobalRank != null)
            {
                return string.Format(ResourceStrings.GetString(1375864567), m_Score.GlobalRank.GetPosition(), m_Score.GlobalRank.GetTotal());
            }

            return ResourceStrings.GetString(1375897981);
        }
    }

    public string GlobalBestRank
    {
        get
        {
            if (m_Score != null && m_Score.GlobalRank != null)
            {
                // Uses the same format and total as GlobalRank, but with the percentile in place
                // of the position.
                return string.Format(ResourceStrings.GetString(1375864567), m_Score.GlobalRank.GetPercentile(), m_Score.GlobalRank.GetTotal());
            }

            return ResourceStrings.GetString(1375897981);
        }
    }

    public string SameHardwareRank
    {
        get
        {
            if (m_Score != null && m_Score.SameHardwareRank != null)
            {
                return string.Format(ResourceStrings.GetString(1375864567), m_Score.SameHardwareRank.GetPosition(), m_Score.SameHardwareRank.GetTotal());
            }

            // Without a same-hardware rank, the same default resource text as the global
            // properties is returned.
            return ResourceStrings.GetString(1375897981);
        }
    }

    public string SameHardwareBestRank
    {
        get
        {
            if (m_Score != null && m_Score.SameHardwareRank != null)
            {
                return string.Format(ResourceStrings.GetString(1375864567), m_Score.SameHardwareRank.GetPercentile(), m_Score.SameHardwareRank.GetTotal());
            }

            return ResourceStrings.GetString(1375897981);
        }
    }

    #endregion

    #region Public Methods

    public void SetExpanded(bool expanded)
    {
        // Writes the field directly and so bypasses the guard in the IsExpanded setter, then
        // raises the same notification name that the setter uses.
        m_IsExpanded = expanded;
        RaisePropertyChanged(ResourceStrings.GetString(1375908558));
    }

    public void LoadScore(TestRecordBase score)
    {
        m_Score = score;
        // score must not be null, because its BarGraphItems are read at once. This method raises
        // no change notification itself.
        m_BarGraph = m_ViewModelFactory.CreateBarChartViewModel(score.BarGraphItems);
        score.PropertyChanged += OnScorePropertyChanged;
    }

    public void SetIsTesting(bool isTesting)
    {
        // IsTesting has a private setter, so this method is the only way to change it, and it
        // refreshes all bindings.
        IsTesting = isTesting;
        RaisePropertyChanged(string.Empty);
    }

    #endregion

    #region Private Methods

    private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == ResourceStrings.GetString(1375897085))
        {
            RaisePropertyChanged(string.Empty);
        }
    }

    private void OnScorePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The bar items are pushed to the chart only for this one property; every change,
        // including this one, still refreshes all bindings.
        if (e.PropertyName == ResourceStrings.GetString(1375897401))
        {
            LandaraBarGraphUserControlViewModel.BarItems = m_Score.BarGraphItems;
        }

        RaisePropertyChanged(string.Empty);
    }

    private string GetThreadsString(CpuBenchmarkThreads threads)
    {
        // Every value other than Single gets the multi-thread label.
        if (threads != CpuBenchmarkThreads.Single)
        {
            return m_Language[ResourceStrings.GetString(1375864551)];
        }

        return m_Language[ResourceStrings.GetString(1375864584)];
    }

    private string GetInstructionSetString(CpuLandaraInstructionSet instructionSet)
    {
        switch (instructionSet)
        {
            case CpuLandaraInstructionSet.Sse: return m_Language["InstructionSet_sse"];
            case CpuLandaraInstructionSet.Avx: return m_Language["InstructionSet_avx"];
            case CpuLandaraInstructionSet.Avx2: return m_Language["InstructionSet_avx2"];
            case CpuLandaraInstructionSet.Avx512: return m_Language["InstructionSet_avx512"];
            case CpuLandaraInstructionSet.Auto: return m_Language[ResourceStrings.GetString(1375900660)];
            default:
                // A value not listed above throws here, and the exception surfaces from the Title
                // getter.
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString(1375864615), instructionSet, null);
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
    }

    private void ExecuteOpenBrowserCommand(object o)
    {
        // Only absolute http or https URLs are opened; a null record, an empty or relative URL, or
        // any other scheme does nothing.
        if (m_Score != null && !string.IsNullOrEmpty(m_Score.Url)
            && Uri.TryCreate(m_Score.Url, UriKind.Absolute, out var uri)
            && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
        {
            Process.Start(uri.AbsoluteUri);
        }
    }

    #endregion
}
