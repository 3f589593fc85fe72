/*
 * Backs the live test report screen: a log panel, a progress panel and one single-sensor graph for
 * each enabled monitoring sensor. ReBuildCharts must run before ForceUpdate, because ForceUpdate
 * iterates the graph collection that ReBuildCharts creates. Each rebuild replaces the whole
 * collection and raises one change notification. A localizer change raises an all-properties
 * notification so the titles are read again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Monitoring;
using SelneVel.ViewModels.Base;
using SelneVel.ViewModels.Charts;
using SelneVel.Properties;
using SelneVel.UserControls.Log;
using SelneVel.Misc;
using System.Windows;
using GarteVio.Providers.Languages;
using GarteVio.Models.SysInfo;

namespace SelneVel.ViewModels.Report
{
    public class TestReportUserControlViewModel : TestReportViewModelBase, INotifyPropertyChanged
    {
        private readonly SysInfo2 _sysInfo;
        private readonly MonitoringService _monitoring;
        private readonly ILocalizer _translator;
        private readonly ViewModelFactory _baseViewModelFactory;
        private ObservableCollection<OxyGraphViewModel> _oxyGraphSingleLineReportUserControlViewModels;

        public TestReportUserControlViewModel(SysInfo2 sysInfo, ILocalizer translator, MonitoringService monitoring, ViewModelFactory baseViewModelFactory,
            LogViewModel logUserControlViewModel, ProgressViewModel progressUserControlViewModel)
        {
            _sysInfo = sysInfo;
            _translator = translator;
            _monitoring = monitoring;
            _baseViewModelFactory = baseViewModelFactory;

            LogUserControlViewModel = logUserControlViewModel;
            ProgressUserControlViewModel = progressUserControlViewModel;

            // An empty property name makes bindings re-read every property, including the
            // localized titles.
            _translator.PropertyChanged += (sender, args) => { OnPropertyChanged(string.Empty); };
        }

        public LogViewModel LogUserControlViewModel { get; }
        public ProgressViewModel ProgressUserControlViewModel { get; }
        public string MonitoringTitle => _translator[Text.Monitoring];

        /// <summary>
        /// Replaced as a whole rather than edited in place; the setter raises the change so the
        /// view rebinds to the new collection.
        /// </summary>
        public ObservableCollection<OxyGraphViewModel> OxyGraphSingleLineReportUserControlViewModels
        {
            get { return _oxyGraphSingleLineReportUserControlViewModels; }
            private set
            {
                _oxyGraphSingleLineReportUserControlViewModels = value;
                OnPropertyChanged(nameof(OxyGraphSingleLineReportUserControlViewModels));
            }
        }

        /// <summary>
        /// Joins the version string, Text.Report and the translated report title with no separators
        /// added.
        /// </summary>
        public string TitleLabel => VersionStr + Text.Report + _translator[Text.TestReport];

        public string VersionStr => AppInfo.GetProjectVersion();

        /// <summary>
        /// Disabled sensors are skipped, so the graph count equals the number of enabled sensors.
        /// Graphs follow the order of the monitoring service's sensor list. The new list is built
        /// first and assigned once, so the view sees a single change and no half-built list.
        /// </summary>
        public void ReBuildCharts()
        {
            List<OxyGraphViewModel> newOxyGraphSingleLineReportUserControlViewModels = new List<OxyGraphViewModel>();

            foreach (var sensor in _monitoring.Sensors)
            {
                if (!sensor.IsEnabled)
                    continue;

                newOxyGraphSingleLineReportUserControlViewModels.Add(_baseViewModelFactory.CreateOxyGraphReportUserControlViewModel(sensor, true));
            }

            OxyGraphSingleLineReportUserControlViewModels = new ObservableCollection<OxyGraphViewModel>(newOxyGraphSingleLineReportUserControlViewModels);
        }

        /// <summary>
        /// Throws if called before ReBuildCharts, because the collection is still null. Sets every
        /// graph to a fixed 240 by 135 size, then refreshes every binding.
        /// </summary>
        public void ForceUpdate()
        {
            foreach (OxyGraphViewModel vm in OxyGraphSingleLineReportUserControlViewModels)
            {
                vm.SetGraphDimensions(240, 135);
            }
            OnPropertyChanged(string.Empty);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
