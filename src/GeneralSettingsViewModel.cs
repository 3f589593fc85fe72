/*
 * Backs the general settings page. Most properties read and write straight through to the settings
 * object that the storage provider returns, and the text properties look up localized strings by
 * key. The language list is built once from the localization service, and its first selection is
 * matched to the stored language. Choosing a language stores it and switches the localization
 * service. A PropertyChanged event from that service makes every binding on the page read its
 * value again.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.VersionUpdate;

public sealed class GeneralSettingsViewModel : ViewModelBase, IGeneralSettingsPage, INotifyPropertyChanged
{
	private readonly IStorageProvider _storageProvider;
	private readonly ILocalizationService _localization;
	private ObservableCollection<IKeyValueItem> _languageItems;
	private IKeyValueItem _selectedLanguageItem;
	private GridLength _skinRowHeight;

	public GeneralSettingsViewModel(IStorageProvider storageProvider, ILocalizationService localization, IViewModelFactory viewModelFactory)
	{
		_storageProvider = storageProvider;
		_localization = localization;

		// The skin row starts collapsed at zero pixels and changes only through SkinRowHeight.
		_skinRowHeight = new GridLength(0, GridUnitType.Pixel);

		LanguageComboBoxItems = new ObservableCollection<IKeyValueItem>();
		// Each language string is used as both the key and the value of its item, so the selection
		// setter can cast Value back to the language string.
		for (int i = 0; i < _localization.Languages.Count; i++)
		{
			LanguageComboBoxItems.Add(viewModelFactory.CreateSetting(_localization.Languages[i], _localization.Languages[i]));
		}

		// This writes the field directly, so the selection setter's side effects do not run during
		// construction. If the stored language is not in the list, the selection is null.
		_selectedLanguageItem = LanguageComboBoxItems.FirstOrDefault(a => (string)a.Value == _storageProvider.Settings().Language);

		// Any change in the localization service raises a refresh for every property through
		// OnLocalizationChanged.
		_localization.PropertyChanged += OnLocalizationChanged;
	}

	public string CardTitle => _localization["Config_Card_Title"];

	public string AutoUpdateTitle => _localization["Config_AutoUpdate_Title"];

	public string AutoUpdateToolTip => _localization["Config_AutoUpdate_ToolTip"];

	public string AutoUpdateDisabled => _localization["Config_AutoUpdate_Disabled"];

	public string AutoUpdateStableOnly => _localization["Config_AutoUpdate_Stable"];

	public string AutoUpdateStableAndTesting => _localization["Config_AutoUpdate_Testing"];

	public string LanguageTitle => _localization["Config_Language_Title"];

	public string LanguageToolTip => _localization["Config_Language_ToolTip"];

	public string ChangesRequireRestartLabel => _localization["Config_ChangesRequireRestart"];

	public string SkinTitle => _localization["Config_Skin_Title"];

	public string SkinToolTip => _localization["Config_Skin_ToolTip"];

	public string SkinLandaraLabel => _localization["Config_Skin_Landara"];

	/// <summary>
	/// This label is a fixed string and not a localization key, so it does not change with the
	/// language.
	/// </summary>
	public string SkinGarleLixLabel => "GarleLix";

	public string AllowAnonymousUploadTitle => _localization["Config_AllowAnonymousUpload_Title"];

	public string AllowAnonymousUploadToolTip => _localization["Config_AllowAnonymousUpload_ToolTip"];

	public string AllowAnonymousUploadDisabled => _localization["Config_AllowAnonymousUpload_Disabled"];

	public string AllowAnonymousUploadEnabled => _localization["Config_AllowAnonymousUpload_Enabled"];

	public string RenderingModeTitle => _localization["Config_RenderingMode_Title"];

	public string RenderingModeToolTip => _localization["Config_RenderingMode_ToolTip"];

	public string RenderingModeHardware => _localization["Config_RenderingMode_Hardware"];

	public string RenderingModeSoftware => _localization["Config_RenderingMode_Software"];

	public VersionUpdateCheckType VersionUpdateCheckType
	{
		get
		{
			return _storageProvider.Settings().CheckForUpdates;
		}
		// Unlike RenderMode, this setter always writes the value and raises the change, even when
		// the value is unchanged.
		set
		{
			_storageProvider.Settings().CheckForUpdates = value;
			OnPropertyChanged(nameof(VersionUpdateCheckType));
		}
	}

	public SkinEnum Skin
	{
		get
		{
			return _storageProvider.Settings().Skin;
		}
		set
		{
			_storageProvider.Settings().Skin = value;
			OnPropertyChanged(nameof(Skin));
		}
	}

	public GridLength SkinRowHeight
	{
		get
		{
			return _skinRowHeight;
		}
		set
		{
			SetProperty(ref _skinRowHeight, value);
		}
	}

	public ObservableCollection<IKeyValueItem> LanguageComboBoxItems
	{
		get
		{
			return _languageItems;
		}
		private set
		{
			SetProperty(ref _languageItems, value);
		}
	}

	public IKeyValueItem SelectedLanguageComboBoxItem
	{
		get
		{
			return _selectedLanguageItem;
		}
		set
		{
			// SetProperty returns false when the new item equals the current one, so choosing the
			// same item again neither stores the language nor calls SetLanguage.
			if (!SetProperty(ref _selectedLanguageItem, value))
			{
				return;
			}

			// Value is read from the new item, so assigning a null item stores null in the field
			// and then throws at this line.
			_storageProvider.Settings().Language = (string)value.Value;
			_localization.SetLanguage((string)value.Value);
		}
	}

	public bool AllowAnonymousUpload
	{
		get
		{
			// Backed by the AllowSolronorUpload setting.
			return _storageProvider.Settings().AllowSolronorUpload;
		}
		set
		{
			_storageProvider.Settings().AllowSolronorUpload = value;
			OnPropertyChanged(nameof(AllowAnonymousUpload));
		}
	}

	public AppRenderMode RenderMode
	{
		get
		{
			return _storageProvider.Settings().RenderMode;
		}
		set
		{
			// This guard skips both the write and the notification when the mode is unchanged.
			if (_storageProvider.Settings().RenderMode == value)
			{
				return;
			}

			_storageProvider.Settings().RenderMode = value;
			OnPropertyChanged(nameof(RenderMode));
		}
	}
	private void OnLocalizationChanged(object sender, PropertyChangedEventArgs e)
	{
		// An empty property name tells WPF bindings that all properties changed, so every
		// localized label reads its key again.
		OnPropertyChanged(string.Empty);
	}
}
