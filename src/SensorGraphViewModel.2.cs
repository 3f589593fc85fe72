/*
 * Draws one sensor's recorded values as an OxyPlot area chart and fits the axes to an optional
 * time window. Setting Sensor rebuilds the statistics, icon, colors and plot. The Model getter
 * builds a new PlotModel from the current recorded points on each read and then fits the axes
 * through SetValidModelValues. SetMinMaxSec narrows the statistics and the x-axis range, and Move
 * renders a freshly built model into PngImage. Sensor must be set before Model, Move or the text
 * properties are read, because they all dereference it.
 */
using System.Windows.Media.Imaging;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using GarteVio.Providers.Icons;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Wpf;
using System.Linq;
using System.Windows.Media;
using GarteVio.Extensions.Statistic;
using OxyPlot.Series;

public sealed class SensorGraphViewModel : NotifyPropertyChangedBase, ISensorGraphViewModel2
{
    private bool _doUpdate;
    private PlotModel _model;
    private ISensor _sensor;
    private LinearAxis _yAxis;
    private LinearAxis _xAxis;
    /// <summary>
    /// This is the lowest allowed y-axis maximum: it is used as the maximum while every data point
    /// stays below it.
    /// </summary>
    private double _yAxisMinimumMaxValue;
    private readonly PlotController _myPlotController;
    private SolidColorBrush _titleBackgroundColorBrush;
    /// <summary>
    /// A value of -1 means no window. The axis code checks for exactly -1, while SetMinMaxSec
    /// treats any negative value as no window for the statistics.
    /// </summary>
    private int _minSec = -1;
    private int _maxSec = -1;
    private OxyColor _currentAreaSeriesLineColor;
    private OxyColor _currentAreaSeriesFillColor;
    /// <summary>
    /// Holds statistics over the whole recording or over the seconds window, depending on the last
    /// call to SetMinMaxSec.
    /// </summary>
    private RankValues _displaySensorStatistics;
    private BitmapSource _pngImage;
    private bool _showFillColor;
    private readonly SettingsProvider _settingsProvider;
    private LandaraPackIconKind _iconKind;

    public SensorGraphViewModel(SettingsProvider settingsProvider)
    {
        _settingsProvider = settingsProvider;

        _myPlotController = new PlotController();
        // With every default binding removed, the plot ignores the mouse and keyboard, so the user
        // cannot pan or zoom.
        _myPlotController.UnbindAll();
    }

    public bool ShowFillColor
    {
        get { return _showFillColor; }
        // This raises no notification and only affects series built after it changes.
        set { _showFillColor = value; }
    }

    //Used for export
    public BitmapSource PngImage
    {
        get => _pngImage;
        private set => SetReference(ref _pngImage, value, null, nameof(PngImage));
    }

    public PlotModel Model
    {
        get
        {
            // Each read replaces _model with a new plot built from the latest data and raises no
            // change. The axes then reflect the window and floor that are current at that moment.
            _model = GetModel();
            SetValidModelValues();
            return _model;
        }
        protected set => SetReference(ref _model, value, null, nameof(Model));
    }

    public PlotController PlotController => _myPlotController;

    public SolidColorBrush TitleBackgroundColorBrush
    {
        get => _titleBackgroundColorBrush;
        private set => SetReference(ref _titleBackgroundColorBrush, value, null, nameof(TitleBackgroundColorBrush));
    }

    public ISensor Sensor
    {
        get => _sensor;
        set
        {
            _sensor = value;
            // This resets the statistics to the whole range and drops any earlier window. _minSec
            // and _maxSec keep their values for the axes.
            _displaySensorStatistics = _sensor.CreateRecordedSeries();
            UpdateIconKind();
            UpdateTitleBackgroundColor();
            UpdateCurrentAreaSeriesLineColor();
            UpdateCurrentAreaSeriesFillColor();
            Model = GetModel();
            Model.InvalidatePlot(true);
            RaisePropertyChanged2(StringResolver.ResolveString(-406624589));
            RaisePropertyChanged2(StringResolver.ResolveString(-406624572));
            RaisePropertyChanged2(StringResolver.ResolveString(-406624555));
        }
    }

