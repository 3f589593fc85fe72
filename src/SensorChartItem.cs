/*
 * Chart entry for one sensor series: the plotted points live in a list of OxyPlot points, and the
 * current, lowest, highest and average readings, as numbers and as text through the base
 * FormatValue, are worked out from the Y values of that list on every read. Setting IsEnabled goes
 * through the base SetField and, only when that reports a change, invokes the handlers subscribed
 * through AddValueChangedHandler. Location, name and type properties are plain stored fields,
 * while the sensor id, index, update time and read result are fixed defaults.
 */
using System.Linq;

public sealed class SensorChartItem : SensorAxisViewModel, IDeviceSeries, ISensorItem, System.ComponentModel.IEditableObject, System.ComponentModel.INotifyPropertyChanged
{
    private bool _isEnabled;
    /// <summary>
    /// The setter stores the given list reference as is, so later changes the caller makes to that
    /// list show up in every aggregate.
    /// </summary>
    private System.Collections.Generic.List<OxyPlot.DataPoint> _oxyRealTimePoints;
    private SimplifiedDataSeries _recordedValues;
    private bool _isYesNo;
    private bool _isWheaSensor;
    private System.EventHandler<System.EventArgs> _enabledChanged;
    private GarteVio.Models.SysInfo.DeviceType _deviceType;
    private GarteVio.Models.SysInfo.HwInfo.Sdk.SensorLocationEnum _subLocation;
    private GarteVio.Models.SysInfo.HwInfo.Sdk.ReadingLocationEnum _readingLocation;
    private int _locationIndex;
    private int _locationIndex2;
    private string _name;
    private string _deviceName;

    public SensorChartItem(ILocalizationService localizationService)
        : base(localizationService)
    { }

    public System.Collections.Generic.List<OxyPlot.DataPoint> OxyRealTimePoints
    {
        get
        {
            return _oxyRealTimePoints;
        }
        set
        {
            _oxyRealTimePoints = value;
        }
    }

    public SimplifiedDataSeries RecordedValues
    {
        get
        {
            return _recordedValues;
        }
        set
        {
            _recordedValues = value;
        }
    }

    /// <summary>
    /// Takes the Y of the last point in the list; Enumerable.Last throws on an empty list, so at
    /// least one point must exist before this is read.
    /// </summary>
    public double Value => System.Linq.Enumerable.Last<OxyPlot.DataPoint>(OxyRealTimePoints).Y;

    /// <summary>
    /// Min, Max and Average each walk the whole list on every read and throw on an empty list; for
    /// Y values 40, 50 and 60 they give 40, 60 and 50.
    /// </summary>
    public double MinValue => System.Linq.Enumerable.Min<OxyPlot.DataPoint>(OxyRealTimePoints, (a) => a.Y);

    public double MaxValue => System.Linq.Enumerable.Max<OxyPlot.DataPoint>(OxyRealTimePoints, (a) => a.Y);

    public double AvgValue => System.Linq.Enumerable.Average<OxyPlot.DataPoint>(OxyRealTimePoints, (a) => a.Y);

    public bool IsAvailable => true;

