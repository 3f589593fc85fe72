/*
 * Wraps the system-information page view model for its panel and supplies a localized title. The
 * localizer handler raises PropertyChanged with an empty name, so every binding, including the
 * title, rereads after a language change.
 */
using System.ComponentModel;

public sealed class SysInfoPanelViewModel : NotifyPropertyChangedBase, ISysInfoViewModel, AreaViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer _landaraClientLocalizationService;
    private readonly ISysInfoPageViewModel _sysInfoUserControlViewModel;

    public SysInfoPanelViewModel(ISysInfoPageViewModel sysInfoUserControlViewModel, ILocalizer landaraClientLocalizationService)
    {
        _sysInfoUserControlViewModel = sysInfoUserControlViewModel;
        _landaraClientLocalizationService = landaraClientLocalizationService;
        _landaraClientLocalizationService.PropertyChanged += (sender, e) =>
        {
            RaisePropertyChanged2(string.Empty);
        };
    }

    public ISysInfoPageViewModel SysInfoUserControlViewModel
    {
        get { return _sysInfoUserControlViewModel; }
    }

    public string SysInfoTitle
    {
        get { return _landaraClientLocalizationService["Reports_BasicSystemInfo"]; }
    }
}
