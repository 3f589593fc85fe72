/*
 * Supplies one localized label for the monitoring-only page. It re-raises every property whenever
 * the localizer reports a change, so the label is read again in the new culture.
 */
namespace App.Ui
{
    using System.ComponentModel;

    /// <summary>
    /// ViewModel for the monitoring-only test settings
    /// </summary>
    public sealed class MonitoringOnlyViewModel : IMonitoringOnlyPageViewModel, INavigable, INotifyPropertyChanged
    {
        private readonly ILocalizer _MLocalizer;

        public MonitoringOnlyViewModel(ILocalizer localizer)
        {
            _MLocalizer = localizer;
            _MLocalizer.PropertyChanged += (sender, e) =>
            {
                RaisePropertyChanged(string.Empty);
            };
        }

        /// <summary>
        /// The localizer key is fetched from ResourceStrings rather than written inline.
        /// </summary>
        public string MonitoringOnlyLabel => _MLocalizer[ResourceStrings.Get(1273425649)];

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
