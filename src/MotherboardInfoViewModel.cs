/*
 * Builds the motherboard overview panel as a list of label/value pairs taken from the test
 * context's hardware info, one entry per non-empty value, in name, BIOS, manufacturer order.
 * Labels and values are passed as lambdas, so they are read again whenever the pair evaluates
 * them, and a language change triggers a refresh of every bound property.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Providers.Icons;

public sealed class MotherboardInfoViewModel : ViewModelBase, IMotherboardOverviewViewModel, ITitledPropertyGroup, INotifyPropertyChanged {
	private readonly ILocalizationService info;
	private readonly IHardwareComponentInfo applicationProviders;
	private readonly ITestContext _appInformation;
	public MotherboardInfoViewModel(ITestContext appInformation, ILocalizationService info, IViewModelFactory resourceManager) {
		this._appInformation = appInformation;
		this.info = info;
		this.applicationProviders = this._appInformation.GetHardwareInfo();
		this.info.PropertyChanged += OnInfoPropertyChanged;
		Properties = new ObservableCollection<ILocalizedEntry>();
		// With no hardware info the collection stays empty, but the language subscription is
		// already in place.
		if (this.applicationProviders == null) {
			return;
		}
		if (!string.IsNullOrEmpty(this.applicationProviders.GetDisplayLabel())) {
			Properties.Add(resourceManager.CreateLabelPair(() => this.info["LANDARA_ViewModel_Motherboard_Name"], () => this.applicationProviders.GetDisplayLabel()));
		}
		if (!string.IsNullOrEmpty(this.applicationProviders.GetValueLabel())) {
			Properties.Add(resourceManager.CreateLabelPair(() => this.info["LANDARA_ViewModel_Motherboard_Bios"], () => this.applicationProviders.GetValueLabel()));
		}
		if (!string.IsNullOrEmpty(this.applicationProviders.GetStatusLabel())) {
			Properties.Add(resourceManager.CreateLabelPair(() => this.info["LANDARA_ViewModel_Motherboard_Manufacturer"], () => this.applicationProviders.GetStatusLabel()));
		}
	}
	public ObservableCollection<ILocalizedEntry> Properties { get; }
	public LandaraPackIconKind TitleIcon => LandaraPackIconKind.Motherboard;
	public string Name => this.applicationProviders.Name;
	public string BiosVersion { get; }
	public string BiosDate { get; }
	private void OnInfoPropertyChanged(object sender, PropertyChangedEventArgs e) {
		// An empty property name tells bindings that all properties changed, so every localized
		// label is read again.
		OnPropertyChanged(string.Empty);
	}
}
