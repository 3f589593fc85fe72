/*
 * Keeps a grid of graph view models in step with a sensor list. Update stores the sensors and
 * subscribes to value changes of those matching the class filter. Each value change, filter change
 * or Update call then runs UpdateGraphs, which grows a reusable pool of graph view models and
 * resizes the shown collection to the enabled, matching sensors. It assigns those sensors in order
 * and recomputes GraphsPerRow from control width and graph count. Update has to run before
 * FilterSensorClass changes, because the setter and UpdateGraphs read Sensors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GarteVio.Models.SysInfo;

public sealed class GraphGridViewModel : NotifyPropertyChangedBase, ISquareGraphCollectionViewModel, INotifyPropertyChanged {
    private readonly IViewModelFactory _oxyApplication;
    public Dictionary<int, GridDimensions> graphsByIndex;
    private List<ISensorItem> Sensors;
    /// <summary>
    /// Pool of graph view models created through the factory; it is only ever added to, so
    /// instances are reused when the shown count shrinks and later grows again.
    /// </summary>
    private readonly List<ISensorGraphViewModel> graphctrVm;
    /// <summary>
    /// As UpdateGraphs maintains it, entry i is always graphctrVm[i], because graphs are appended
    /// from the pool in order and removed only from the end.
    /// </summary>
    private ObservableCollection<ISensorGraphViewModel> _oxyGraphSingleLineUserControlViewModels;
    private bool _doUpdate;
    private int _rowCount;
    private SensorClass _filterSensorClass;
    private int _graphsPerRow;
    private int _controlWidth;
    private int _controlHeight;

    public GraphGridViewModel(IViewModelFactory oxyApplication) {
        OxyGraphSingleLineUserControlViewModels = new ObservableCollection<ISensorGraphViewModel>();
        graphctrVm = new List<ISensorGraphViewModel>();
        _oxyApplication = oxyApplication;
    }

    public int ControlWidth {
        get => _controlWidth;
        set {
            // A width of 0 is ignored and the old width kept; the per-row count is recomputed only
            // when SetStruct reports a change.
            if (value == 0) return;
            if (!SetStruct(ref _controlWidth, value, null, StringResolver.ResolveString(-406624862))) return;
            GetAndSetGraphsPerRowCountAndGraphsCountToShow();
        }
    }

    public int ControlHeight {
        get => _controlHeight;
        set {
            if (value == 0) return;
            if (!SetStruct(ref _controlHeight, value, null, StringResolver.ResolveString(-406624988))) return;
            GetAndSetGraphsPerRowCountAndGraphsCountToShow();
        }
    }

    public int GraphsPerRow {
        get => _graphsPerRow;
        set => SetStruct(ref _graphsPerRow, value, null, StringResolver.ResolveString(-406624976));
    }

    public SensorClass FilterSensorClass {
        get => _filterSensorClass;
        set {
            // The old filter is captured before SetStruct overwrites the field, since it is needed
            // to unsubscribe the sensors of the old class.
            SensorClass previous = _filterSensorClass;
            if (!SetStruct(ref _filterSensorClass, value, null, StringResolver.ResolveString(-406594163))) return;

            // With a previous filter of All, every sensor is unsubscribed; sensors matching both
            // the old and new filter are removed here and added again below.
            var previousSensors = Sensors.Where(a => previous == SensorClass.All || a.SensorClass == previous).ToList();
            foreach (var sensorwm in previousSensors)
                sensorwm.RemoveValueChangedHandler(OnSensorValueChanged);

            var currentSensors = Sensors.Where(BoolFunc).ToList();
            foreach (var sensorwm in currentSensors)
                sensorwm.AddValueChangedHandler(OnSensorValueChanged);

            UpdateGraphs();
        }
    }

    private void OnSensorValueChanged(object sender, EventArgs e) {
        UpdateGraphs();
    }

    public ObservableCollection<ISensorGraphViewModel> OxyGraphSingleLineUserControlViewModels {
        get => _oxyGraphSingleLineUserControlViewModels;
        set => SetReference(ref _oxyGraphSingleLineUserControlViewModels, value, null, StringResolver.ResolveString(-406624945));
    }

    public bool DoUpdate {
        get => _doUpdate;
        set {
            // Only graphs currently shown receive the flag; pooled graphs that are not shown are
            // left alone here and get false in UpdateGraphs.
            if (!SetStruct(ref _doUpdate, value, null, StringResolver.ResolveString(-406625212))) return;
            foreach (var oxyVm in OxyGraphSingleLineUserControlViewModels)
                oxyVm.DoUpdate = value;
        }
    }

    public int RowCount {
        // Reads as at least 1, so a stored 0 reads as 1.
        get => _rowCount > 0 ? _rowCount : 1;
        private set {
            if (_rowCount == value) return;
            _rowCount = value;
            RaisePropertyChanged2(StringResolver.ResolveString(-406624911));
        }
    }

    public void Update(List<ISensorItem> sensorc) {
        Sensors = sensorc;

        // Subscription uses BoolFunc, which ignores IsEnabled, so disabled sensors of the class
        // are also watched; only IsVisibleSensor hides them from the grid.
        var filtered = Sensors.Where(BoolFunc).ToList();
        foreach (var sensorwm in filtered)
            sensorwm.AddValueChangedHandler(OnSensorValueChanged);

        UpdateGraphs();
    }

    private void UpdateGraphs() {
        var s = Sensors.Where(IsVisibleSensor).ToList();
        int count = s.Count;


        // The pool grows to the visible count; for 5 visible sensors and 3 pooled graphs, 2 new
        // ones are created.
        if (count > graphctrVm.Count) {
            int missing = count - graphctrVm.Count;
            for (int i = 0; i < missing; i++)
                graphctrVm.Add(_oxyApplication.CreateGraphPairViewModel());
        }


        if (OxyGraphSingleLineUserControlViewModels.Count < count)
            for (int i = OxyGraphSingleLineUserControlViewModels.Count; i < count; i++) {
                var gphctrlHypFanCLC = graphctrVm[i];
                OxyGraphSingleLineUserControlViewModels.Add(gphctrlHypFanCLC);
            }

        // Removing at index count repeatedly trims the tail; with 7 shown and count 4, RemoveAt(4)
        // runs 3 times and drops old entries 4, 5 and 6.
        if (OxyGraphSingleLineUserControlViewModels.Count > count) {
            var length = OxyGraphSingleLineUserControlViewModels.Count - count;
            for (int i = 0; i < length; i++) {
                OxyGraphSingleLineUserControlViewModels.RemoveAt(count);
            }
        }

        // Sensors are reassigned on every pass, so a reused graph may move to another sensor when
        // the filtered list changes.
        for (int i = 0; i < count; i++)
            OxyGraphSingleLineUserControlViewModels[i].Sensor = s[i];

        GetAndSetGraphsPerRowCountAndGraphsCountToShow();
        // Pooled graphs outside the shown collection get false, so hidden graphs stop updating
        // even while DoUpdate is true.
        foreach (var oxyVm in graphctrVm)
            // Only active graph views get updated
            oxyVm.DoUpdate = OxyGraphSingleLineUserControlViewModels.Contains(oxyVm) && DoUpdate;
    }

    /// <summary>
    /// Sets the GraphsPerRow to the best suitable value
    /// </summary>
    private void GetAndSetGraphsPerRowCountAndGraphsCountToShow() {
        GraphsPerRow = GetGraphsPerRowCount();
    }

    /// <summary>
    /// 2 or 3 graphs always give 2 columns. From 4 graphs on, it starts from GetRowColumnCount and
    /// drops a column while each would be under 300 wide. For example, width 800 with 10 graphs
    /// starts at 3, gets 266, and settles on 2 at 400.
    /// </summary>
    private int GetGraphsPerRowCount() {
        if (ControlWidth == 0)
            // This is the best value that can be calculated
            return 1;
        int c = OxyGraphSingleLineUserControlViewModels.Count;
        if (c < 2) return 1;
        if (c < 4) return 2;
        int gprc = GetRowColumnCount();
        for (int gpw = ControlWidth / gprc;
             gpw < 300 && gprc > 1;
             gprc--, gpw = ControlWidth / gprc) { }

        return gprc;
    }

    /// <summary>
    /// Maps 1 graph to 1, up to 6 to 2, up to 12 to 3, and more to 4; the caller only uses it for 4
    /// or more graphs.
    /// </summary>
    private int GetRowColumnCount() {
        int c = OxyGraphSingleLineUserControlViewModels.Count;

        switch (c) {
            case 1: return 1;

            case var x when x <= 6:
                return 2;

            case var x when x <= 12:
                return 3;

            default:
                return 4;
        }
    }


    private bool BoolFunc(ISensorItem arg) =>
        FilterSensorClass == SensorClass.All || arg.SensorClass == FilterSensorClass;

    private bool IsVisibleSensor(ISensorItem arg) =>
        arg.IsEnabled && (FilterSensorClass == SensorClass.All || arg.SensorClass == FilterSensorClass);
}
