/*
 * Adapts how an OxyPlot model attaches to its plot view, and backs two sensor panels; it also
 * declares contracts for a block-cipher pipeline and for sensor graph and card view models.
 * ViewResolvingPlotModel sends IPlotModel.AttachPlotView to a private PlotModel method that it
 * finds once by reflection. When the model moves to a different view, it calls that method with
 * null first. The monitoring-area and testing-area view models are built the same way. Their
 * constructors read settings and pass the sensor list and table config to an injected graph/table
 * view model. They then restore the saved sensor class and display mode through setters that write
 * changes back to settings and forward them to that graph view model.
 */
#pragma warning disable
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using GarteVio.Data.Settings;
using GarteVio.Models.Infrastructure;
using GarteVio.Models.SysInfo;
using GarteVio.Providers.Icons;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using GongSolutions.Wpf.DragDrop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using RestSharp;
using Stateless;
using Stateless.Graph;

using File = System.IO.File;
namespace SelneVel.Helpers {
   /// <summary>
   /// Lists IPlotModel again and implements AttachPlotView explicitly, so calls made through the
   /// IPlotModel interface land in the method below rather than in PlotModel's own implementation.
   /// </summary>
   public class ViewResolvingPlotModel : PlotModel, IPlotModel {
        /// <summary>
        /// This resolves to PlotModel. Both fields are static readonly, so the reflection lookup
        /// runs once, when the type is initialized, and not once per model.
        /// </summary>
        private static readonly Type baseType = typeof(ViewResolvingPlotModel).BaseType;
        /// <summary>
        /// Picks the first method declared directly on PlotModel that is an instance method,
        /// non-public, private and final, and whose name ends with the resolved suffix.
        /// FirstOrDefault yields null when no method matches.
        /// </summary>
        private static readonly MethodInfo attachMethod = baseType
            .GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
            .Where(method => method.IsFinal && method.IsPrivate)
            .FirstOrDefault(method => method.Name.EndsWith(StringResolver.ResolveString(-406649667)));

        /// <summary>
        /// Receives the view that should host this model, or null. Each call wraps the view in a
        /// one-element object array, because the reflected method takes a single argument.
        /// </summary>
        void IPlotModel.AttachPlotView(IPlotView plotView) {
            // This branch runs only when switching between two distinct non-null views. Example:
            // the model is shown in view A and is then handed view B; the reflected method is
            // invoked first with null and then with B, so A's attachment is cleared before B is
            // bound.
            if (plotView != null && PlotView != null && !object.Equals(plotView, PlotView)) {
                attachMethod.Invoke(this, new object[] { null });
                attachMethod.Invoke(this, new object[] { plotView });
                return;
            }
            // Every other case passes straight through. These are a first attach (PlotView is
            // null), a detach (plotView is null), and re-attaching a view that object.Equals
            // considers the same.
            attachMethod.Invoke(this, new object[] { plotView });
        }
   }
}
namespace SelneVel.ViewModels.Monitoring {
   /// <summary>
   /// Horizontal-layout panel tied to the monitoring-area settings: its table config, sensor class
   /// and display mode.
   /// </summary>
   public class MonitoringAreaMonitoringUserControlViewModel : NotifyPropertyChangedBase, IMonitoringPanelViewModel, INotifyPropertyChanged {
        private readonly SettingsProvider settings;
        private readonly ILocalizer translator;
        private readonly ISensorMonitor monitoring;
        private GarteVio.Data.Settings.MonitoringDisplayModeEnum monitoringDisplayMode;
        private SensorClass selectedSensorClass;
        private bool doUpdate;
        private readonly IMonitoringTableGraphViewModel graphTableUserControlViewModel;
        private readonly ISensorFilterViewModel monitoringTableConfigUserControlViewModel;