    public bool DoUpdate
    {
        get => _doUpdate;
        set
        {
            // Fitting needs an existing _model. It runs before the flag is stored.
            if (value)
                SetValidModelValues();

            SetStruct(ref _doUpdate, value, null, nameof(DoUpdate));
        }
    }

    public double YAxisMinimumMaxValue
    {
        get { return _yAxisMinimumMaxValue; }
        set
        {
            _yAxisMinimumMaxValue = value;
            // _yAxis exists only after a model has been built, so setting this earlier throws
            // NullReferenceException.
            _yAxis.Maximum = value;
            RaisePropertyChanged2(nameof(YAxisMinimumMaxValue));
        }
    }

    public string Tooltip => @"min: " + _sensor.MinValueStr + @", max: " + _sensor.MaxValueStr;
    public string FullName => Sensor.DeviceName + @" / " + Sensor.Name;
    public string SensorName => Sensor.Name;
    public string SensorValueStr => Sensor.ValueStr;
    /// <summary>
    /// These three texts come from the recorded statistics, not from the sensor's live value.
    /// </summary>
    public string SensorMinValueStr => _displaySensorStatistics.GetCurrentText();
    public string SensorMaxValueStr => _displaySensorStatistics.GetBestText();
    public string SensorAvgValueStr => _displaySensorStatistics.GetTotalText();

    public void SetMinMaxSec(int min, int max)
    {
        _minSec = min;
        _maxSec = max;

        // Example: SetMinMaxSec(-1, 60) keeps the statistics on the whole range, but the axes
        // still show 0 to 60, because only _minSec is -1.
        if (_minSec < 0 || _maxSec < 0) //don't account for seconds for the statistics
            _displaySensorStatistics = _sensor.CreateRecordedSeries(); //no parameter or complete time range
        else
            _displaySensorStatistics = _sensor.CreateRecordedSeries(min, max);
    }

    public LandaraPackIconKind IconKind
    {
        get => _iconKind;
        private set => _iconKind = value;
    }

    public void SetSensor(ISensor sensor, bool showFillColor)
    {
        ShowFillColor = showFillColor;
        Sensor = sensor;
        // The Sensor setter has already built a model, so this builds and notifies a second time.
        Model = GetModel();
    }

    public void Reset()
    {
        // The plot is redrawn on the UI thread. The argument false means the series data is not
        // re-read.
        UiDispatcher.RunOnUiThread(DoEventInvoked);
        RaisePropertyChanged2(StringResolver.ResolveString(-406625193));
    }

    public void Move(int exportWidth, int exportHeight)
    {
        _model = GetModel();
        SetValidModelValues();
        // The exported bitmap uses the given pixel size and a model rebuilt with the same fitting
        // as the Model getter.
        var pngExporter = new PngExporter { Width = exportWidth, Height = exportHeight };
        PngImage = pngExporter.ExportToBitmap(_model);
    }

    private PlotModel GetModel()
    {
        // The skin choice sets the background. The NaN plot margins leave those sides to automatic
        // sizing, and only the right margin is fixed at 15.
        var isGarleLixSkin = _settingsProvider.GetSettings().Skin == SkinEnum.Garlelix;

        //General Settings
        var plotModel = new PlotModel
        {
            Background = ColorPalette.GetOxyAccentColor(isGarleLixSkin),
            PlotAreaBorderThickness = new OxyThickness(0),
            TextColor = OxyColor.Parse(@"#A2B5D8"),
            TitleFontSize = 11,
            PlotMargins = new OxyThickness(double.NaN, double.NaN, 15, double.NaN)
        };

        // The y-axis maximum here starts at the floor value, and SetValidModelValues replaces it
        // later.
        _yAxis = new LinearAxis
        {
            Position = AxisPosition.Left,
            IsAxisVisible = true,
            IntervalLength = 20,
            MajorGridlineStyle = LineStyle.Solid,
            MajorGridlineColor = OxyColor.Parse(@"#062F7C"),
            TickStyle = TickStyle.None,
            AxislineStyle = LineStyle.None,
            Minimum = 0,
            Maximum = YAxisMinimumMaxValue
        };

        plotModel.Axes.Add(_yAxis);

        // The x maximum is the last recorded X, so Last() throws when the sensor has no recorded
        // points.
        _xAxis = new LinearAxis
        {
            IsAxisVisible = true,
            Position = AxisPosition.Bottom,
            Minimum = 0,
            Maximum = Sensor.RecordedValues.GetDataPoints().Last().X, //take last recorded value as maximum --> it will always display everything from minimum to maximum
            AxislineStyle = LineStyle.None,
            TickStyle = TickStyle.None,
            LabelFormatter = ValueFormatter.FormatElapsedSeconds
        };

        plotModel.Axes.Add(_xAxis);


        //Series:
        var series = InitializeAreaSeriesFromSensor(Sensor);
        plotModel.Series.Add(series);

        return plotModel;
    }

