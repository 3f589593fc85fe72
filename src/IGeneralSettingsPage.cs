/*
 * General settings contract: language combo items and selection, version-update check type,
 * hardware or software render mode, an anonymous-upload toggle and a skin choice. Each setting has
 * title, tooltip and option-label strings, and there is one restart-notice label for the page.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.VersionUpdate;

public interface IGeneralSettingsPage : INotifyPropertyChanged
{
    string CardTitle { get; }
    string LanguageTitle { get; }
    string AutoUpdateToolTip { get; }
    string AutoUpdateTitle { get; }
    string AutoUpdateDisabled { get; }
    string AutoUpdateStableOnly { get; }
    string AutoUpdateStableAndTesting { get; }
    VersionUpdateCheckType VersionUpdateCheckType { get; set; }
    string LanguageToolTip { get; }
    ObservableCollection<IKeyValueItem> LanguageComboBoxItems { get; }
    IKeyValueItem SelectedLanguageComboBoxItem { get; set; }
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
    /// A settable WPF GridLength, so the skin row's size can be driven from the view model rather
    /// than fixed in the view.
    /// </summary>
    GridLength SkinRowHeight { get; set; }
}
