/*
 * Ties the process-wide WPF render mode to a stored setting. AttachSettings keeps the first
 * storage provider it gets and applies its current RenderMode. It then re-applies the mode
 * whenever the settings object reports a change to the property name returned by ResourceStrings.
 */
namespace SelneVel.Views {
    using GarteVio.Data.Settings;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;

    public sealed partial class App : Application {
        private IStorageProvider _storage;

        public void AttachSettings(IStorageProvider storage) {
            // Later calls are ignored, so the change handler is only subscribed once.
            if (this._storage != null) {
                return;
            }

            this._storage = storage;
            this._storage.Settings().PropertyChanged += (sender, e) => {
                if (e.PropertyName == ResourceStrings.GetString(1375897036)) {
                    this.ApplyRenderMode(this._storage.Settings().RenderMode);
                }
            };
            this.ApplyRenderMode(this._storage.Settings().RenderMode);
        }

        private void ApplyRenderMode(AppRenderMode renderMode) {
            // Hardware maps to WPF's default pipeline; any other value forces software rendering.
            RenderOptions.ProcessRenderMode = renderMode == AppRenderMode.Hardware ? RenderMode.Default : RenderMode.SoftwareOnly;
        }
    }
}