    private void DoEventInvoked()
    {
        Model.InvalidatePlot(false);
    }

    private void UpdateIconKind()
    {
        //Load Icon:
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

    private void UpdateTitleBackgroundColor()
    {
        TitleBackgroundColorBrush = ColorPalette.CreateThemedBrush((int)Sensor.SensorClass, _settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
    }

    private void UpdateCurrentAreaSeriesLineColor()
    {
        _currentAreaSeriesLineColor = ColorPalette.ParseOxyColor((int)Sensor.SensorClass, _settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
    }

    private void UpdateCurrentAreaSeriesFillColor()
    {
        _currentAreaSeriesFillColor = ColorPalette.ParseOxyThemedColor((int)Sensor.SensorClass, _settingsProvider.GetSettings().Skin == SkinEnum.Garlelix);
    }

    private AreaSeries InitializeAreaSeriesFromSensor(ISensor sensor)
    {
        // Colors are recomputed on every build, so a skin change shows up at the next rebuild.
        UpdateTitleBackgroundColor();
        UpdateCurrentAreaSeriesLineColor();
        UpdateCurrentAreaSeriesFillColor();

        var seriesStart = _currentAreaSeriesLineColor;
        var seriesEnd = _currentAreaSeriesFillColor;

        var areaSeries = new AreaSeries
        {
            Tag = sensor,
            Color = seriesStart,
            Fill = ShowFillColor ? seriesEnd : OxyColors.Transparent,
            Color2 = OxyColor.Parse(@"#A2B5D8")
        };

        // The series is filled from the sensor's data points as they are when this method is
        // called.
        areaSeries.Points.AddRange(sensor.RecordedValues.GetDataPoints());

        //add default from to (0 values) to Points2
        foreach (var dataPoint in areaSeries.Points)
        {
            // Each point gets a matching y = 0 point in Points2, so the area is drawn down to the
            // zero line.
            areaSeries.Points2.Add(new DataPoint(dataPoint.X, 0));
        }

        return areaSeries;
    }

    private void SetAreaSeriesAndAxesFromSensor(AreaSeries areaSeries)
    {
        //update min and max Axes:
        _xAxis.Maximum = _maxSec == -1 ? areaSeries.Points.Last().X : _maxSec;
        // Example: with no window the x-axis runs from 0 to the last point's X. With a window of
        // (30, 90) it runs from 30 to 90.
        _xAxis.Minimum = _minSec == -1 ? 0 : _minSec;

        var minimum = areaSeries.Points.Min(a => a.Y);

        // The minimum is clamped to at most 0. Data ranging from 20 to 80 starts the axis at 0,
        // while data with a low of -5 keeps -5.
        if (minimum > 0) //always keep the min value at min 0, when sensors are being displayed
            minimum = 0;

        _yAxis.Minimum = minimum;

        var dataPointsYAxisValues = areaSeries.Points.Select(a => a.Y);
        var maximum = dataPointsYAxisValues.Max();

        // Example: with a floor of 100 and a data maximum of 80, the axis maximum is 100. With a
        // data maximum of 120, it becomes the statistics' best times 1.1, which is 132 when the
        // best is 120. The best can come from the window even though the data maximum covers all
        // points.
        _yAxis.Maximum = _yAxisMinimumMaxValue > maximum ? _yAxisMinimumMaxValue : _displaySensorStatistics.GetBest() * 1.1;
    }

    private void SetValidModelValues()
    {
        // This expects the first series to be the area series that InitializeAreaSeriesFromSensor
        // added.
        var areaSeries = (AreaSeries)_model.Series[0];
        SetAreaSeriesAndAxesFromSensor(areaSeries);

        _model.InvalidatePlot(true);
    }
}
