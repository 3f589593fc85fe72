/*
 * Switches WPF rendering for the whole process between hardware and software from the RenderMode
 * setting. AttachSettings applies the current value once and then subscribes, so each later
 * RenderMode change is applied too.
 */
namespace App.Ui
{
    using GarteVio.Data.Settings;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for App2.xaml
    /// </summary>
    public sealed partial class App2 : Application
    {
        private SettingsProvider _Settings;
        public void AttachSettings(SettingsProvider settings)
        {
            // Only the first provider is kept. Later calls return without subscribing again, even
            // when they pass a different provider.
            if (this._Settings != null)
            {
                return;
            }

            this._Settings = settings;
            this._Settings.GetSettings().PropertyChanged += SettingsOnPropertyChanged;
            this.OnRenderModeChanged(this._Settings.GetSettings().RenderMode);
        }

        private void SettingsOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RenderMode")
            {
                this.OnRenderModeChanged(this._Settings.GetSettings().RenderMode);
            }
        }

        private void OnRenderModeChanged(AppRenderMode mode)
        {
            // Hardware maps to Default. Every other mode forces SoftwareOnly, and the setting
            // applies process-wide.
            RenderOptions.ProcessRenderMode =
                mode == AppRenderMode.Hardware ? RenderMode.Default : RenderMode.SoftwareOnly;
        }
    }
}
