/*
 * Declares settings and localization contracts. SettingsProvider returns current and default
 * AppSettings and reports which is in use. ILocalizer looks up strings by key, through an indexer
 * or a method. The repository exposes hardware component sections, and the general-settings view
 * model exposes label strings next to bindable options.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Models.VersionUpdate;

public interface SettingsProvider
{
    /// <summary>
    /// Save takes no arguments, so it can only persist state the provider already holds.
    /// </summary>
    void Save();
    AppSettings GetSettings();
    AppSettings GetDefaults();
    bool GetUsingDefaults();
}

public interface ILocalizer : INotifyPropertyChanged
{
    /// <summary>
    /// Languages and LanguageCodes are two separate lists, and their signatures do not link them
    /// item by item.
    /// </summary>
    List<string> Languages { get; }
    List<string> LanguageCodes { get; }
    string CurrentTwoLetterLanguageCode { get; }
    void SetLanguage(string languageCode);
    /// <summary>
    /// The indexer and GetLocalizedString both take a string key and return a string.
    /// </summary>
    string this[string key] { get; }
    string GetLocalizedString(string key);
}

public interface ISettingsRepository
{
    List<HwInfoComponentSection> GetComponentSections();
    string Name { get; }
    HardwareComponent HwInfo { get; }
    string GetSectionModel();
    string GetSectionVendor();
    string GetSectionRevision();
    void LoadHardwareInfo();
}

public interface GeneralSettingsViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Most members are get-only label strings, and only six can be set: VersionUpdateCheckType,
    /// SelectedLanguageComboBoxItem, RenderMode, AllowAnonymousUpload, Skin and SkinRowHeight.
    /// </summary>
    string CardTitle { get; }
    string LanguageTitle { get; }
    string AutoUpdateToolTip { get; }
    string AutoUpdateTitle { get; }
    string AutoUpdateDisabled { get; }
    string AutoUpdateStableOnly { get; }
    string AutoUpdateStableAndTesting { get; }
    VersionUpdateCheckType VersionUpdateCheckType { get; set; }
    string LanguageToolTip { get; }
    ObservableCollection<ISettingItem> LanguageComboBoxItems { get; }
    ISettingItem SelectedLanguageComboBoxItem { get; set; }
    string RenderingModeTitle { get; }
    string RenderingModeToolTip { get; }
    string RenderingModeHardware { get; }
    string RenderingModeSoftware { get; }
    AppRenderMode RenderMode { get; set; }
    string ChangesRequireRestartLabel { get; }
    string AllowAnonymousUploadTitle { get; }
    string AllowAnonymousUploadToolTip { get; }
    string AllowAnonymousUploadDisabled { get; }
    string AllowAnonymousUploadEnabled { get; }
    bool AllowAnonymousUpload { get; set; }
    string SkinTitle { get; }
    string SkinToolTip { get; }
    string SkinLandaraLabel { get; }
    string SkinGarleLixLabel { get; }
    SkinEnum Skin { get; set; }
    /// <summary>
    /// GridLength is the WPF type used for Grid row and column sizes, so this value can bind
    /// directly to a RowDefinition height.
    /// </summary>
    GridLength SkinRowHeight { get; set; }
}
