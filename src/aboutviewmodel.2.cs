/*
 * Supplies the license panel. The title formats the remaining license days into a localized
 * string, and a command starts a process with a resolved string. Any localizer change refreshes
 * every binding.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;

public sealed class AboutViewModel : NotifyPropertyChangedBase, ILicenseViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer _localizer;

    private readonly IStateStore _stateStore;

    private ICommand _openBrowserCommand;

    public AboutViewModel(ILocalizer localizer, IStateStore stateStore)
    {
        _localizer = localizer;
        _stateStore = stateStore;
        _localizer.PropertyChanged += (sender, e) =>
        {
            RaisePropertyChanged2(string.Empty);
        };
        OpenBrowserCommand = new RelayCommand(parameter =>
        {
            Process.Start(StringResolver.ResolveString(-406625700));
        });
    }

    private int GetRemainingDays()
    {
        // DateTime.MinValue marks an unset expiration and gives 0. Otherwise the day count is
        // truncated toward zero, so 2.9 days left gives 2 and a past date gives a negative count.
        if (_stateStore.GetState().ExpirationDate != DateTime.MinValue)
        {
            return (int)(_stateStore.GetState().ExpirationDate - DateTime.Now).TotalDays;
        }

        return 0;
    }

    public string TitleLabel => string.Format(_localizer[StringResolver.ResolveString(-406625294)], GetRemainingDays());

    public string LicenseRenewLabel => _localizer[StringResolver.ResolveString(-406625518)];

    public ICommand OpenBrowserCommand
    {
        get
        {
            return _openBrowserCommand;
        }
        private set
        {
            _openBrowserCommand = value;
        }
    }
}