    public bool IsEnabled
    {
        get
        {
            return _isEnabled;
        }
        set
        {
            // When SetField returns false the handlers are skipped, so subscribers hear only of
            // calls that SetField counts as a change.
            if (!SetField<bool>(ref _isEnabled, value, null, ResourceStrings.GetString(1375907135)))
            {
                return;
            }
            _enabledChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }

    /// <summary>
    /// These members are constants: id, index and update time are 0, IsAvailable is always true and
    /// SensorReadResult is the default record.
    /// </summary>
    public int SensorId => 0;

    public int Index => 0;

    public double LastUpdateTime => 0;

    public bool IsYesNo
    {
        get
        {
            return _isYesNo;
        }
        set
        {
            _isYesNo = value;
        }
    }

    public RawHardwareRecord SensorReadResult => default(RawHardwareRecord);

    public bool IsWheaSensor
    {
        get
        {
            return _isWheaSensor;
        }
        set
        {
            _isWheaSensor = value;
        }
    }

    public void ShowAsPercentageOf(double maxValue)
    {
    }

    public void AddValueChangedHandler(System.EventHandler<System.EventArgs> handler)
	{
		// Lock-free subscribe: the combined delegate is stored only if _enabledChanged still holds
		// the snapshot it was built from; otherwise CompareExchange returns the newer delegate and
		// the loop retries with it, so a concurrent subscribe is not lost. Handlers added here are
		// invoked from the IsEnabled setter.
		System.EventHandler<System.EventArgs> eventHandler = _enabledChanged;
		while (true)
		{
			System.EventHandler<System.EventArgs> one = eventHandler;
			System.EventHandler<System.EventArgs> two = (System.EventHandler<System.EventArgs>)System.Delegate.Combine(one, handler);
			eventHandler = System.Threading.Interlocked.CompareExchange(ref _enabledChanged, two, one);
			if (eventHandler == one)
			{
				break;
			}
		}
	}

    /// <summary>
    /// Mirror of AddValueChangedHandler. The retry loop makes sure the removal is applied to the
    /// current delegate rather than to a copy that a concurrent subscribe has already replaced.
    /// Removing a handler that was never added leaves the delegate unchanged.
    /// </summary>
    public void RemoveValueChangedHandler(System.EventHandler<System.EventArgs> handler)
	{
		System.EventHandler<System.EventArgs> eventHandler = _enabledChanged;
		while (true)
		{
			System.EventHandler<System.EventArgs> source = eventHandler;
			System.EventHandler<System.EventArgs> value = (System.EventHandler<System.EventArgs>)System.Delegate.Remove(source, handler);
			eventHandler = System.Threading.Interlocked.CompareExchange(ref _enabledChanged, value, source);
			if (eventHandler == source)
			{
				break;
			}
		}
	}

	public GarteVio.Models.SysInfo.DeviceType DeviceType
	{
		get
		{
			return this._deviceType;
		}
		set
		{
			this._deviceType = value;
		}
	}

	public GarteVio.Models.SysInfo.HwInfo.Sdk.SensorLocationEnum SubLocation
	{
		get
		{
			return this._subLocation;
		}
		set
		{
			this._subLocation = value;
		}
	}

	public GarteVio.Models.SysInfo.HwInfo.Sdk.ReadingLocationEnum ReadingLocation
	{
		get
		{
			return this._readingLocation;
		}
		set
		{
			this._readingLocation = value;
		}
	}

	public int LocationIndex
	{
		get
		{
			return this._locationIndex;
		}
		set
		{
			this._locationIndex = value;
		}
	}

	public int LocationIndex2
	{
		get
		{
			return this._locationIndex2;
		}
		set
		{
			this._locationIndex2 = value;
		}
	}

	public string Name
	{
		get
		{
			return this._name;
		}
		set
		{
			this._name = value;
		}
	}

	public string DeviceName
	{
		get
		{
			return this._deviceName;
		}
		set
		{
			this._deviceName = value;
		}
	}

	/// <summary>
	/// The text forms repeat the numeric aggregates before formatting, so they also throw on an
	/// empty list.
	/// </summary>
	public string AvgValueStr => FormatValue(Enumerable.Average(OxyRealTimePoints, (OxyPlot.DataPoint a) => a.Y));

	public string MinValueStr => FormatValue(Enumerable.Min(OxyRealTimePoints, (OxyPlot.DataPoint a) => a.Y));

	public string MaxValueStr => FormatValue(Enumerable.Max(OxyRealTimePoints, (OxyPlot.DataPoint a) => a.Y));

	public string ValueStr => FormatValue(Enumerable.Last(OxyRealTimePoints).Y);
}
