/*
 * View model that draws one sensor's recorded values as an OxyPlot area chart and exposes its
 * name, value and summary strings for binding. Setting Sensor, directly or through SetSensor,
 * loads its statistics, picks the icon and warning-level colours, and builds a PlotModel with a
 * left value axis, a bottom time axis and one AreaSeries. Axis bounds are applied afterwards by
 * UpdateYAxeMaxValueImpl from the series points, the range set by SetSize and
 * YAxisMinimumMaxValue. The Model getter rebuilds the chart on every read, and UpdatePngImage
 * renders a fresh one to a bitmap.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using GarteVio.Providers.Icons;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

public sealed class SensorGraphViewModel : ViewModelBase, ISensorGraphViewModel, INotifyPropertyChanged
{
    private bool m_DoUpdate;

    private PlotModel m_Model;

    private ISensorData m_Sensor;

    private LinearAxis m_XAxis;

    private LinearAxis m_YAxis;

    /// <summary>
    /// Lower bound for the top of the Y axis: UpdateModelImpl uses it whenever it exceeds the
    /// largest plotted value; it is 0 until set.
    /// </summary>
    private double m_YAxisMinimumMaxValue;

    private readonly OxyPlot.PlotController m_PlotController;

    private SolidColorBrush m_TitleBackgroundColorBrush;

    private OxyColor m_OwnerSeriesColor;

    private OxyColor m_OwnerSeriesFillColor;

    private SensorReadings m_Stats;

    private BitmapSource m_PngImage;

    private bool m_ShowFillColor;

    private readonly IStorageProvider m_StorageProvider;

    private GarteVio.Providers.Icons.LandaraPackIconKind m_IconKind;
    /// <summary>
    /// -1 means no range is set. SetSize sets both bounds, and UpdateModelImpl maps exactly -1 to
    /// the full X span.
    /// </summary>
    private int m_DurationStart = -1;

    private int m_DurationEnd = -1;

    public SensorGraphViewModel(IStorageProvider storageProvider)
    {
        m_StorageProvider = storageProvider;
        m_PlotController = new OxyPlot.PlotController();
        // UnbindAll removes OxyPlot's default mouse and keyboard bindings, so the chart does not
        // pan, zoom or track on input.
        m_PlotController.UnbindAll();
    }

    /// <summary>Gets or sets FillColor</summary>
    public bool ShowFillColor
    {
        get
        {
            return m_ShowFillColor;
        }
        set
        {
            m_ShowFillColor = value;
        }
    }

    public BitmapSource PngImage
    {
        get
        {
            return m_PngImage;
        }
        private set
        {
            SetReferenceProperty(ref m_PngImage, value);
        }
    }

    /// <summary>Gets the plot model</summary>
    public PlotModel Model
    {
        get
        {
            // Each read builds a new PlotModel, drops the old one and then applies axis bounds;
            // the field is written directly, so no change notification is raised.
            m_Model = CreateModel();
            UpdateYAxeMaxValueImpl();
            return m_Model;
        }
        protected set
        {
            SetReferenceProperty(ref m_Model, value);
        }
    }

    public PlotController PlotController
    {
        get
        {
            return m_PlotController;
        }
    }

    /// <summary>
    /// Gets or sets TitleBackgroundColorBrush
    /// </summary>
    public SolidColorBrush TitleBackgroundColorBrush
    {
        get
        {
            return m_TitleBackgroundColorBrush;
        }

        private set
        {
            SetReferenceProperty(ref m_TitleBackgroundColorBrush, value);
        }
    }

    public ISensorData Sensor
    {
        get
        {
            return m_Sensor;
        }

        set
        {
            m_Sensor = value;
            // Order matters: statistics and colours must be in place before CreateModel runs, and
            // a null sensor throws here at GetSamples.
            m_Stats = m_Sensor.GetSamples();
            SetIconKind();
            UpdateColors();
            Model = CreateModel();
            // This reads the Model getter, so the plot invalidated here is a further rebuilt model
            // rather than the one assigned on the line above.
            Model.InvalidatePlot(true);
            RaisePropertyChanged(nameof(Sensor));
            RaisePropertyChanged(nameof(SensorValueStr));
            RaisePropertyChanged(nameof(Tooltip));
        }
    }

    /// <summary>Gets or sets DoUpdate</summary>
    public bool DoUpdate
    {
        get
        {
            return m_DoUpdate;
        }
        set
        {
            // Axis bounds are recomputed before the flag is stored. This needs a model built by an
            // earlier Sensor assignment or Model read, because UpdateYAxeMaxValueImpl reads
            // m_Model.
            if (value)
            {
                UpdateYAxeMaxValueImpl();
            }
            SetProperty(ref m_DoUpdate, value);
        }
    }

    public double YAxisMinimumMaxValue
    {
        get
        {
            return m_YAxisMinimumMaxValue;
        }

        set
        {
            m_YAxisMinimumMaxValue = value;
            // m_YAxis exists only after CreateModel has run, so setting this earlier throws; later
            // rebuilds also read this value as the axis maximum.
            m_YAxis.Maximum = value;
            RaisePropertyChanged(nameof(YAxisMinimumMaxValue));
        }
    }

    /// <summary>
    /// Gets the tool tip.
    /// </summary>
    public string Tooltip
    {
        get
        {
            return $"Min: {Sensor.MinValueStr}, Max: {Sensor.MaxValueStr}";
        }
    }

    public string FullName
    {
        get
        {
            return Sensor.DeviceName + " - " + Sensor.Name;
        }
    }

    public string SensorName
    {
        get
        {
            return Sensor.Name;
        }
    }

    public string SensorValueStr
    {
        get
        {
            return Sensor.ValueStr;
        }
    }

    /// <summary>
    /// The three statistics strings come from m_Stats: this one from FormatCurrent, the next from
    /// FormatMinimum and the third from FormatMaximum, so they follow the range last chosen by
    /// SetSize or the Sensor setter.
    /// </summary>
    public string SensorMinValueStr
    {
        get
        {
            return m_Stats.FormatCurrent();
        }
    }

    public string SensorMaxValueStr
    {
        get
        {
            return m_Stats.FormatMinimum();
        }
    }

    public string SensorAvgValueStr
    {
        get
        {
            return m_Stats.FormatMaximum();
        }
    }

    public void SetSize(int start, int end)
    {
        m_DurationStart = start;
        m_DurationEnd = end;
        // Any negative bound selects all samples for the statistics, but UpdateModelImpl treats
        // only -1 as unset. SetSize(-1, 300) keeps full statistics and draws X from 0 to 300,
        // while SetSize(60, 300) limits both the statistics and the axis to 60..300. Nothing is
        // redrawn here; the bounds apply at the next UpdateYAxeMaxValueImpl.
        if (m_DurationStart < 0 || m_DurationEnd < 0)
        {
            m_Stats = m_Sensor.GetSamples();
        }
        else
        {
            m_Stats = m_Sensor.GetSamples(start, end);
        }
    }

    public LandaraPackIconKind IconKind
    {
        get
        {
            return m_IconKind;
        }

        private set
        {
            m_IconKind = value;
        }
    }

    public void SetSensor(ISensorData sensor, bool showFillColor)
    {
        // ShowFillColor is set first so the series built during the Sensor assignment uses it; the
        // model is then built once more.
        ShowFillColor = showFillColor;
        Sensor = sensor;
        Model = CreateModel();
    }

    /// <summary>
    /// Also updates the plot of this object.
    /// </summary>
    public void Refresh()
    {
        // The invalidation runs on the UI thread through the Model getter, which rebuilds the
        // chart first.
        UiDispatcher.InvokeOnMainThread(UpdateModelImpl);
        RaisePropertyChanged(ResourceStrings.GetString(1375865626));
    }

    public void UpdatePngImage(int w, int h)
    {
        // A fresh model with its axis bounds applied is rendered at w by h through OxyPlot's WPF
        // PNG exporter; assigning PngImage raises the change notification.
        m_Model = CreateModel();
        UpdateYAxeMaxValueImpl();
        OxyPlot.Wpf.PngExporter export = new OxyPlot.Wpf.PngExporter()
        {
            Width = w,
            Height = h
        };
        PngImage = export.ExportToBitmap(m_Model);
    }

    private PlotModel CreateModel()
    {
        bool isDark = m_StorageProvider.Settings().Skin == SkinEnum.Garlelix;
        // The Garlelix skin selects dark colors. NaN margins are sized by OxyPlot, with only the
        // right margin fixed at 15. The X axis runs from 0 to the last recorded X, so the sensor
        // needs at least one recorded value.
        var plotModel1 = new PlotModel
        {
            Background = ChartThemes.GetContrColorOxyPlot(isDark),
            PlotAreaBorderThickness = new OxyThickness(0),
            TextColor = OxyColor.Parse("#ccc"),
            TitleFontSize = 11,
            PlotMargins = new OxyThickness(double.NaN, double.NaN, 15, double.NaN)
        };

        // Value Axe (left)
        m_YAxis = new LinearAxis
        {
            Position = AxisPosition.Left,
            IsAxisVisible = true,
            IntervalLength = 20,
            MajorGridlineStyle = LineStyle.Solid,
            MajorGridlineColor = OxyColor.Parse(ResourceStrings.GetString(1375865036)),
            TickStyle = TickStyle.None,
            AxislineStyle = LineStyle.None,
            Minimum = 0,
            Maximum = YAxisMinimumMaxValue
        };
        // The axis is kept in m_YAxis so UpdateModelImpl and YAxisMinimumMaxValue can change its
        // bounds after creation.
        plotModel1.Axes.Add(m_YAxis);

        // Time axe (bottom)
        m_XAxis = new LinearAxis
        {
            IsAxisVisible = true,
            Position = AxisPosition.Bottom,
            Minimum = 0,
            Maximum = Sensor.RecordedValues.ToList().Last().X,
            AxislineStyle = LineStyle.None,
            TickStyle = TickStyle.None,
            LabelFormatter = ValueFormatter.FormatDuration
        };
        plotModel1.Axes.Add(m_XAxis);

        var s1 = CreateSerie(Sensor);

        plotModel1.Series.Add(s1);

        return plotModel1;
    }

    /// <summary>
    /// Updates the colors.
    /// </summary>
    private void UpdateColors()
    {
        bool isDark = m_StorageProvider.Settings().Skin == SkinEnum.Garlelix;
        // The sensor class is cast to an int warning level, which selects the title brush and the
        // series line and fill colours for the current skin.
        TitleBackgroundColorBrush = ChartThemes.GetBrushByWarningLevel((int)Sensor.SensorClass, isDark);

        m_OwnerSeriesColor = ChartThemes.GetOxyColorByWarningLevel((int)Sensor.SensorClass, isDark);
        m_OwnerSeriesFillColor = ChartThemes.GetOxyFillColorByWarningLevel((int)Sensor.SensorClass, isDark);
    }

    private AreaSeries CreateSerie(ISensorData s)
    {
        // Colours are reloaded so the series follows the current skin even when only the model is
        // rebuilt.
        UpdateColors();

        OxyColor c = m_OwnerSeriesColor;
        OxyColor c2 = m_OwnerSeriesFillColor;
        // The fill is transparent when ShowFillColor is off, leaving only the line; Color2 styles
        // the baseline series.
        var areaSerie = new AreaSeries
        {
            Tag = s,
            Color = c,
            Fill = ShowFillColor ? c2 : OxyColors.Transparent,
            Color2 = OxyColor.Parse("#40404040")
        };
        areaSerie.Points.AddRange(s.RecordedValues.ToList());

        // Points2 repeats every X at Y = 0, so the area is filled between the curve and the zero
        // line.
        foreach (DataPoint x in areaSerie.Points)
        {
            areaSerie.Points2.Add(new DataPoint(x.X, 0));
        }

        return areaSerie;
    }

    private void UpdateModelImpl(AreaSeries s)
    {
        // Update X Axe
        m_XAxis.Maximum = m_DurationEnd == -1 ? s.Points.Last().X : m_DurationEnd;
        // With no range set, X runs from 0 to the last point's X; otherwise it runs from
        // m_DurationStart to m_DurationEnd, and each bound falls back independently when it is -1.
        m_XAxis.Minimum = m_DurationStart == -1 ? 0 : m_DurationStart;

        // Update Y Axe
        var min = s.Points.Min(a => a.Y);
        // The Y axis starts at 0 unless a point is negative: points with Y values -3, 5 and 12 put
        // the bottom at -3.
        m_YAxis.Minimum = min > 0 ? 0 : min;
        var max = s.Points.Max(@as => @as.Y);
        // If YAxisMinimumMaxValue is above the largest point it becomes the top, for example 100
        // against a maximum of 12. Otherwise the top is the statistics' GetMinimum result plus 10
        // %, so 20 gives 22.
        m_YAxis.Maximum = YAxisMinimumMaxValue > max ? YAxisMinimumMaxValue : m_Stats.GetMinimum() * 1.10;
    }

    private void UpdateModelImpl()
    {
        Model.InvalidatePlot(false);
    }

    private void UpdateYAxeMaxValueImpl()
    {
        // CreateModel adds exactly one AreaSeries, so the first series is taken and cast; passing
        // true makes OxyPlot reload the series data as well as redraw.
        var c = m_Model.Series[0];
        var a = (AreaSeries)c;
        UpdateModelImpl(a);

        m_Model.InvalidatePlot(true);
    }

    private void SetIconKind()
    {
        // System and any unlisted device type fall back to the Other icon; the private IconKind
        // setter raises no change notification.
        switch (Sensor.DeviceType)
        {
            case DeviceType.Cpu:
                IconKind = GarteVio.Providers.Icons.LandaraPackIconKind.Cpu;
                break;
            case DeviceType.Memory:
                IconKind = GarteVio.Providers.Icons.LandaraPackIconKind.Memory;
                break;
            case DeviceType.Gpu:
                IconKind = GarteVio.Providers.Icons.LandaraPackIconKind.Gpu;
                break;
            case DeviceType.Motherboard:
                IconKind = GarteVio.Providers.Icons.LandaraPackIconKind.Motherboard;
                break;
            case DeviceType.Storage:
                IconKind = GarteVio.Providers.Icons.LandaraPackIconKind.Storage;
                break;
            case DeviceType.Other:
                IconKind = GarteVio.Providers.Icons.LandaraPackIconKind.Other;
                break;
            case DeviceType.System:
                IconKind = GarteVio.Providers.Icons.LandaraPackIconKind.Other;
                break;
            default:
                IconKind = GarteVio.Providers.Icons.LandaraPackIconKind.Other;
                break;
        }
    }
}
