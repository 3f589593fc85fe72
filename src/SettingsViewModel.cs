/*
 * Backs the settings card. Every label is a localizer lookup made on each read, and the setting
 * properties read and write the object returned by SettingsProvider.GetSettings. The language list
 * is built from the localizer's languages, and the saved language is preselected. Picking a
 * language writes it to the settings and switches the localizer, and any localizer change raises
 * an all-properties refresh so the labels are translated again.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GarteVio.Data.Settings;
using GarteVio.Models.VersionUpdate;
using System.Windows;

public sealed class SettingsViewModel : NotifyPropertyChangedBase, GeneralSettingsViewModel
{
    private readonly SettingsProvider _userSettingProvider;
    private readonly ILocalizer _stylingProvider;
    private ObservableCollection<ISettingItem> _languageComboBoxItems;

    public SettingsViewModel(SettingsProvider userSettingProvider, ILocalizer stylingProvider, IViewModelFactory viewModelFactory)
    {
        _userSettingProvider = userSettingProvider;
        _stylingProvider = stylingProvider;
        // The row height starts at zero, and only the SkinRowHeight setter changes it.
        _skinRowHeight = new GridLength(0);

        LanguageComboBoxItems = new ObservableCollection<ISettingItem>();

        for (var i = 0; i < stylingProvider.Languages.Count; i++)
        {
            // Each language string serves both as the item's key and as its value.
            LanguageComboBoxItems.Add(viewModelFactory.CreateSettingItem(stylingProvider.Languages[i], stylingProvider.Languages[i]));
        }

        // The backing field is set directly so that startup does not write the language back or
        // switch the localizer. It stays null when the saved language is not in the list.
        _selectedLanguageComboBoxItem = LanguageComboBoxItems.FirstOrDefault(as1 => (string)as1.Value == userSettingProvider.GetSettings().Language);

        stylingProvider.PropertyChanged += StylingProvider_PropertyChanged;
    }

    private void StylingProvider_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // An empty name makes every label re-read its translation.
        RaisePropertyChanged2(string.Empty);
    }

    public string CardTitle => _stylingProvider[@"TranslatorKeyControlPanelFunctions"];

    public string AutoUpdateTitle => _stylingProvider[@"TranslatorKeyAutomaticUpdates"];
    public string AutoUpdateToolTip => _stylingProvider[@"TranslatorKeyAutomaticUpdatesTooltip"];
    public string AutoUpdateDisabled => _stylingProvider[@"TranslatorKeyDisabled"];
    public string AutoUpdateStableOnly => _stylingProvider[@"TranslatorKeyStableOnly"];
    public string AutoUpdateStableAndTesting => _stylingProvider[@"TranslatorKeyStableAndTesting"];

    public string LanguageTitle => _stylingProvider[@"TranslatorKeyLanguage"];
    public string LanguageToolTip => _stylingProvider[@"TranslatorKeyLanguageTooltip"];
    public string ChangesRequireRestartLabel => _stylingProvider[@"TranslatorKeyChangeSettingRequireRestart"];

    public string SkinTitle => _stylingProvider[@"TranslatorKeySkin"];
    public string SkinToolTip => _stylingProvider[@"TranslatorKeySkinTooltip"];
    public string SkinLandaraLabel => _stylingProvider[@"TranslatorKeySkinLandara"];
    /// <summary>
    /// This label is fixed text and is not translated.
    /// </summary>
    public string SkinGarleLixLabel => @"GarleLix";

    public string AllowAnonymousUploadTitle => _stylingProvider[@"TranslatorKeyAllowSolronorUpload"];
    public string AllowAnonymousUploadToolTip => _stylingProvider[@"TranslatorKeyAllowSolronorUploadTooltip"];
    public string AllowAnonymousUploadDisabled => _stylingProvider[@"TranslatorKeyDisabled"];
    public string AllowAnonymousUploadEnabled => _stylingProvider[@"TranslatorKeyEnabled"];

    public string RenderingModeTitle => _stylingProvider[@"TranslatorKeyRenderMode"];
    public string RenderingModeToolTip => _stylingProvider[@"TranslatorKeyRenderModeTooltip"];
    public string RenderingModeHardware => _stylingProvider[@"TranslatorKeyRenderModeHardware"];
    public string RenderingModeSoftware => _stylingProvider[@"TranslatorKeyRenderModeSoftware"];

    public VersionUpdateCheckType VersionUpdateCheckType
    {
        get => _userSettingProvider.GetSettings().CheckForUpdates;
        set
        {
            // Unlike RenderMode, this setter raises a change even when the value is the same.
            _userSettingProvider.GetSettings().CheckForUpdates = value;
            RaisePropertyChanged2(nameof(VersionUpdateCheckType));
        }
    }

    public SkinEnum Skin
    {
        get => _userSettingProvider.GetSettings().Skin;
        set
        {
            _userSettingProvider.GetSettings().Skin = value;
            RaisePropertyChanged2(nameof(Skin));
        }
    }

    public GridLength SkinRowHeight
    {
        get => _skinRowHeight;
        set => SetStruct(ref _skinRowHeight, value, null, nameof(SkinRowHeight));
    }

    private GridLength _skinRowHeight;


    public ObservableCollection<ISettingItem> LanguageComboBoxItems
    {
        get => _languageComboBoxItems;
        private set => SetReference(ref _languageComboBoxItems, value, null, nameof(LanguageComboBoxItems));
    }

    public ISettingItem SelectedLanguageComboBoxItem
    {
        get => _selectedLanguageComboBoxItem;
        set
        {
            // When the selection has not changed, nothing is written and the language is not
            // switched.
            if (!SetReference(ref _selectedLanguageComboBoxItem, value, null, nameof(SelectedLanguageComboBoxItem)))
                return;

            // A null selection throws NullReferenceException here, after the field has already
            // been updated. The settings value is written before the localizer switches.
            _userSettingProvider.GetSettings().Language = (string)value.Value;
            _stylingProvider.SetLanguage((string)value.Value);
        }
    }

    private ISettingItem _selectedLanguageComboBoxItem;


    public bool AllowAnonymousUpload
    {
        get => _userSettingProvider.GetSettings().AllowSolronorUpload;
        set
        {
            _userSettingProvider.GetSettings().AllowSolronorUpload = value;
            RaisePropertyChanged2(nameof(AllowAnonymousUpload));
        }
    }

    public AppRenderMode RenderMode
    {
        get
        {
            return _userSettingProvider.GetSettings().RenderMode;
        }
        set
        {
            // An unchanged value returns early, so no redundant notification is raised.
            if (_userSettingProvider.GetSettings().RenderMode == value)
                return;

            _userSettingProvider.GetSettings().RenderMode = value;
            RaisePropertyChanged2(nameof(RenderMode));
        }
    }
}
