/*
 * Presents one hardware component for display: its localized name, icon, properties grouped by
 * section, and a dialog listing its flags. ApplyComponent has to run before bindings read
 * ComponentName, FlagButtonVisibility, Sections or AllProperties, because they dereference the
 * component it stores. That call also builds the grouped property view and, when the component has
 * flags, the flags view model that the dialog uses. Changes in the app settings refresh every
 * binding so that the labels are read again.
 */
namespace App.Views
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using GarteVio.App_GlobalResources;
    using GarteVio.Models.SysInfo.HwInfo;

    /// <inheritdoc cref="INotifyPropertyChanged" />
    public sealed class HwComponentViewModel : ViewModelBase, ISensorsViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Its indexer supplies display strings by key, and its PropertyChanged event triggers the
        /// full refresh.
        /// </summary>
        private readonly IAppSettings _landaraUi;
        private readonly IComponentFlagsFactory _landaraFlagsUiService;
        private HwInfoComponent _component;
        /// <summary>
        /// One view source is created here and reused; each ApplyComponent call swaps its Source.
        /// </summary>
        private readonly CollectionViewSource _collectionView;
        private readonly IHwInfoExporter _imageService;
        private DeviceIconKind _packIconKind;
        private ICommand _openFlagsCommand;
        private ICollectionView _sensorsCollectionView;
        private ComponentFlagsViewModel _componentFlagsUserControlViewModel;

        public HwComponentViewModel(IAppSettings landaraUi, IComponentFlagsFactory landaraFlagsUiService, IHwInfoExporter imageService)
        {
            _collectionView = new CollectionViewSource();
            _landaraUi = landaraUi;
            _landaraFlagsUiService = landaraFlagsUiService;
            _imageService = imageService;

            _landaraUi.PropertyChanged += OnLandaraPropertyChanged;

            // Created once; executing it opens the flags dialog.
            OpenFlagsCommand = new RelayCommand(OpenFlags);
        }

        /// <summary>
        /// Assigned only in ApplyComponent.
        /// </summary>
        public DeviceIconKind LandaraPackIconKind
        {
            get => _packIconKind;
            private set => _packIconKind = value;
        }

        /// <summary>
        /// Command to display flag informations.
        /// </summary>
        public ICommand OpenFlagsCommand
        {
            get => _openFlagsCommand;
            private set => _openFlagsCommand = value;
        }

        public string ComponentName
        {
            get
            {
                // Only the CPU and GPU names are replaced by localized text; any other name is
                // shown as returned.
                switch (_component.GetName())
                {
                    case ComponentNames.Cpu:
                        return _landaraUi[nameof(Strings.Cpu)];
                    case ComponentNames.Gpu:
                        {
                            return _landaraUi[nameof(Strings.Gpu)];
                        }
                }

                return _component.GetName();
            }
        }
        public string NameLabel => _landaraUi[nameof(Strings.Name)];
        public string ValueLabel => _landaraUi[nameof(Strings.Value)];

        /// <summary>
        /// The flags button collapses when the component has no flags.
        /// </summary>
        public Visibility FlagButtonVisibility => _component.Flags.Count <= 0 ? Visibility.Collapsed : Visibility.Visible;

        public List<HwInfoComponentSection> Sections => _component.GetSections();

        public List<HwInfoComponentProperty> AllProperties => _component.Properties;

        public ICollectionView SensorsCollectionView
        {
            get => _sensorsCollectionView;
            private set => _sensorsCollectionView = value;
        }

        /// <summary>
        /// UI Component view model.
        /// </summary>
        public ComponentFlagsViewModel ComponentFlagsUserControlViewModel
        {
            get => _componentFlagsUserControlViewModel;
            private set => _componentFlagsUserControlViewModel = value;
        }

        public void ApplyComponent(DeviceIconKind packIconKind, HwInfoComponent component)
        {
            LandaraPackIconKind = packIconKind;
            _component = component;

            // Without flags, no flags view model is created here; the flags button is collapsed in
            // that case.
            if (component.Flags.Count > 0)
            {
                ComponentFlagsUserControlViewModel = _landaraFlagsUiService.Create(component);
            }

            // The sensor view is built over the same Properties list that AllProperties returns.
            _collectionView.Source = _component.Properties;

            SensorsCollectionView = _collectionView.View;
            // Clearing first means repeated ApplyComponent calls leave exactly one grouping, by
            // Section, instead of stacking them.
            SensorsCollectionView.GroupDescriptions.Clear();
            SensorsCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(HwInfoComponentProperty.Section)));
        }

        private void OnLandaraPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty property name makes all labels and the component name rebind.
            NotifyPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Shows the component's flags in a dialog.
        /// </summary>
        private async void OpenFlags(object input)
        {
            // async void: an exception from the dialog is not observed by the command caller.
            try
            {
                // Awaits a MaterialDesign dialog that shows the flags view over the current flags
                // view model. The second argument picks which DialogHost displays it.
                await MaterialDesignThemes.Wpf.DialogHost.Show(new ComponentFlagsView
                {
                    DataContext = ComponentFlagsUserControlViewModel
                }, ResourceStrings.GetString(-2145940810));
            }
            catch (System.Exception ex)
            {
                // Any failure while showing the dialog is reported to the user in a message box.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
