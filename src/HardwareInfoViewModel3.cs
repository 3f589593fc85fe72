/*
 * Builds a list of localized title and value rows about memory from the counters that the
 * repository factory returns, and exposes that list for binding together with a memory icon. Which
 * rows exist is decided once, in the constructor. Each row holds two lambdas, so its label and its
 * value are read again every time the row is evaluated. A change of language re-raises every
 * property, so bound labels refresh.
 */
using System.Collections.ObjectModel;
using GarteVio.Providers.Icons;

public sealed class HardwareInfoViewModel3 : NotifyPropertyChangedBase, MemoryOverviewViewModel, ComponentOverviewViewModel2
{
        private readonly IRepositoryFactory _repositoryFactory;
        private readonly IBenchmarkCounters _monitoringInformation;
        private readonly ILocalizer _localizationDictionary;
        private readonly ObservableCollection<ITitledValue> _properties;

        public HardwareInfoViewModel3(IRepositoryFactory repositoryFactory, ILocalizer localizationDictionary, IViewModelFactory wpfData)
        {
            _repositoryFactory = repositoryFactory;
            _localizationDictionary = localizationDictionary;
            _monitoringInformation = _repositoryFactory.GetLicenseRepository();
            _localizationDictionary.PropertyChanged += LocalizationDictionaryPropertyChanged;
            _properties = new ObservableCollection<ITitledValue>();

            // If the factory returns no counters, the constructor stops here. Properties is then
            // an empty but non-null collection, and the language subscription is already in place.
            if (_monitoringInformation == null)
            {
                return;
            }

            // Each test calls the counters again instead of caching the result. For example,
            // supported 2, active 0, frequency -1, empty timings and command rate 0 give exactly
            // two rows, one from this block and one from the next.
            if (_monitoringInformation.GetMemoryChannelsSupported() >= 1)
            {
                _properties.Add(wpfData.CreateTitledValue(() => _localizationDictionary["FullRAMTotal"], () => _monitoringInformation.Type.ToString()));
            }

            if (_monitoringInformation.GetMemoryChannelsSupported() >= 1)
            {
                _properties.Add(wpfData.CreateTitledValue(() => _localizationDictionary["FullRAMAvailable"], () => _monitoringInformation.GetMemoryChannelsSupported().ToString()));
            }

            if (_monitoringInformation.GetMemoryChannelsActive() >= 1)
            {
                _properties.Add(wpfData.CreateTitledValue(() => _localizationDictionary["CpuTemperature"], () => _monitoringInformation.GetMemoryChannelsActive().ToString()));
            }

            // Zero passes this test, so a frequency of exactly 0 still adds a row. Only negative
            // values skip it.
            if (_monitoringInformation.GetFrequency() >= 0f)
            {
                _properties.Add(wpfData.CreateTitledValue(() => _localizationDictionary["CpuCoreMhz"], () => ValueFormatter.FormatRate(_monitoringInformation.GetFrequency())));
            }

            if (!string.IsNullOrEmpty(_monitoringInformation.GetTimings()))
            {
                _properties.Add(wpfData.CreateTitledValue(() => _localizationDictionary["CpuFanMode"], () => _monitoringInformation.GetTimings()));
            }

            if (_monitoringInformation.GetCommandRate() > 0)
            {
                _properties.Add(wpfData.CreateTitledValue(() => _localizationDictionary["CpuFanRpm"], () => _monitoringInformation.GetCommandRate().ToString()));
            }
        }

        public ObservableCollection<ITitledValue> Properties => _properties;

        public LandaraPackIconKind TitleIcon => LandaraPackIconKind.Memory;

        public string Name => _localizationDictionary["MonitoringInformation"];

        private void LocalizationDictionaryPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // An empty property name tells WPF bindings that every property changed, so Name and
            // the row labels refresh together.
            RaisePropertyChanged2(string.Empty);
        }
}
