/*
 * Drives a single OxyPlot area chart for one sensor. The constructor builds the plot model with a
 * y axis and a hidden x axis spanning a trailing time window. It also subscribes to the collector
 * context's graph tick and pause events, to the localizer and to the app settings. Assigning
 * Sensor replaces the series with one built from the sensor's real-time points. On each graph
 * tick, while DoUpdate is true, new points are appended, old ones trimmed and the axes rescaled,
 * and the plot is invalidated unless paused. ResetMinMaxValues stops updates and detaches the
 * collector and settings handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using GarteVio.Providers.Icons;
using SelneVel.Helpers;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

public sealed class SensorPlotViewModel : NotifyPropertyChangedBase, ISensorGraphViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer _localizer;
    private readonly CollectorContext _collectorContext;
    private readonly SettingsProvider _settingsProvider;
    private readonly RelayCommand _testCommand;

    #region Constructor

    public SensorPlotViewModel(
        CollectorContext collectorContext,
        ILocalizer localizer,
        SettingsProvider settingsProvider)
    {
        // UnbindAll removes OxyPlot's default mouse and keyboard bindings, so the chart does not
        // respond to pan, zoom or tracker input.
        _plotController = new PlotController();
        _plotController.UnbindAll();

        _localizer = localizer;
        _settingsProvider = settingsProvider;
        _collectorContext = collectorContext;

        // Create plot
        PlotModel = CreatePlotModel();

        // Language changes raise a single resolved property name; see LocalizerOnPropertyChanged.
        _localizer.PropertyChanged += LocalizerOnPropertyChanged;

        // Unlike the localizer subscription, these are removed again in ResetMinMaxValues.
        collectorContext.GraphTick += CollectorContextOnGraphTick;
        collectorContext.Paused += CollectorContextOnPaused;

        // Skin changes rebuild the series, so the background and colors follow the theme.
        _settingsProvider.GetSettings().PropertyChanged += SettingsOnPropertyChanged;

        // The command runs one manual sync pass; see TestCommandRun.
        _testCommand = new RelayCommand(TestCommandRun);
    }

    public RelayCommand TestCommand => _testCommand;

    /// <summary>
    /// Only Skin changes matter here; they recolor the background and rebuild the series.
    /// </summary>
    private void SettingsOnPropertyChanged(object sender, PropertyChangedEventArgs args)
    {
        if (args.PropertyName == nameof(AppSettings.Skin))
            UpdateModelWithSensorData();
    }

    /// <summary>
    /// Once set, Refresh does nothing and plot updates keep syncing data but skip invalidation.
    /// </summary>
    private void CollectorContextOnPaused(object sender, EventArgs e)
    {
        _isPaused = true;
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Read-only public access to the same model that the private PlotModel property sets with
    /// change notification.
    /// </summary>
    public PlotModel Model => _plotModel;

    private ViewResolvingPlotModel PlotModel
    {
        get => _plotModel;
        set => this.SetReference(ref _plotModel, value, null, StringResolver.ResolveString(-406624699));
    }

    public PlotController PlotController => _plotController;

    public SolidColorBrush TitleBackgroundColorBrush
    {
        get => _titleBackgroundColorBrush;
        private set => this.SetReference(ref _titleBackgroundColorBrush, value, null, StringResolver.ResolveString(-406624621));
    }

    public ISensorItem Sensor
    {
        get => _sensor;
        set
        {
            // A new sensor also raises DeviceName, SensorName and SensorValueStr, then rebuilds
            // the series; assigning the same sensor again does nothing.
            if (!this.SetReference(ref _sensor, value, new[] { nameof(DeviceName), nameof(SensorName), nameof(SensorValueStr) }, nameof(Sensor)))
                return;

            UpdateModelWithSensorData();
        }
    }

    /// <summary>
    /// Gates graph-tick updates; switching it on redraws at once instead of waiting for the next
    /// tick.
    /// </summary>
    public bool DoUpdate
    {
        get => _doUpdate;
        set
        {
            if (!this.SetStruct(ref _doUpdate, value, null, nameof(DoUpdate)))
                return;

            if (_doUpdate)
                UpdatePlot();
        }
    }

    /// <summary>
    /// Floor for the y-axis maximum, applied directly to the axis here. UpdateAxis keeps it unless
    /// the data peak exceeds it: with 50 and a peak of 80 the maximum becomes 88, with a peak of 40
    /// it stays 50.
    /// </summary>
    public double YAxisMinimumMaxValue
    {
        get => _yAxisMinimumMaxValue;
        set
        {
            if (!this.SetStruct(ref _yAxisMinimumMaxValue, value, null, nameof(YAxisMinimumMaxValue)))
                return;

            _yAxis.Maximum = value;
        }
    }

    /// <summary>
    /// Builds a three-part text from localized labels and the sensor's minimum, maximum and average
    /// strings; it requires a sensor to be assigned.
    /// </summary>
    public string Tooltip => _localizer[StringResolver.ResolveString(-406624362)] + StringResolver.ResolveString(-406624341) + _sensor.MinValueStr
                             + StringResolver.ResolveString(-406586408) + _localizer[StringResolver.ResolveString(-406624335)] + StringResolver.ResolveString(-406624341) + _sensor.MaxValueStr
                             + StringResolver.ResolveString(-406586408) + _localizer[StringResolver.ResolveString(-406624302)] + StringResolver.ResolveString(-406624341) + _sensor.AvgValueStr;

    /// <summary>
    /// These pass-throughs require Sensor to be set.
    /// </summary>
    public string DeviceName => Sensor.DeviceName;

    public string SensorName => Sensor.Name;

    public string SensorValueStr => Sensor.ValueStr;

    /// <summary>
    /// The setter raises no notification; ResetMinMaxValues raises IconKind explicitly.
    /// </summary>
    public LandaraPackIconKind IconKind
    {
        get => _IconKind;
        private set => _IconKind = value;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Same as assigning Sensor.
    /// </summary>
    public void UpdateSensor(ISensorItem sensorClass)
    {
        Sensor = sensorClass;
    }

    /// <summary>
    /// Skipped entirely while paused. Otherwise the redraw is marshalled to the UI thread with
    /// false, so OxyPlot repaints without re-reading series data.
    /// </summary>
    public void Refresh()
    {
        if (_isPaused) return;

        UiDispatcher.RunOnUiThread(() => Model.InvalidatePlot(false));

        RaisePropertyChanged2(StringResolver.ResolveString(-406625193));
    }

    #endregion

    #region Private methods

    /// <summary>
    /// The background is recolored even with no sensor. With one, the series is replaced, then the
    /// icon, point data and axes, and colors are refreshed.
    /// </summary>
    private void UpdateModelWithSensorData()
    {
        Model.Background = ColorPalette.GetOxyAccentColor(_settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
        if (Sensor == null)
            return;

        // CreateSeries refreshes the colors before reading them, so the new series uses the
        // current skin.
        AreaSeries series = CreateSeries(Sensor);

        PlotModel.Series.Clear();
        PlotModel.Series.Add(series);

        UpdateSensorIcon();

        UpdatePlot();

        UpdateLabels();
    }

    private ViewResolvingPlotModel CreatePlotModel()
    {
        // The x range is anchored at the current window time so the empty chart already shows the
        // trailing window, e.g. now = 500 gives 400 to 500.
        double now = SensorViewModel.WindowSeconds();

        String seriesLightGreyColor = StringResolver.ResolveString(-406624731);
        String textColorBrushColor = StringResolver.ResolveString(-406624747);
        // Defaults come from resolved strings and are overwritten by any merged resource
        // dictionary defining the keys; later dictionaries win because the loop keeps overwriting.
        if (Application.Current?.Resources.MergedDictionaries != null)
            foreach (var resourceDictionary in Application.Current.Resources.MergedDictionaries)
            {
                if (resourceDictionary["SeriesLightGrey"] != null)
                    seriesLightGreyColor = resourceDictionary["SeriesLightGrey"].ToString();

                if (resourceDictionary["WindowTextBrushColor"] != null)
                    textColorBrushColor = resourceDictionary["WindowTextBrushColor"].ToString();
            }

        var plotModel = new ViewResolvingPlotModel
        {
            Background = ColorPalette.GetOxyAccentColor(_settingsProvider.GetSettings().Skin == SkinEnum.Garlelix),
            PlotAreaBorderThickness = new OxyThickness(0),
            TextColor = OxyColor.Parse(textColorBrushColor),
            TitleFontSize = 11,
        };

        // The y axis runs from 0 to YAxisMinimumMaxValue, which is 0 unless set beforehand;
        // UpdateAxis rescales it once data arrive.
        _yAxis = new LinearAxis
        {
            Position = AxisPosition.Left,
            IsAxisVisible = true,
            IntervalLength = 20,
            MajorGridlineStyle = LineStyle.Solid,
            MajorGridlineColor = OxyColor.Parse(seriesLightGreyColor),
            TickStyle = TickStyle.None,
            AxislineStyle = LineStyle.None,
            Minimum = 0,
            Maximum = YAxisMinimumMaxValue
        };
        plotModel.Axes.Add(_yAxis);

        // The x axis is hidden; it only defines the visible time window.
        _xAxis = new LinearAxis
        {
            IsAxisVisible = false,
            Position = AxisPosition.Bottom,
            Minimum = now - _secondsToShow,
            Maximum = now,
            AxislineStyle = LineStyle.Solid,
            TextColor = OxyColors.Transparent,
            TickStyle = TickStyle.None
        };

        plotModel.Axes.Add(_xAxis);

        // During construction Sensor is still null, so the model is returned without a series.
        if (Sensor == null) return plotModel;


        AreaSeries firstSeries = CreateSeries(Sensor);
        PlotModel.Series.Clear();
        PlotModel.Series.Add(firstSeries);

        return plotModel;
    }

    /// <summary>
    /// Colors are derived from the sensor class and whether the skin is Garlelix. The brush
    /// notifies the view, while the two OxyColor fields are only read by CreateSeries.
    /// </summary>
    private void UpdateLabels()
    {
        if (Sensor == null)
            return;

        TitleBackgroundColorBrush = ColorPalette.CreateThemedBrush((int)Sensor.SensorClass, _settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);

        _titleTextColor = ColorPalette.ParseOxyColor((int)Sensor.SensorClass, _settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
        
        _seriesColor = ColorPalette.ParseOxyThemedColor((int)Sensor.SensorClass, _settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
    }

    /// <summary>
    /// Line color and fill come from UpdateLabels. Color2 is transparent and Points2 is a zero
    /// baseline at each X, so the area fills from the data down to y = 0.
    /// </summary>
    private AreaSeries CreateSeries(ISensorItem sensor)
    {
        UpdateLabels();

        var series = new AreaSeries
        {
            Tag = sensor,
            Color = _titleTextColor,
            Fill = _seriesColor,
            Color2 = OxyColor.Parse("#00000000"),
            EdgeRenderingMode = EdgeRenderingMode.PreferSpeed
        };
        series.Points.AddRange(sensor.OxyRealTimePoints);

        foreach (var p in series.Points)
            series.Points2.Add(new DataPoint(p.X, 0));

        return series;
    }

    /// <summary>
    /// Slides the x window to end at the newest point, e.g. a last X of 250 shows 150 to 250. The y
    /// minimum is 0 unless the data go negative, in which case it follows the lowest value.
    /// </summary>
    private void UpdateAxis(AreaSeries series)
    {
        if (series.Points.Count == 0)
            return;

        _xAxis.Maximum = series.Points.Last().X;
        _xAxis.Minimum = series.Points.Last().X - _secondsToShow;

        double minY = series.Points.Min(a => a.Y);
        _yAxis.Minimum = minY > 0 ? 0 : minY;

        // Yes/no sensors get a 0 to 1 axis with symbol labels and an effectively unbounded
        // interval length.
        if (Sensor.IsYesNo)
        {
            _yAxis.Maximum = 1;
            _yAxis.LabelFormatter = TrueFalseLabelFormatter;
            _yAxis.IntervalLength = double.MaxValue;
        }
        else
        {
            _yAxis.LabelFormatter = null;
            _yAxis.IntervalLength = 60;

            // Usage sensors and percent units are pinned to 0 to 100.
            if (Sensor.SensorClass == SensorClass.Usage || Sensor.Unit == "%")
            {
                _yAxis.Maximum = 100;
            }
            else
            {
                try
                {
                    double maxY = series.Points.Max(a => a.Y);
                    // Adds 10% headroom above the peak unless the configured floor is already
                    // larger.
                    _yAxis.Maximum = YAxisMinimumMaxValue > maxY ? YAxisMinimumMaxValue : maxY * 1.1;
                }
                catch
                {
                    // ignored
                }
            }
        }
    }
    /// <summary>
    /// Values below 0.5 get the first symbol, all others the second.
    /// </summary>
    private static string TrueFalseLabelFormatter(double value)
    {
        return value < 0.5 ? "🔥" : "❄️";
    }

    /// <summary>
    /// Syncs the series points first, then the axes, so the x window follows the newest point. Data
    /// are synced even while paused; only invalidation is skipped.
    /// </summary>
    private void UpdatePlot()
    {
        if (PlotModel.Series.Count == 0)
            return;

        AreaSeries series = (AreaSeries)PlotModel.Series[0];

        Update(series);

        UpdateAxis(series);

        if (_isPaused)
            return;

        PlotModel.InvalidatePlot(true);
    }

    /// <summary>
    /// Merges the sensor's point list into the series incrementally. Points older than the sensor's
    /// oldest X are dropped. An emptied series is refilled with every sensor point; otherwise only
    /// points newer than the series' last X are appended, each with a zero baseline point. Example:
    /// series X 1..10 and sensor X 4..12 give series 4..12.
    /// </summary>
    private void Update(AreaSeries series)
    {
        try
        {
            List<DataPoint> sensorPoints = ((ISensorItem)series.Tag).OxyRealTimePoints;

            // A null or empty sensor list leaves the series as it is.
            if (sensorPoints == null || sensorPoints.Count == 0) return;

            double oldestX = sensorPoints.Min(c => c.X);
            series.Points.RemoveAll(c => c.X < oldestX);
            series.Points2.RemoveAll(c => c.X < oldestX);

            if (series.Points.Count == 0)
            {
                foreach (DataPoint p in sensorPoints)
                {
                    series.Points.Add(p);
                    series.Points2.Add(new DataPoint(p.X, 0));
                }

                return;
            }

            double maxOfSeries = series.Points.Max(e => e.X);

            IEnumerable<DataPoint> newPoints = sensorPoints.Where(f => f.X > maxOfSeries);

            foreach (DataPoint p in newPoints)
            {
                series.Points.Add(p);
                series.Points2.Add(new DataPoint(p.X, 0));
            }
        }
        catch
        {
            // ignored
        }
    }

    private void UpdateSensorIcon()
    {
        // System and unlisted device types fall back to the Other icon.
        switch (Sensor.DeviceType)
        {
            case DeviceType.Cpu:
                IconKind = LandaraPackIconKind.Cpu;
                break;
            case DeviceType.Memory:
                IconKind = LandaraPackIconKind.Memory;
                break;
            case DeviceType.Gpu:
                IconKind = LandaraPackIconKind.Gpu;
                break;
            case DeviceType.Motherboard:
                IconKind = LandaraPackIconKind.Motherboard;
                break;
            case DeviceType.Storage:
                IconKind = LandaraPackIconKind.Storage;
                break;
            case DeviceType.Other:
                IconKind = LandaraPackIconKind.Other;
                break;
            case DeviceType.System:
                IconKind = LandaraPackIconKind.Other;
                break;
            default:
                IconKind = LandaraPackIconKind.Other;
                break;
        }
    }

    #endregion

    #region Data fields

    private ISensorItem _sensor;
    private readonly PlotController _plotController;
    private ViewResolvingPlotModel _plotModel;
    private SolidColorBrush _titleBackgroundColorBrush;

    private bool _isPaused;
    /// <summary>
    /// Width of the visible window in x-axis units, used both at creation and when sliding the
    /// window.
    /// </summary>
    private readonly int _secondsToShow = 100;
    private double _yAxisMinimumMaxValue;

    private bool _doUpdate;
    private LinearAxis _xAxis;
    private LinearAxis _yAxis;
    private LandaraPackIconKind _IconKind;
    private OxyColor _seriesColor;
    private OxyColor _titleTextColor;

    #endregion

    #region Public members

    /// <summary>
    /// Raises IconKind, stops tick-driven updates and detaches the collector and settings handlers;
    /// the localizer handler stays attached.
    /// </summary>
    public void ResetMinMaxValues()
    {
        RaisePropertyChanged2(nameof(IconKind));

        DoUpdate = false;

        _collectorContext.GraphTick -= CollectorContextOnGraphTick;
        _collectorContext.Paused -= CollectorContextOnPaused;

        _settingsProvider.GetSettings().PropertyChanged -= SettingsOnPropertyChanged;
    }

    /// <summary>
    /// Ignored until DoUpdate is true; otherwise updates the plot and refreshes the current value
    /// text.
    /// </summary>
    private void CollectorContextOnGraphTick(object sender, ShutdownEventArgs e)
    {
        if (_doUpdate == false)
            return;

        UpdatePlot();
        RaisePropertyChanged2(StringResolver.ResolveString(-406625193));
        RaisePropertyChanged2(nameof(SensorValueStr));
    }

    #endregion

    /// <summary>
    /// A language change re-raises one resolved property name rather than all properties.
    /// </summary>
    private void LocalizerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(StringResolver.ResolveString(-406624434));
    }

    /// <summary>
    /// Runs the same sync and rescale as UpdatePlot, then forces a black background before
    /// invalidating, unless paused.
    /// </summary>
    private void TestCommandRun(object obj)
    {
        if (PlotModel.Series.Count == 0)
            return;

        AreaSeries a = (AreaSeries)PlotModel.Series[0];
        Update(a);
        UpdateAxis(a);
        PlotModel.Background = OxyColor.Parse("#000000");

        if (_isPaused)
            return;

        PlotModel.InvalidatePlot(true);
    }
}