        /// <summary>
        /// Order matters here. The filter view model receives its table config first, then the
        /// graph view model is filled. The saved class and mode are applied only after Update, so
        /// their setters forward to a graph view model that already holds the sensors.
        /// </summary>
        public MonitoringAreaMonitoringUserControlViewModel(SettingsProvider settings, ILocalizer translator, ISplitterViewModel monitoringSizeProvider, ISensorMonitor monitoring, ISensorFilterViewModel monitoringTableConfigUserControlViewModel, IMonitoringTableGraphViewModel graphTableUserControlViewModel) {
            this.monitoring = monitoring;
            this.settings = settings;
            this.translator = translator;
            this.monitoringTableConfigUserControlViewModel = monitoringTableConfigUserControlViewModel;
            MonitoringTableConfigUserControlViewModel.MonitoringTableConfig = this.settings.GetSettings().MonitoringAreaTableConfig;
            ResetMinMaxCommand = new RelayCommand(ResetMinMax);
            this.graphTableUserControlViewModel = graphTableUserControlViewModel;
            // ToList copies the current sensors into a new list, so the graph view model gets a
            // snapshot. Sensors added to monitoring.Sensors later are not part of that list.
            graphTableUserControlViewModel.Update(this.monitoring.Sensors.Cast<ISensorItem>().ToList(), MonitoringTableGraphStyle.Horizontal, monitoringSizeProvider, this.settings.GetSettings().MonitoringAreaTableConfig);
            // Goes through the property setter, so the graph view model's SensorClassFilter is set
            // only when SetStruct reports a change.
            SelectedSensorClass = this.settings.GetSettings().MonitoringAreaSensorClass;
            // Unlike the sensor-class setter, the display-mode setter forwards to the graph view
            // model before its change check. The saved mode therefore reaches the graph even when
            // it equals the field's initial value.
            MonitoringDisplayMode = this.settings.GetSettings().MonitoringAreaDisplayMode;
            // The subscription is made last, once every field the label getters read has been set.
            this.translator.PropertyChanged += OnTranslatorPropertyChanged;
        }

        public IMonitoringTableGraphViewModel GraphTableUserControlViewModel => graphTableUserControlViewModel;
        public ISensorFilterViewModel MonitoringTableConfigUserControlViewModel => monitoringTableConfigUserControlViewModel;

