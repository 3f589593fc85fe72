/*
 * Wraps a system information view model for a header and supplies its localized title. Every
 * property change on the localization service raises a change for all properties, so SysInfoTitle
 * is read again.
 */
using System.ComponentModel;
using GarteVio.Localization;

public sealed class SysInfoHeaderViewModel : ViewModelBase, ISysInfoViewModel2, IHeaderViewModel, INotifyPropertyChanged {
    readonly ILocalizationService service_;
    readonly ISysInfoViewModel service_0;

    public SysInfoHeaderViewModel(ISysInfoViewModel s, ILocalizationService ls) {
        this.service_0 = s;
        this.service_    = ls;
        service_.PropertyChanged += Refresh;
    }

    public ISysInfoViewModel SysInfoUserControlViewModel => service_0;
    public string SysInfoTitle => service_[Resources.Document_Tab_System_Header];

    void Refresh(object sender, PropertyChangedEventArgs e) {
        OnPropertyChanged(string.Empty);
    }
}
