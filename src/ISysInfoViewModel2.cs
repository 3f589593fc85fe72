/*
 * Header view model contract that wraps a system info view model and a title.
 */
using System.ComponentModel;

public interface ISysInfoViewModel2 : IHeaderViewModel, INotifyPropertyChanged
{
    ISysInfoViewModel SysInfoUserControlViewModel { get; }

    string SysInfoTitle { get; }
}
