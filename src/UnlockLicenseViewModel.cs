/*
 * Supplies three localized texts and a command that opens a browser target. Each text is looked up
 * through the localizer on every read, so a language change needs only a refresh notification.
 */
using System.Diagnostics;
using System.Windows.Input;

public sealed class UnlockLicenseViewModel : NotifyPropertyChangedBase, IUnlockWithLicenseViewModel
{
    private readonly ILocalizer _localizer;
    private ICommand _openBrowserCommand;

    public UnlockLicenseViewModel(ILocalizer localizer)
    {
        this._localizer = localizer;
        this._localizer.PropertyChanged += (s, e) =>
        {
            // An empty property name makes bindings re-read all three texts at once.
            this.RaisePropertyChanged2(string.Empty);
        };
        // The command ignores its parameter and starts a process with one fixed resolved string.
        this.OpenBrowserCommand = new RelayCommand(_ => Process.Start(StringResolver.ResolveString(-406625476)));
    }

    public string UnlockWithLicenseText1
    {
        get
        {
            return this._localizer[StringResolver.ResolveString(-406625445)];
        }
    }

    public string UnlockWithLicenseText2
    {
        get
        {
            return this._localizer[StringResolver.ResolveString(-406625414)];
        }
    }

    public string UnlockWithLicenseText3
    {
        get
        {
            return this._localizer[StringResolver.ResolveString(-406619000)];
        }
    }

    public ICommand OpenBrowserCommand
    {
        get
        {
            return this._openBrowserCommand;
        }
        private set
        {
            this._openBrowserCommand = value;
        }
    }
}