        /// <summary>
        /// Evaluated again on each read by scanning monitoring.Sensors; the tab is Collapsed when
        /// ListHelper finds no items.
        /// </summary>
        public Visibility IsAllTabVisible => ListHelper.HasItems(monitoring.Sensors) ? Visibility.Visible : Visibility.Collapsed;
        /// <summary>
        /// A class tab is Visible when at least one sensor has that SensorClass. Example: with only
        /// Fan and Voltage sensors, the All, Fan and Voltage tabs show and the rest collapse.
        /// </summary>
        public Visibility IsTemperatureTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Temperature) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsVoltageTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Voltage) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsFanTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Fan) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsPowerTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Power) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsCurrentTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Current) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsFrequencyTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Frequency) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsUsageTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Usage) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsOtherTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Other) ? Visibility.Visible : Visibility.Collapsed;

        public SensorClass SelectedSensorClass {
            get => selectedSensorClass;
            set {
                // SetStruct gets the field by reference plus a resolved name. When it returns
                // false, the setter stops, so neither the settings nor the graph filter is
                // touched.
                if (!SetStruct(ref selectedSensorClass, value, null, StringResolver.ResolveString(-406626123))) {
                    return;
                }
                // Writes the new class into the object GetSettings returns, so the area's stored
                // class follows the selection.
                settings.GetSettings().MonitoringAreaSensorClass = selectedSensorClass;
                GraphTableUserControlViewModel.SensorClassFilter = value;
            }
        }

        public GarteVio.Data.Settings.MonitoringDisplayModeEnum MonitoringDisplayMode {
            get => monitoringDisplayMode;
            set {
                // Runs ahead of the change check, so the graph view model receives every
                // assignment, including repeats of the current value. Only the settings write is
                // skipped when nothing changed.
                GraphTableUserControlViewModel.MonitoringDisplayMode = value;
                if (!SetStruct(ref monitoringDisplayMode, value, null, StringResolver.ResolveString(-406626101))) {
                    return;
                }
                settings.GetSettings().MonitoringAreaDisplayMode = monitoringDisplayMode;
            }
        }

        /// <summary>
        /// DoUpdate is not saved to settings. A toggle only reaches the graph view model, and only
        /// when the value actually differs.
        /// </summary>
        public bool DoUpdate {
            get => doUpdate;
            set {
                if (!SetStruct(ref doUpdate, value, null, StringResolver.ResolveString(-406625212))) {
                    return;
                }
                GraphTableUserControlViewModel.DoUpdate = value;
            }
        }

        /// <summary>
        /// Each label is looked up through the localizer indexer on every read. It therefore shows
        /// the current language whenever a binding reads it again.
        /// </summary>
        public string MonitoringLabel => translator[StringResolver.ResolveString(-406622960)];
        public string AllLabel => translator[StringResolver.ResolveString(-406626065)];
        public string TemperatureLabel => translator[StringResolver.ResolveString(-406626052)];
        public string VoltageLabel => translator[StringResolver.ResolveString(-406626294)];
        public string PowerLabel => translator[StringResolver.ResolveString(-406626280)];
        public string FanLabel => translator[StringResolver.ResolveString(-406626249)];
        public string ClockLabel => translator[StringResolver.ResolveString(-406626236)];
        public string CurrentLabel => translator[StringResolver.ResolveString(-406626224)];
        public string UsageLabel => translator[StringResolver.ResolveString(-406626195)];
        public string OtherLabel => translator[StringResolver.ResolveString(-406626184)];
        public string GraphLabel => translator[StringResolver.ResolveString(-406625900)];
        public string GraphTableLabel => translator[StringResolver.ResolveString(-406625885)];
        public string TableLabel => translator[StringResolver.ResolveString(-406625849)];
        public string ActionsTitle => translator[StringResolver.ResolveString(-406625827)];
        public string ResetMinMaxTitle => translator[StringResolver.ResolveString(-406625796)];
        public string LayoutTitle => translator[StringResolver.ResolveString(-406626017)];

        /// <summary>
        /// Assigned once in the constructor; the private setter keeps bindings tied to that single
        /// RelayCommand.
        /// </summary>
        public ICommand ResetMinMaxCommand { get; private set; }

        /// <summary>
        /// Raises sixteen notifications, the same number as the label properties, whatever
        /// translator property changed. Each name is resolved at call time before being passed to
        /// RaisePropertyChanged2.
        /// </summary>
        private void OnTranslatorPropertyChanged(object sender, PropertyChangedEventArgs e) {
            RaisePropertyChanged2(StringResolver.ResolveString(-406625993));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625983));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625968));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625941));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625658));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625641));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625626));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625609));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625598));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625581));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625568));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625551));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625781));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625768));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625737));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625714));
        }

        /// <summary>
        /// The command parameter is ignored; resetting is handed entirely to the monitor's
        /// ResetStatistics.
        /// </summary>
        private void ResetMinMax(object parameter) {
            monitoring.ResetStatistics();
        }
   }
}
namespace SelneVel.ViewModels.Monitoring {
   /// <summary>
   /// Vertical-layout counterpart tied to the testing-area settings. It implements
   /// IMonitoringViewModel and differs from the class above mainly in how the display mode is
   /// restored and forwarded.
   /// </summary>
   public class TestingAreaMonitoringUserControlViewModel : NotifyPropertyChangedBase, IMonitoringViewModel, INotifyPropertyChanged {
        private readonly SettingsProvider settings;
        private readonly ILocalizer translator;
        private readonly ISensorMonitor monitoring;
        private GarteVio.Data.Settings.MonitoringDisplayModeEnum monitoringDisplayMode;
        private SensorClass selectedSensorClass;
        private bool doUpdate;
        private readonly IMonitoringTableGraphViewModel graphTableUserControlViewModel;
        private readonly ISensorFilterViewModel monitoringTableConfigUserControlViewModel;

