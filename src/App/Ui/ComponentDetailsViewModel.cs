/*
 * Presents one ComponentInfo in a details view. After construction, Initialize must be called with
 * an icon kind and the component before any component-backed property is read, because those
 * getters go straight to the stored component. Initialize also builds a grouped view over the
 * component's property list. When ckv() has entries, it also builds a flags view model, which
 * OpenFlagsCommand shows in a dialog. Any change on the localizer is forwarded as a change of
 * every property, so localized labels are re-read.
 */
using MaterialDesignThemes.Wpf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace App.Ui
{
    public sealed class ComponentDetailsViewModel : ComponentViewModelBase, INotifyPropertyChanged
    {
        #region Fields

        private readonly ILocalizer _localizer;
        private readonly FlagsViewModelFactory _flagsViewModelFactory;

        /// <summary>
        /// Null until Initialize runs, and every component-backed getter dereferences it.
        /// </summary>
        private ComponentInfo _component;
        /// <summary>
        /// Created once in the constructor and reused, so each Initialize call only swaps its
        /// Source.
        /// </summary>
        private readonly CollectionViewSource _collectionViewSource;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ComponentDetailsViewModel"/> class.
        /// </summary>
        /// <param name="localizer"></param>
        /// <param name="flagsViewModelFactory"></param>
        public ComponentDetailsViewModel(ILocalizer localizer, FlagsViewModelFactory flagsViewModelFactory)
        {
            _collectionViewSource = new CollectionViewSource();

            _localizer = localizer;
            _flagsViewModelFactory = flagsViewModelFactory;

            // The localizer's notifications are relayed as a full refresh, so bound labels pick up
            // the new localized text.
            _localizer.PropertyChanged += OnConfigChanged;
            OpenFlagsCommand = new RelayCommand(OpenFlagsCommandClicked);
        }

        #endregion

        #region Properties

        public ComponentIconKind LandaraPackIconKind { get; private set; }

        public ICommand OpenFlagsCommand { get; private set; }

        public string ComponentName
        {
            get
            {
                // Two specific names are replaced by localized text, and any other name is
                // returned unchanged.
                var name = _component.ckp();
                if (name == ResourceStrings.rn(1273408452))
                {
                    return _localizer[ResourceStrings.rn(1273427879)];
                }
                if (name == ResourceStrings.rn(1273401947))
                {
                    return _localizer[ResourceStrings.rn(1273427898)];
                }
                return _component.ckp();
            }
        }

        public string NameLabel => _localizer[ResourceStrings.rn(1273426082)];

        public string ValueLabel => _localizer[ResourceStrings.rn(1273426058)];

        /// <summary>
        /// Uses the same ckv() count test as Initialize before it creates
        /// ComponentFlagsUserControlViewModel, so the button shows only when that view model was
        /// built.
        /// </summary>
        public Visibility FlagButtonVisibility => _component.ckv().Count > 0 ? Visibility.Visible : Visibility.Collapsed;

        public List<SensorSection> Sections => _component.ckr();

        public List<SensorProperty> AllProperties => _component.ckx();

        public ICollectionView SensorsCollectionView { get; private set; }

        public FlagsViewModel ComponentFlagsUserControlViewModel { get; private set; }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        public void Initialize(ComponentIconKind landaraPackIconKind, ComponentInfo component)
        {
            LandaraPackIconKind = landaraPackIconKind;
            _component = component;

            if (component.ckv().Count > 0)
            {
                // Left null when ckv() is empty, which is also when the flag button is collapsed.
                ComponentFlagsUserControlViewModel = _flagsViewModelFactory.bpx(component);
            }

            // CollectionViewSource.View then returns the default view over this list, and the
            // grouping below is set on that view.
            _collectionViewSource.Source = _component.ckx();

            SensorsCollectionView = _collectionViewSource.View;
            // Clearing first keeps an existing grouping on the view from being joined by a second
            // one.
            SensorsCollectionView.GroupDescriptions.Clear();
            // Rows that share a GroupName value appear together under one group.
            SensorsCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(SensorProperty.GroupName)));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnConfigChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // An empty property name tells WPF bindings that every property changed, so all label
            // getters are read again.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        private async void OpenFlagsCommandClicked(object parameter)
        {
            // The dialog binds to the flags view model built in Initialize, and the awaited
            // DialogHost.Show completes when the dialog closes.
            var flags = new FlagsDialogView { DataContext = ComponentFlagsUserControlViewModel };
            //show the dialog
            await DialogHost.Show(flags, ResourceStrings.rn(1273428113));
            return;
        }
    }
}
