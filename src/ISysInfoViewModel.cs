/*
 * An area view model that exposes the system info page view model and its title.
 */
using System.ComponentModel;

#pragma warning disable 1591

public interface ISysInfoViewModel : AreaViewModel, INotifyPropertyChanged {
    ISysInfoPageViewModel SysInfoUserControlViewModel { get; }
    string SysInfoTitle { get; }
}