        public TestingAreaMonitoringUserControlViewModel(SettingsProvider settings, ILocalizer translator, ISplitterViewModel monitoringSizeProvider, ISensorMonitor monitoring, ISensorFilterViewModel monitoringTableConfigUserControlViewModel, IMonitoringTableGraphViewModel graphTableUserControlViewModel) {
            this.monitoring = monitoring;
            this.settings = settings;
            this.translator = translator;
            ResetMinMaxCommand = new RelayCommand(ResetMinMax);
            this.monitoringTableConfigUserControlViewModel = monitoringTableConfigUserControlViewModel;
            MonitoringTableConfigUserControlViewModel.MonitoringTableConfig = this.settings.GetSettings().TestingAreaTableConfig;
            this.graphTableUserControlViewModel = graphTableUserControlViewModel;
            // The Vertical style and TestingAreaTableConfig set this panel apart. As above, the
            // graph view model receives a ToList snapshot of the sensors.
            graphTableUserControlViewModel.Update(this.monitoring.Sensors.Cast<ISensorItem>().ToList(), MonitoringTableGraphStyle.Vertical, monitoringSizeProvider, this.settings.GetSettings().TestingAreaTableConfig);
            // Presets the backing field without going through the setter, so nothing is forwarded
            // here. If the saved TestingAreaDisplayMode is TableAndGraph and SetStruct reports no
            // change, the graph view model's mode and the settings write are both left untouched.
            monitoringDisplayMode = GarteVio.Data.Settings.MonitoringDisplayModeEnum.TableAndGraph;
            MonitoringDisplayMode = this.settings.GetSettings().TestingAreaDisplayMode;
            // The mode is restored before the sensor class here, the reverse of the
            // monitoring-area constructor.
            SelectedSensorClass = this.settings.GetSettings().TestingAreaSensorClass;
            this.translator.PropertyChanged += OnTranslatorPropertyChanged;
        }

        public IMonitoringTableGraphViewModel GraphTableUserControlViewModel => graphTableUserControlViewModel;
        public ISensorFilterViewModel MonitoringTableConfigUserControlViewModel => monitoringTableConfigUserControlViewModel;

