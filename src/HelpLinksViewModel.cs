/*
 * Exposes dialog texts looked up by key from the injected localizer, plus a command that hands a
 * fixed web address to Process.Start. When the localizer raises PropertyChanged, the view model
 * raises its own change notification so bound texts are read again.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;

public sealed class HelpLinksViewModel : NotifyPropertyChangedBase, IBrowserLinkViewModel {
    private readonly ILocalizer localisationService;

    public HelpLinksViewModel(ILocalizer localisationService) {
        this.localisationService = localisationService;
        localisationService.PropertyChanged += LocalisationServiceOnPropertyChanged;
        OpenBrowserCommand = new RelayCommand(context => Process.Start("https://www.stresstest-vendor.example"));
    }

    public string Title => localisationService["dialog_aboutocct_title"];
    public string Text1 => localisationService["dialog_aboutocct_about_1"];
    public string Text2 => localisationService["dialog_aboutocct_about_2"];
    public string Text3 => localisationService["dialog_aboutocct_about_3"];
    public ICommand OpenBrowserCommand { get; private set; }

    private void LocalisationServiceOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
        // An empty property name is passed so that, under the usual PropertyChanged convention,
        // all four texts are treated as changed at once.
        RaisePropertyChanged2(string.Empty);
    }
}
