/*
 * Presents one test result. Setting TestResult builds a property collection for it through the
 * factory and then marks all properties changed; localization changes also mark all properties
 * changed. With no result, the icon falls back to Cpu and the name to the localized unknown-test
 * text.
 */
using System.ComponentModel;
using GarteVio.Providers.Icons;

public sealed class TestResultViewModel : ViewModelBase, ITestResultViewModel, INotifyPropertyChanged {
    readonly IViewModelFactory service;
    readonly ILocalizer service0;
    TestResult sys;
    IPropertyCollection propertyCollection;

    public TestResultViewModel(IViewModelFactory s, ILocalizer service0) {
        this.service   = s;
        this.service0 = service0;
        this.service0.PropertyChanged += Refresh;
    }

    public TestResult TestResult {
        get => sys;
        set {
            if (!SetProperty(ref sys, value)) {
                return;
            }
            PropertyCollection = service.CreateTestOutputViewModel(sys);
            // This is needed because TestIcon and TestName have no setters and derive from the new
            // result.
            OnPropertyChanged(string.Empty);
        }
    }

    public IPropertyCollection PropertyCollection {
        get => propertyCollection;
        set => SetProperty(ref propertyCollection, value);
    }
    public LandaraPackIconKind TestIcon => sys?.TestType.ToIconKind() ?? LandaraPackIconKind.Cpu;
    public string TestName => sys?.TestType.ToDisplayName() ?? service0[GarteVio.Localization.Resources.TestType_Unknown];
    void Refresh(object sender, PropertyChangedEventArgs e) {
        OnPropertyChanged(string.Empty);
    }
}
