/*
 * Builds a titled list of label and value rows that describes one memory module for display.
 * AddItems records the module's position and appends a row for each non-empty module field, and
 * each row is made from delegates for the localized label and the value. Any change in the
 * localization service raises a notification with an empty name, which WPF treats as every
 * property changing, so Name is read again.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Providers.Icons;

public sealed class PropertyGroupViewModel : ViewModelBase, IBenchmarkItemViewModel, ITitledPropertyGroup
{
	private readonly IViewModelFactory viewModelFactory;

	private readonly ILocalizationService localizationService;

	private readonly ObservableCollection<ILocalizedEntry> properties;

	private int index;

	public LandaraPackIconKind TitleIcon { get; } = LandaraPackIconKind.Memory;


	public ObservableCollection<ILocalizedEntry> Properties => properties;

	/// <summary>
	/// The number shown is one-based, so an index of 0 displays as 1.
	/// </summary>
	public string Name => string.Format(localizationService[ResourceStrings.GetString(1375876858)], index + 1);

	public PropertyGroupViewModel(ILocalizationService localizationService, IViewModelFactory viewModelFactory)
	{
		this.localizationService = localizationService;
		this.viewModelFactory = viewModelFactory;
		this.localizationService.PropertyChanged += OnLocalizationServicePropertyChanged;
		properties = new ObservableCollection<ILocalizedEntry>();
	}

	public void AddItems(IMemoryModuleInfo module, int i)
	{
		index = i;
		// Null or empty fields get no row, so each call adds between zero and four rows.
		if (!string.IsNullOrEmpty(module.Name))
		{
			properties.Add(viewModelFactory.CreateLabelPair(() => localizationService[ResourceStrings.GetString(1375876640)], () => module.Name));
		}
		if (!string.IsNullOrEmpty(module.GetFormFactor()))
		{
			properties.Add(viewModelFactory.CreateLabelPair(() => localizationService[ResourceStrings.GetString(1375876682)], () => module.GetFormFactor()));
		}
		if (!string.IsNullOrEmpty(module.GetManufacturer()))
		{
			properties.Add(viewModelFactory.CreateLabelPair(() => localizationService[ResourceStrings.GetString(1375876756)], () => module.GetManufacturer()));
		}
		if (!string.IsNullOrEmpty(module.GetSerialNumber()))
		{
			properties.Add(viewModelFactory.CreateLabelPair(() => localizationService[ResourceStrings.GetString(1375876774)], () => module.GetSerialNumber()));
		}
	}

	private void OnLocalizationServicePropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		RaisePropertyChanged(string.Empty);
	}
}
