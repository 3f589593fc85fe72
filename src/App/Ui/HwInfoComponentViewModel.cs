/*
 * Presents one hardware component to a view. It exposes a display name that swaps two known
 * component texts for localized entries, localized column labels, the component's sections and
 * properties, and a collection view of its properties grouped by their Section value. SetIconKind
 * stores the component that ComponentName, FlagButtonVisibility, Sections, AllProperties and
 * OpenFlagsCommand read, so it has to run before any of them is used. It also creates a flags view
 * model, but only for a component that has flags. When the localizer raises PropertyChanged, the
 * view model calls RaisePropertyChanged2 with an empty name.
 */
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Providers.Icons;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace App.Ui
{
    public sealed class HwInfoComponentViewModel : NotifyPropertyChangedBase, IHwInfoComponentViewModel, INotifyPropertyChanged
    {
        private readonly ILocalizer _localizationHandler;
        private readonly IViewModelFactory _componentOpenFlagsUserControlViewModelFactory;
        /// <summary>
        /// Holds the dialog host controller that OpenFlagsCommand uses to show the current
        /// component.
        /// </summary>
        private readonly IDialogHostController _componentOpenFlagsViewModelFactory;
        private readonly CollectionViewSource _sensorsViewSource;
        private HardwareComponent _hwComponent;

        public HwInfoComponentViewModel(
            ILocalizer localizationHandler,
            IViewModelFactory componentOpenFlagsUserControlViewModelFactory,
            IDialogHostController componentOpenFlagsViewModelFactory)
        {
            _sensorsViewSource = new CollectionViewSource();

            _localizationHandler = localizationHandler;
            _componentOpenFlagsUserControlViewModelFactory = componentOpenFlagsUserControlViewModelFactory;
            _componentOpenFlagsViewModelFactory = componentOpenFlagsViewModelFactory;

            // ComponentName, NameLabel and ValueLabel read the localizer on every get, so a change
            // notification is all they need to show new texts.
            _localizationHandler.PropertyChanged += OnLocalizationHandlerPropertyChanged;
            // The lambda reads _hwComponent when it runs, so it shows whichever component the
            // latest SetIconKind call stored, not one fixed at construction.
            OpenFlagsCommand = new RelayCommand(async (o) =>
            {
                await _componentOpenFlagsViewModelFactory.ShowComponentAsync(_hwComponent);
            });
        }

        public LandaraPackIconKind LandaraPackIconKind { get; private set; }

        public ICommand OpenFlagsCommand { get; private set; }

        public string ComponentName
        {
            get
            {
                // The match is exact. "Intel CPU" shows the localizer's CpuText entry, while any
                // other text, such as "AMD CPU", is shown as GetText returns it.
                return _hwComponent.GetText() switch
                {
                    "Intel CPU" => _localizationHandler["CpuText"],
                    "NVIDIA GPU" => _localizationHandler["GpuText"],
                    _ => _hwComponent.GetText()
                };
            }
        }
        public string NameLabel { get => _localizationHandler["NameText"]; }
        public string ValueLabel { get => _localizationHandler["ValueText"]; }

        public Visibility FlagButtonVisibility
        {
            get
            {
                // This is the same condition under which SetIconKind creates
                // ComponentFlagsUserControlViewModel, so the button shows only when that view
                // model was made for this component.
                if (_hwComponent.Flags.Count > 0)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public List<HwInfoComponentSection> Sections => _hwComponent.GetSections();
        public List<HwInfoComponentProperty> AllProperties => _hwComponent.Properties;

        public ICollectionView SensorsCollectionView { get; private set; }

        public IFlagsViewModel? ComponentFlagsUserControlViewModel { get; private set; }

        public void SetIconKind(LandaraPackIconKind iconKind, HardwareComponent component)
        {
            LandaraPackIconKind = iconKind;
            _hwComponent = component;

            if (component.Flags.Count > 0)
            {
                ComponentFlagsUserControlViewModel = _componentOpenFlagsUserControlViewModelFactory.CreateAboutViewModel(component);
            }

            // The view wraps the component's Properties list itself, so SensorsCollectionView and
            // AllProperties present the same items.
            _sensorsViewSource.Source = _hwComponent.Properties;
            SensorsCollectionView = _sensorsViewSource.View;

            // Clearing first leaves exactly one grouping, by each property's Section, whatever
            // descriptions the view already held.
            SensorsCollectionView.GroupDescriptions.Clear();
            SensorsCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("Section"));
        }

        private void OnLocalizationHandlerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged2(string.Empty);
        }
    }
}
