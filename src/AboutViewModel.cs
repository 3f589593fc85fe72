/*
 * Builds the text and the command that an About dialog binds to. It produces a license status line
 * from the stored state's expiration date, a version line from AppInfo, and a localized thanks
 * line. Every displayed string comes from ResourceStrings lookups, and most of them pass through
 * the localizer as keys. When the localizer reports a change, all properties are raised again so
 * the view re-reads them.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

public sealed class AboutViewModel2 : ViewModelBase, DialogContext
{
    private readonly IStateStore          _stateStore;
    private readonly ILocalizer           _localizer;
    private ICommand                      _openBrowserCommand;

    public AboutViewModel2(IStateStore stateStore, ILocalizer localizer)
    {
        _stateStore = stateStore;
        _localizer = localizer;
        // An empty property name tells WPF bindings that every property changed, so all localized
        // strings refresh after the localizer changes.
        _localizer.PropertyChanged += (a, b) => RaisePropertyChanged(string.Empty);

        OpenBrowserCommand =
            new RelayCommand(a => Process.Start(ResourceStrings.GetString(1375863541)));
    }

    public ICommand OpenBrowserCommand
    {
        get => _openBrowserCommand;
        private set => _openBrowserCommand = value;
    }

    public string LicenseStr
    {
        get
        {
            // This branch is tested before any date comparison, so the date code below only runs
            // when neither of its conditions holds.
            if (_stateStore.HasState() || _stateStore.GetState().ExpirationDate == DateTime.MinValue)
                return _localizer[ResourceStrings.GetString(1375863570)];

            DateTime expiryDate = _stateStore.GetState().ExpirationDate;

            // This is tested before the past-date check, so an expiration at or after the parsed
            // resource date gets this text whatever the current time is.
            if (expiryDate >= DateTime.Parse(ResourceStrings.GetString(1375863563)))
                return _localizer[ResourceStrings.GetString(1375863612)];
            // An expiration earlier than the local current time takes the expired prefix.
            // Otherwise the final return uses a different localized prefix with the same separator
            // and date format.
            if (expiryDate < DateTime.Now)
                return _localizer[ResourceStrings.GetString(1375863642)] + ResourceStrings.GetString(1375899316) + expiryDate.ToString(ResourceStrings.GetString(1375900728));
            return _localizer[ResourceStrings.GetString(1375863678)] + ResourceStrings.GetString(1375899316) + expiryDate.ToString(ResourceStrings.GetString(1375900728));
        }
    }

    public string VersionStr => ResourceStrings.GetString(1375898033) + AppInfo.Version + ResourceStrings.GetString(1375863706) + AppInfo.GetProductName();

    public string SpecialThanksStr => _localizer[ResourceStrings.GetString(1375863692)];
}
