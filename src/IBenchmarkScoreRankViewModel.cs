/*
 * Describes a benchmark score-rank card. It has current and best ranks, both global and
 * same-hardware, as display strings, plus a bar-chart host and license info. It also has an
 * open-browser command and a read-only BenchmarkRankState, with titles for the waiting,
 * upload-disabled and invalid-license cases.
 */
using System.ComponentModel;
using System.Windows.Input;
using SelneVel.ViewModels.Benchmark;

public interface IBenchmarkScoreRankViewModel : INotifyPropertyChanged
{
    string CurrentTitle { get; }
    string BestTitle { get; }
    IBarChartHost LandaraBarGraphUserControlViewModel { get; }
    BenchmarkContext Score { get; set; }
    string GlobalRank { get; }
    string GlobalBestRank { get; }
    string SameHardwareRank { get; }
    string SameHardwareBestRank { get; }
    string SameHardwareTitle { get; }
    string Title { get; }
    bool IsExpanded { get; set; }
    string GlobalTitle { get; }
    bool HasLicense { get; }
    ILicenseInfoViewModel BenchmarkScoreRankLicenseRequiredUserControlViewModel { get; }
    string WaitingTitle { get; }
    string ErrorMessage { get; }
    ICommand OpenBrowserCommand { get; }
    string OpenBrowserToolTip { get; }
    string UploadDisabledTitle { get; }
    BenchmarkRankState State { get; }
    string LicenseInvalidTitle { get; }
    bool IsTesting { get; }

    /// <summary>
    /// Score and IsExpanded can be changed through these methods or through their property setters.
    /// </summary>
    void SetScore( BenchmarkContext score );
    void SetExpanded( bool isExpanded );
}
