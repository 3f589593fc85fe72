/*
 * Drives one live OxyPlot area chart for a single sensor. Setting Sensor builds a fresh series
 * from the sensor's real-time points. Each log tick from the event host then appends newer points
 * and rescales both axes, but only while DoUpdate is true. Background and series colors follow the
 * user's skin setting and are rebuilt whenever Skin changes. After the completed event fires, data
 * is still merged but the plot is no longer invalidated, and Refresh does nothing. ResetGraphRange
 * stops updates and detaches the event-host and settings handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using GarteVio.Providers.Icons;
using GarteVio.Providers.Settings;
using SelneVel.Helpers;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

public sealed class SensorChartViewModel : ViewModelBase, ISensorGraphSingleLineViewModel
{
	private readonly ILocalizationService localizationService;
	private readonly IEventSubscriptionHost eventHost;
	/// <summary>
	/// Mirrors DoUpdate; tick events are ignored while it is false.
	/// </summary>
	private bool updating;
	private ViewResolvingPlotModel plotModel;
	private ISensor currentSensor;
	/// <summary>
	/// Despite its name, this is the hidden bottom axis for X; UpdateTimeAxis slides it to cover
	/// the latest visibleRange units.
	/// </summary>
	private LinearAxis yAxisRelative;
	/// <summary>
	/// The visible left axis for values; UpdateTimeAxis recomputes its range on every data update.
	/// </summary>
	private LinearAxis yAxisAbsolute;
	/// <summary>
	/// Floor for the value-axis maximum of sensors that are neither percent nor yes/no. It is used
	/// when it exceeds the data maximum; otherwise the maximum is the data maximum times 1.1.
	/// </summary>
	private double minimumYMaxValue;
	private readonly PlotController plotController;
	private SolidColorBrush titleBackgroundColorBrush;
	private OxyColor dataSeriesColorOuter;
	private OxyColor dataSeriesColorInner;
	/// <summary>
	/// Set by the completed event; afterwards UpdateData skips InvalidatePlot and Refresh returns
	/// at once.
	/// </summary>
	private bool ended;
	private readonly IStorageProvider settingsProvider;

	/// <summary>
	/// Width of the visible X window; the bottom axis spans the last X minus this value up to the
	/// last X.
	/// </summary>
	private readonly int visibleRange = 100;

	public SensorChartViewModel(IEventSubscriptionHost eventHost, ILocalizationService localizationService, IStorageProvider settingsProvider)
	{
		plotController = new PlotController();
		// Removes OxyPlot's default mouse and keyboard bindings, so the chart does not pan or zoom
		// on input.
		plotController.UnbindAll();

		this.localizationService = localizationService;
		this.settingsProvider = settingsProvider;

		this.eventHost = eventHost;

		PlotModelInstance(InitPlot());

		this.localizationService.PropertyChanged += (sender, e) =>
		{
			// An empty property name tells WPF bindings that every property changed, so localized
			// text such as Tooltip is read again.
			OnPropertyChanged(string.Empty);
		};

		eventHost.AddLogHandler(SysInfoAggregatorOnSysInfoAggregationElapsed);
		eventHost.AddCompletedHandler(SysInfoAggregatorOnSysInfoAggregationEnded);
		this.settingsProvider.Settings().PropertyChanged += UserSettingsOnPropertyChanged;

		TestCommand = new RelayCommand(TestAction);
	}

	public RelayCommand TestCommand { get; }

	private void UserSettingsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// A skin change rebuilds the series, which re-applies background and series colors.
		if (e.PropertyName == nameof(UserSettings.Skin))
		{
			SetPlot();
		}
	}

	private void SysInfoAggregatorOnSysInfoAggregationEnded(object sender, EventArgs e)
	{
		ended = true;
	}

	public PlotModel Model => plotModel;

	private ViewResolvingPlotModel CurrentPlotModel()
	{
		return plotModel;
	}

	private void PlotModelInstance(ViewResolvingPlotModel value)
	{
		SetProperty(ref plotModel, value);
	}

	public PlotController PlotController => plotController;

	public SolidColorBrush TitleBackgroundColorBrush
	{
		get => titleBackgroundColorBrush;
		private set => SetProperty(ref titleBackgroundColorBrush, value);
	}

	public ISensor Sensor
	{
		get => currentSensor;
		set
		{
			// Also notifies the three display properties derived from the sensor; the plot is
			// rebuilt only when the value actually changed.
			if (!SetProperty(ref currentSensor, value, new[] { nameof(DeviceName), nameof(SensorName), nameof(SensorValueStr) }))
			{
				return;
			}
			SetPlot();
		}
	}

	public bool DoUpdate
	{
		get => updating;
		set
		{
			if (!SetProperty(ref updating, value))
			{
				return;
			}

			// Turning updates back on merges at once any points gathered while paused, instead of
			// waiting for the next tick.
			if (updating)
			{
				UpdateData();
			}
		}
	}

	public double YAxisMinimumMaxValue
	{
		get => minimumYMaxValue;
		set
		{
			if (!SetProperty(ref minimumYMaxValue, value))
			{
				return;
			}

			// Applies the floor right away; UpdateTimeAxis may later replace it with a maximum
			// derived from the data.
			yAxisAbsolute.Maximum = value;
		}
	}

	public string Tooltip
	{
		get
		{
			// Needs a sensor to be set; each line is a localized label followed by the sensor's
			// minimum, maximum or average string.
			return localizationService["Minimum"] + @": " + currentSensor.MinValueStr + Environment.NewLine +
			       localizationService["Maximum"] + @": " + currentSensor.MaxValueStr + Environment.NewLine +
			       localizationService["Average"] + @": " + currentSensor.AvgValueStr;
		}
	}

	public string DeviceName => Sensor.DeviceName;

	public string SensorName => Sensor.Name;

	public string SensorValueStr => Sensor.ValueStr;

	private LandaraPackIconKind iconKind;

	public LandaraPackIconKind IconKind
	{
		get => iconKind;
		private set { iconKind = value; }
	}

	public void SetSensor(ISensor sensor)
	{
		Sensor = sensor;
	}

	public void Refresh()
	{
		if (ended)
		{
			return;
		}

		// Invalidates on the UI thread with false, so the chart re-renders without re-reading
		// series data.
		UiDispatcher.InvokeOnUiThread(ForceModelInvalidation);

		OnPropertyChanged(nameof(Tooltip));
	}

	private void SetPlot()
	{
		// The background is updated even without a sensor. The series is then replaced by one
		// built from the sensor's current points.
		CurrentPlotModel().Background = ChartThemes.GetPlotBackground(settingsProvider.Settings().Skin == SkinEnum.Garlelix);

		if (Sensor == null)
		{
			return;
		}

		var series = CreateSeries(Sensor);

		CurrentPlotModel().Series.Clear();

		CurrentPlotModel().Series.Add(series);

		// SetIconKind reads Sensor, UpdateData rescales the axes for the new series, and SetColors
		// refreshes the title brush.
		SetIconKind();
		UpdateData();

		SetColors();
	}

	private ViewResolvingPlotModel InitPlot()
	{
		// The bottom axis starts at this value minus visibleRange until the first data update
		// moves it; for example, 300 gives a span of 200 to 300.
		var xMax = SensorViewModel.WindowSeconds();

		var graphLineColor = @"#f9f9f9";
		var fontColor = @"#000000";

		var mergedDictionaries = System.Windows.Application.Current?.Resources.MergedDictionaries;
		// Each merged dictionary overwrites what earlier ones set, so the last one defining a key
		// wins. With no application or no such keys, the defaults stay.
		if (mergedDictionaries != null)
			foreach (var mergedDictionary in mergedDictionaries)
			{
				if (mergedDictionary[@"GraphLineColor"] != null)
					graphLineColor = mergedDictionary[@"GraphLineColor"].ToString();

				if (mergedDictionary[@"FontColor"] != null)
					fontColor = mergedDictionary[@"FontColor"].ToString();
			}


		var newPlotModel = new ViewResolvingPlotModel()
		{
			Background = ChartThemes.GetPlotBackground(settingsProvider.Settings().Skin == SkinEnum.Garlelix),
			PlotAreaBorderThickness = new OxyThickness(0),
			TextColor = OxyColor.Parse(fontColor),
			TitleFontSize = 11
		};

		yAxisAbsolute = new LinearAxis()
		{
			Position = AxisPosition.Left,
			IsAxisVisible = true,
			IntervalLength = 20,
			MajorGridlineStyle = LineStyle.Solid,
			MajorGridlineColor = OxyColor.Parse(graphLineColor),
			TickStyle = TickStyle.None,
			AxislineStyle = LineStyle.None,
			Minimum = 0,
			Maximum = YAxisMinimumMaxValue,
		};

		newPlotModel.Axes.Add(yAxisAbsolute);

		yAxisRelative = new LinearAxis()
		{
			IsAxisVisible = false,
			Position = AxisPosition.Bottom,

			Minimum = xMax - visibleRange,
			Maximum = xMax,
			AxislineStyle = LineStyle.Solid,
			TextColor = OxyColors.Transparent,
			TickStyle = TickStyle.None,
		};

		newPlotModel.Axes.Add(yAxisRelative);

		if (Sensor != null)
		{
			var series = CreateSeries(Sensor);

			CurrentPlotModel().Series.Clear();

			CurrentPlotModel().Series.Add(series);
		}

		return newPlotModel;
	}

	private void SetColors()
	{
		if (Sensor == null)
		{
			return;
		}

		TitleBackgroundColorBrush = ChartThemes.GetTitleBrush((int)Sensor.SensorClass, settingsProvider.Settings().Skin == SkinEnum.Garlelix);
		dataSeriesColorOuter = ChartThemes.GetSeriesOuterColor((int)Sensor.SensorClass, settingsProvider.Settings().Skin == SkinEnum.Garlelix);
		dataSeriesColorInner = ChartThemes.GetSeriesInnerColor((int)Sensor.SensorClass, settingsProvider.Settings().Skin == SkinEnum.Garlelix);
	}

	private AreaSeries CreateSeries(ISensor sensor)
	{
		// Computes the outer and inner colors from the sensor class and skin before they are
		// copied into the new series.
		SetColors();

		var goodColor = dataSeriesColorOuter;
		var area = dataSeriesColorInner;

		var series = new AreaSeries
		{
			Tag = sensor,
			Color = goodColor,
			Fill = area,
			Color2 = OxyColor.Parse(@"#f9f9f9"),
			EdgeRenderingMode = EdgeRenderingMode.PreferSpeed
		};

		series.Points.AddRange(sensor.OxyRealTimePoints);

		// Points2 gets a zero-valued point at each X, so the filled area runs from the line down
		// to zero.
		foreach (var point in series.Points)
		{
			series.Points2.Add(new DataPoint(point.X, 0));
		}

		return series;
	}

	private void UpdateTimeAxis(AreaSeries firstSeries)
	{
		if (firstSeries.Points.Count == 0)
		{
			return;
		}

		// Ends the window at the newest point; a last X of 250 shows 150 to 250.
		yAxisRelative.Maximum = firstSeries.Points.Last().X;
		yAxisRelative.Minimum = firstSeries.Points.Last().X - visibleRange;

		var yMin = firstSeries.Points.Min(point => point.Y);

		// Zero stays the floor unless some value is negative, in which case the lowest value
		// becomes the minimum.
		yAxisAbsolute.Minimum = yMin > 0 ? 0 : yMin;

		if (Sensor.IsYesNo)
		{
			// Yes/no sensors use a 0 to 1 scale and a huge interval so few ticks are drawn. Labels
			// read OK at 0.5 or above and are blank below.
			yAxisAbsolute.Maximum = 1;
			yAxisAbsolute.LabelFormatter = YesNoAxisTickFormatter;
			yAxisAbsolute.IntervalLength = double.MaxValue;
		}
		else
		{
			yAxisAbsolute.LabelFormatter = null;
			yAxisAbsolute.IntervalLength = 60;

			// Usage-class sensors and sensors with a percent unit are fixed at 100, whatever the
			// data.
			if (Sensor.SensorClass == SensorClass.Usage || Sensor.Unit == @"%")
			{
				yAxisAbsolute.Maximum = 100;
			}
			else
			{
				try
				{
					var dataMax = firstSeries.Points.Max(point => point.Y);
					// With a floor of 50, a data maximum of 40 gives 50 and a data maximum of 80
					// gives 88. Any exception keeps the previous maximum.
					yAxisAbsolute.Maximum = minimumYMaxValue > dataMax ? minimumYMaxValue : dataMax * 1.1;
				}
				catch
				{
				}
			}
		}
	}

	private static string YesNoAxisTickFormatter(double value)
	{
		return value < 0.5 ? @"" : @"OK";
	}

	private void UpdateData()
	{
		// Nothing to update until SetPlot has added a series.
		if (CurrentPlotModel().Series.Count == 0)
		{
			return;
		}

		var firstSeries = (AreaSeries)CurrentPlotModel().Series[0];

		UpdateDataValues(firstSeries);
		UpdateTimeAxis(firstSeries);

		if (ended)
		{
			return;
		}

		// Passing true makes OxyPlot re-read the series points before redrawing.
		CurrentPlotModel().InvalidatePlot(true);
	}

	private void UpdateDataValues(AreaSeries firstSeries)
	{
		try
		{
			// The sensor comes from the series Tag set in CreateSeries, not from the Sensor
			// property.
			var sensor = (ISensor)firstSeries.Tag;
			var dataSeriesValues = sensor.OxyRealTimePoints;

			if (dataSeriesValues == null || dataSeriesValues.Count == 0)
			{
				return;
			}

			// The sensor's oldest X is the cut-off; both point lists are trimmed with it so they
			// keep matching X values.
			var oldestValue = dataSeriesValues.Min(point => point.X);

			//remove all value in data series that are older than the oldest
			firstSeries.Points.RemoveAll(point => point.X < oldestValue);
			firstSeries.Points2.RemoveAll(point => point.X < oldestValue);

			// If trimming emptied the series, or it was empty, the whole source is copied again.
			if (firstSeries.Points.Count == 0)
			{
				foreach (var point in dataSeriesValues)
				{
					firstSeries.Points.Add(point);
					firstSeries.Points2.Add(new DataPoint(point.X, 0));
				}

				return;
			}

			// Only source points newer than the newest shown X are appended. For example, if
			// points are shown up to 120 and the source reaches 123, the points from 121 to 123
			// are added.
			var newestValue = firstSeries.Points.Max(point => point.X);

			var newValues = dataSeriesValues.Where(point => point.X > newestValue);

			foreach (var point in newValues)
			{
				firstSeries.Points.Add(point);
				firstSeries.Points2.Add(new DataPoint(point.X, 0));
			}
		}
		catch
		{
			//Code failed, fault tolerance leads to ignoring data update
		}
	}

	private void SetIconKind()
	{
		// System, Other and any unlisted device type all fall back to the Other icon.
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

	public void ResetGraphRange()
	{
		// Raises a change notification named Unloaded before stopping updates and detaching the
		// event-host and skin handlers.
		OnPropertyChanged(@"Unloaded");
		DoUpdate = false;
		eventHost.RemoveLogHandler(SysInfoAggregatorOnSysInfoAggregationElapsed);
		eventHost.RemoveCompletedHandler(SysInfoAggregatorOnSysInfoAggregationEnded);
		settingsProvider.Settings().PropertyChanged -= UserSettingsOnPropertyChanged;
	}

	private void SysInfoAggregatorOnSysInfoAggregationElapsed(object sender, GraphTickArgs e)
	{
		if (updating == false)
		{
			return;
		}

		// Followed by notifications so the tooltip and current value text track each tick.
		UpdateData();

		OnPropertyChanged(nameof(Tooltip));
		OnPropertyChanged(nameof(SensorValueStr));
	}

	/// <summary>
	/// Runs the same steps as UpdateData and also sets the background to a fixed color.
	/// </summary>
	private void TestAction(object obj)
	{
		if (CurrentPlotModel().Series.Count == 0)
		{
			return;
		}

		var firstSeries = (AreaSeries)CurrentPlotModel().Series[0];

		UpdateDataValues(firstSeries);
		UpdateTimeAxis(firstSeries);

		CurrentPlotModel().Background = OxyColor.Parse(@"#00007f10");

		if (ended)
		{
			return;
		}

		CurrentPlotModel().InvalidatePlot(true);
	}

	private void ForceModelInvalidation()
	{
		// Passing false redraws without re-reading series data.
		Model.InvalidatePlot(false);
	}
}