        /// <summary>
        /// Same tab visibility rules as the monitoring-area panel, applied to this instance's
        /// sensor monitor.
        /// </summary>
        public Visibility IsAllTabVisible => ListHelper.HasItems(monitoring.Sensors) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsTemperatureTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Temperature) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsVoltageTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Voltage) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsFanTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Fan) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsPowerTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Power) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsCurrentTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Current) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsFrequencyTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Frequency) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsUsageTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Usage) ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsOtherTabVisible => monitoring.Sensors.Any(sensor => sensor.SensorClass == SensorClass.Other) ? Visibility.Visible : Visibility.Collapsed;

        public SensorClass SelectedSensorClass {
            get => selectedSensorClass;
            set {
                if (!SetStruct(ref selectedSensorClass, value, null, StringResolver.ResolveString(-406626123))) {
                    return;
                }
                // Writes to TestingAreaSensorClass, so the testing and monitoring areas keep
                // separate saved selections.
                settings.GetSettings().TestingAreaSensorClass = selectedSensorClass;
                GraphTableUserControlViewModel.SensorClassFilter = value;
            }
        }

        public GarteVio.Data.Settings.MonitoringDisplayModeEnum MonitoringDisplayMode {
            get => monitoringDisplayMode;
            set {
                // Here the change check comes first: the graph view model and
                // TestingAreaDisplayMode are updated only when the value differs from the field.
                if (!SetStruct(ref monitoringDisplayMode, value, null, StringResolver.ResolveString(-406626101))) {
                    return;
                }
                GraphTableUserControlViewModel.MonitoringDisplayMode = value;
                settings.GetSettings().TestingAreaDisplayMode = monitoringDisplayMode;
            }
        }

        public bool DoUpdate {
            get => doUpdate;
            set {
                if (!SetStruct(ref doUpdate, value, null, StringResolver.ResolveString(-406625212))) {
                    return;
                }
                GraphTableUserControlViewModel.DoUpdate = value;
            }
        }

        /// <summary>
        /// Uses the same resolver arguments as the monitoring-area labels, so both panels look up
        /// identical keys.
        /// </summary>
        public string MonitoringLabel => translator[StringResolver.ResolveString(-406622960)];
        public string AllLabel => translator[StringResolver.ResolveString(-406626065)];
        public string TemperatureLabel => translator[StringResolver.ResolveString(-406626052)];
        public string VoltageLabel => translator[StringResolver.ResolveString(-406626294)];
        public string PowerLabel => translator[StringResolver.ResolveString(-406626280)];
        public string FanLabel => translator[StringResolver.ResolveString(-406626249)];
        public string ClockLabel => translator[StringResolver.ResolveString(-406626236)];
        public string CurrentLabel => translator[StringResolver.ResolveString(-406626224)];
        public string UsageLabel => translator[StringResolver.ResolveString(-406626195)];
        public string OtherLabel => translator[StringResolver.ResolveString(-406626184)];
        public string GraphLabel => translator[StringResolver.ResolveString(-406625900)];
        public string GraphTableLabel => translator[StringResolver.ResolveString(-406625885)];
        public string TableLabel => translator[StringResolver.ResolveString(-406625849)];
        public string ActionsTitle => translator[StringResolver.ResolveString(-406625827)];
        public string ResetMinMaxTitle => translator[StringResolver.ResolveString(-406625796)];
        public string LayoutTitle => translator[StringResolver.ResolveString(-406626017)];

        public ICommand ResetMinMaxCommand { get; private set; }

        /// <summary>
        /// Raises the same sixteen resolved names as the monitoring-area handler, regardless of
        /// which translator property changed.
        /// </summary>
        private void OnTranslatorPropertyChanged(object sender, PropertyChangedEventArgs e) {
            RaisePropertyChanged2(StringResolver.ResolveString(-406625993));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625983));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625968));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625941));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625658));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625641));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625626));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625609));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625598));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625581));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625568));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625551));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625781));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625768));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625737));
            RaisePropertyChanged2(StringResolver.ResolveString(-406625714));
        }

        /// <summary>
        /// Ignores its parameter and calls ResetStatistics on the injected sensor monitor.
        /// </summary>
        private void ResetMinMax(object parameter) {
            monitoring.ResetStatistics();
        }
   }
}
/// <summary>
/// Contract for a block engine. Configure chooses the direction through forEncryption and supplies
/// key parameters. ProcessBlock reads from input at inputOffset, writes to output at outputOffset
/// and returns an int. IsReady and ResetEngine report and reset its state.
/// </summary>
internal interface ICipherEngine {
    string GetLabel();
    void Configure(bool forEncryption, KeyParameters parameters);
    int GetBlockSize();
    bool IsReady();
    int ProcessBlock(byte[] input, int inputOffset, byte[] output, int outputOffset);
    void ResetEngine();
}
/// <summary>
/// Four 32-bit signed words held by value. As a struct it is copied on assignment, so changing a
/// copy leaves the original as it was.
/// </summary>
internal struct CipherStateBlock {
    public int Word0;
    public int Word1;
    public int Word2;
    public int Word3;
}
/// <summary>
/// Value type pairing two ints, Offset and Length; copied on assignment like the struct above.
/// </summary>
internal struct CipherIndexPair {
    public int Offset;
    public int Length;
}
/// <summary>
/// Byte-array cipher contract. Initialize takes a direction and key parameters. GetOutputSize,
/// GetPaddedLength and GetUpdateLength answer size questions, the last two from an input length.
/// The transform methods take either a whole array or an offset and length.
/// </summary>
internal interface IBlockCipherCore {
    string GetName();
    void Initialize(bool forEncryption, KeyParameters parameters);
    int GetOutputSize();
    int GetPaddedLength(int length);
    int GetUpdateLength(int length);
    byte[] Transform(byte[] input);
    byte[] TransformRange(byte[] input, int offset, int length);
    int EncryptBlock(byte[] input, byte[] output, int outputOffset);
    int DecryptBlock(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
    /// <summary>
    /// FinishBlock takes no input while FinalizeData takes a final array; both return a byte array.
    /// </summary>
    byte[] FinishBlock();
    byte[] FinalizeData(byte[] input);
    byte[] ReadRange(byte[] input, int offset, int length);
    int PeekAt(byte[] output, int offset);
    int ComputeMac(byte[] input, byte[] output, int outputOffset);
    int EncryptRange(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
    void ResetCore();
}
/// <summary>
/// Byte-addressable store that implements IDisposable. ReadByteAt returns the byte through an out
/// parameter and WriteByteAt takes it by ref. Clone returns another ICipherStream.
/// </summary>
internal interface ICipherStream : System.IDisposable {
    int GetLength();
    void ReadByteAt(int index, out byte value);
    void WriteByteAt(int index, ref byte value);
    void Flush();
    ICipherStream Clone();
}
/// <summary>
/// Padding contract with a size range given by GetMinimumSize and GetMaximumSize.
/// </summary>
internal interface IRandomizedPadding {
    int GetMinimumSize();
    int GetMaximumSize();
    /// <summary>
    /// The caller supplies the System.Security.Cryptography RandomNumberGenerator along with the
    /// input and output offsets.
    /// </summary>
    int GenerateWithRng(byte[] input, int inputOffset, int length, byte[] output, int outputOffset, System.Security.Cryptography.RandomNumberGenerator random);
}
/// <summary>
/// Supplies key material as byte arrays, with a chunk size as int and a total length as long, which
/// allows totals beyond the int range.
/// </summary>
internal interface IKeyMaterialSource {
    int GetChunkSize();
    byte[] GetBytes();
    long GetTotalLength();
}
/// <summary>
/// Session contract: OpenSession, a string status, and ReadInto and WriteFrom buffer transfers that
/// each return an int.
/// </summary>
internal interface IEncryptionSession {
    void OpenSession();
    string GetStatus();
    int ReadInto(byte[] buffer, int offset);
    int WriteFrom(byte[] buffer);
}
/// <summary>
/// Contract for one sensor's plot view model. It exposes OxyPlot's PlotModel and PlotController,
/// the bound sensor with its display strings and icon kind, and change notification through
/// INotifyPropertyChanged.
/// </summary>
public interface ISensorGraphViewModel : INotifyPropertyChanged {
    PlotModel Model { get; }
    PlotController PlotController { get; }
    ISensorItem Sensor { get; set;}
    bool DoUpdate { get; set;}
    double YAxisMinimumMaxValue { get; set;}
    string SensorName { get; }
    string SensorValueStr { get; }
    GarteVio.Providers.Icons.LandaraPackIconKind IconKind { get; }
    string Tooltip { get; }
    string DeviceName { get; }
    void UpdateSensor(ISensorItem sensor);
    void Refresh();
    void ResetMinMaxValues();
}
/// <summary>
/// Card view model contract. Its tabs sit in an ObservableCollection, so bound lists see items
/// being added and removed; it also exposes the selected tab, a title, a CPU core usage child view
/// model and a settable sensor list.
/// </summary>
public interface ISensorCardViewModel : INotifyPropertyChanged {
    ObservableCollection<ITabItemViewModel> TabItems { get; }
    ITabItemViewModel SelectedTabItemUserControlViewModel { get; set;}
    string CardTitle { get; }
    ICpuCoreUsageViewModel CpuCoreUsageUserControlViewModel { get; }
    List<ISensorItem> Sensors { get; set;}
}
