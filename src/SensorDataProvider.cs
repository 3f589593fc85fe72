/*
 * Turns the sensors held by the monitoring data into transfer objects of several shapes. Full
 * objects carry every recorded reading, simplified ones carry readings for a time window,
 * real-time ones carry the current plot points, and single-value ones carry current, minimum and
 * maximum. GetDeviceMonitoringData builds the full objects and then groups them per device.
 * FromRealTimeMonitoring goes the other way: it rebuilds graph items from real-time objects
 * through the sensor factory and loads them into a new workload store.
 */
using System.Collections.Generic;
using System.Linq;
using GarteVio.Dto.Monitoring;
using GarteVio.Models.SysInfo;
using OxyPlot;
using Simplify.NET;

public sealed class SensorDataProvider : ISensorDtoMapper
{
    private readonly IMonitoringData _monitoringData;
    private readonly ISensorFactory _sensorFactory;

    public SensorDataProvider(IMonitoringData monitoringData, ISensorFactory sensorFactory)
    {
        _monitoringData = monitoringData;
        _sensorFactory = sensorFactory;
    }

    public List<DeviceMonitoringDataDto> GetDeviceMonitoringData()
    {
        var monitoring = ToMonitoringDto();
        var monitoringDevices = new List<DeviceMonitoringDataDto>();

        // GroupBy keeps device names in the order they first appear, and keeps sensor order inside
        // each group, so output order follows the monitoring data.
        var sensors = monitoring.Sensors.GroupBy(x => x.DeviceName);

        foreach (var item in sensors)
        {
            // Sensors that share a DeviceName are merged into one device whose DeviceType comes
            // from the first sensor in the group.
            var deviceType = item.FirstOrDefault()?.DeviceType ?? DeviceType.Other;

            var monitoringDevice = new DeviceMonitoringDataDto {DeviceName = item.Key, DeviceType = deviceType};
            foreach (var sensorDto in item) monitoringDevice.Sensors.Add(sensorDto);

            monitoringDevices.Add(monitoringDevice);
        }

        return monitoringDevices;
    }

    public MonitoringDto ToMonitoringDto()
    {
        // Each sensor goes through ToSensorDto, so this carries the full recorded history, unlike
        // GetSimplifiedSensorDtos.
        return new MonitoringDto {Sensors = _monitoringData.Sensors.Select(ToSensorDto).ToList()};
    }

    public RealTimeMonitoringDto ToRealTimeMonitoringDto()
    {
        return new RealTimeMonitoringDto
            {RealTimeSensors = _monitoringData.Sensors.Select(ToRealTimeSensorDto).ToList()};
    }

    public ISensorItemsStore FromRealTimeMonitoring(RealTimeMonitoringDto dto)
    {
        var model = _sensorFactory.CreateWorkload();
        // OrderBy is stable and compares the numeric enum value, so items are grouped by class in
        // ascending value while sensors of the same class keep their order from the transfer
        // object.
        model.SetItems(
            dto.RealTimeSensors.Select(ToRealTimeSensor).OrderBy(x => (int) x.SensorClass).ToList());

        return model;
    }

    public RealTimeSensorDto ToRealTimeSensorDto(ISensorData n)
    {
        var realTimeSensorDto = new RealTimeSensorDto
        {
            Name = n.Name,
            DeviceName = n.DeviceName,
            DeviceType = n.DeviceType,
            Class = n.SensorClass,
            Location = n.Location,
            SubLocation = n.SubLocation,
            ReadingLocation = n.ReadingLocation,
            LocationIndex = n.LocationIndex,
            LocationIndex2 = n.LocationIndex2,
            IsEnabled = n.IsEnabled,
            UsageClass = n.UsageClass,
            IsYesNo = n.IsYesNo
        };

        // Copies the live plot points one by one into plain X/Y readings, so the transfer object
        // holds no OxyPlot types.
        var points = n.OxyRealTimePoints;
        for (var i = 0; i < points.Count; i++)
        {
            realTimeSensorDto.RealTimeReadings.Add(new ReadingDto {X = points[i].X, Y = points[i].Y});
        }

        return realTimeSensorDto;
    }

    public List<SensorDto> GetSensorDtos()
    {
        return _monitoringData.Sensors.Select(ToSensorDto).ToList();
    }

    public List<SensorDto> GetSimplifiedSensorDtos(double start, double end)
    {
        return _monitoringData.Sensors.Select(n => ToSimplifiedSensorDto(n, start, end)).ToList();
    }

    /// <summary>
    /// Readings are taken from RecordedValues.ToSnapshot() and turned into X/Y pairs in snapshot
    /// order.
    /// </summary>
    public SensorDto ToSensorDto(ISensorData n)
    {
        return new SensorDto
        {
            Name = n.Name,
            DeviceName = n.DeviceName,
            DeviceType = n.DeviceType,
            Class = n.SensorClass,
            Location = n.Location,
            SubLocation = n.SubLocation,
            ReadingLocation = n.ReadingLocation,
            LocationIndex = n.LocationIndex,
            LocationIndex2 = n.LocationIndex2,
            IsEnabled = n.IsEnabled,
            UsageClass = n.UsageClass,
            IsYesNo = n.IsYesNo,
            Readings = n.RecordedValues.ToSnapshot().Select(x => new ReadingDto {X = x.X, Y = x.Y}).ToList()
        };
    }

    public SensorDto ToSimplifiedSensorDto(ISensorData n, double start,
        double end)
    {
        var sensor = new SensorDto
        {
            Name = n.Name,
            DeviceName = n.DeviceName,
            DeviceType = n.DeviceType,
            Class = n.SensorClass,
            Location = n.Location,
            SubLocation = n.SubLocation,
            ReadingLocation = n.ReadingLocation,
            LocationIndex = n.LocationIndex,
            LocationIndex2 = n.LocationIndex2,
            IsEnabled = n.IsEnabled,
            UsageClass = n.UsageClass,
            IsYesNo = n.IsYesNo
        };

        // Only the points that OxyLinqReduceByTime returns for the start to end window are sent,
        // rather than the whole history.
        List<Point> data = n.RecordedValues.OxyLinqReduceByTime(start, end);
        for (var i = 0; i < data.Count(); i++)
        {
            // X is shifted by start so times are relative to the window. For example, start 100
            // and a point at X 130 give a reading at X 30.
            sensor.Readings.Add(new ReadingDto {X = data[i].X - start, Y = data[i].Y});
        }

        return sensor;
    }

    public ISensorGraphItem ToRealTimeSensor(
        RealTimeSensorDto n)
    {
        // The factory supplies the graph item, and every field is then copied from the transfer
        // object, with readings turned back into OxyPlot DataPoints.
        var realTimeSensor = _sensorFactory.CreateSnapshot();
        realTimeSensor.DeviceName = n.DeviceName;
        realTimeSensor.Name = n.Name;
        realTimeSensor.OxyRealTimePoints =
            n.RealTimeReadings.Select(x => new DataPoint(x.X, x.Y)).ToList();
        realTimeSensor.DeviceType = n.DeviceType;
        realTimeSensor.Location = n.Location;
        realTimeSensor.ReadingLocation = n.ReadingLocation;
        realTimeSensor.LocationIndex = n.LocationIndex;
        realTimeSensor.LocationIndex2 = n.LocationIndex2;
        realTimeSensor.IsEnabled = n.IsEnabled;
        realTimeSensor.SensorClass = n.Class;
        realTimeSensor.UsageClass = n.UsageClass;
        realTimeSensor.IsYesNo = n.IsYesNo;

        return realTimeSensor;
    }

    /// <summary>
    /// Sends only the current, minimum and maximum value of each sensor, with no readings, for
    /// views that show a single number.
    /// </summary>
    public List<RealTimeSingleValueSensorDto>
        ToRealTimeSingleValueSensorDto()
    {
        return _monitoringData.Sensors.Select(n => new RealTimeSingleValueSensorDto
            {
                Name = n.Name,
                DeviceName = n.DeviceName,
                DeviceType = n.DeviceType,
                Class = n.SensorClass,
                Location = n.Location,
                SubLocation = n.SubLocation,
                ReadingLocation = n.ReadingLocation,
                LocationIndex = n.LocationIndex,
                LocationIndex2 = n.LocationIndex2,
                IsEnabled = n.IsEnabled,
                UsageClass = n.UsageClass,
                IsYesNo = n.IsYesNo,
                Value = n.Value,
                MinValue = n.MinValue,
                MaxValue = n.MaxValue
            })
            .ToList();
    }
}
