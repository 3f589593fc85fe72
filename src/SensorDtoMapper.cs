/*
 * Turns the sensors held by the sensor monitor into transfer objects and, in the other direction,
 * turns real-time transfer objects back into series models built by the model factory. Each
 * list-building export reads _sensorMonitor.Sensors afresh and passes every sensor through a
 * per-sensor converter. The converters copy the same identity fields and differ only in which
 * readings they attach: the full recorded history, a time window, the live plot points, or just
 * current, min and max values. The import path runs ConvertRealTimeMonitoring, then
 * ConvertRealTimeSensor per sensor, then ToDataPoint per reading. The class keeps no state beyond
 * its two injected dependencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarteVio.Dto.Monitoring;
using GarteVio.Models.SysInfo;
using GarteVio;
using OxyPlot;
using Simplify.NET;

public sealed class SensorDtoMapper : IFanController
{
    private readonly ISensorMonitor _sensorMonitor;
    private readonly ModelFactory _modelFactory;

    public SensorDtoMapper(ISensorMonitor sensorMonitor, ModelFactory modelFactory)
    {
        _sensorMonitor = sensorMonitor;
        _modelFactory = modelFactory;
    }

    public List<DeviceMonitoringDataDto> GetDeviceMonitoringData()
    {
        var output = new List<DeviceMonitoringDataDto>();

        // Built from the full-history DTOs, so each grouped sensor carries its entire recorded
        // reading list.
        var monitoringDto = GetMonitoringDto();
        // GroupBy keeps groups in the order each DeviceName first appears and keeps sensor order
        // within a group; e.g. sensors A(dev1), B(dev2), C(dev1) yield dev1:[A,C] then dev2:[B].
        var groupBy = monitoringDto.Sensors.GroupBy(x => x.DeviceName);
        foreach (var group in groupBy)
        {
            // The device type is taken from the group's first sensor alone; later sensors under
            // the same device name with another type do not change it.
            var firstElement = group.FirstOrDefault();
            var deviceMonitoringDataDto = new DeviceMonitoringDataDto()
            {
                DeviceName = group.Key,
                DeviceType = firstElement?.DeviceType ?? DeviceType.Other
            };
            foreach (var sensorDto in group)
            {
                deviceMonitoringDataDto.Sensors.Add(sensorDto);
            }
            output.Add(deviceMonitoringDataDto);
        }

        return output;
    }

    public MonitoringDto GetMonitoringDto()
    {
        var monitoringDto = new MonitoringDto
        {
            Sensors = _sensorMonitor.Sensors.Select(GetSensorDto).ToList()
        };

        return monitoringDto;
    }

    public RealTimeMonitoringDto GetRealTimeMonitoringDto()
    {
        return new RealTimeMonitoringDto
        {
            RealTimeSensors = _sensorMonitor.Sensors.Select(GetRealTimeSensorDto).ToList()
        };
    }

    public IDeviceSeriesStore ConvertRealTimeMonitoring(RealTimeMonitoringDto realTimeMonitoringDto)
    {
        var deviceSeriesStore = _modelFactory.CreateDeviceSeriesStore();
        // Sorting by the integer value of SensorClass clusters series by class; OrderBy is stable,
        // so sensors of the same class keep the order they had in the DTO.
        deviceSeriesStore.SetDeviceSeries(realTimeMonitoringDto.RealTimeSensors.Select(ConvertRealTimeSensor).OrderBy(x => (int)x.SensorClass).ToList());
        return deviceSeriesStore;
    }

    public RealTimeSensorDto GetRealTimeSensorDto(ISensor sensor)
    {
        var realTimeSensorDto = new RealTimeSensorDto
        {
            Name = sensor.Name,
            DeviceName = sensor.DeviceName,
            DeviceType = sensor.DeviceType,
            Class = sensor.SensorClass,
            Location = sensor.Location,
            SubLocation = sensor.SubLocation,
            ReadingLocation = sensor.ReadingLocation,
            LocationIndex = sensor.LocationIndex,
            LocationIndex2 = sensor.LocationIndex2,
            IsEnabled = sensor.IsEnabled,
            UsageClass = sensor.UsageClass,
            IsYesNo = sensor.IsYesNo
        };

        // Each plot point becomes a reading with X as Time and Y as Value; times pass through
        // unchanged, unlike ToSensorDtoInRange, which rebases them.
        var oxyRealTimePoints = sensor.OxyRealTimePoints;
        for (var i = 0; i < oxyRealTimePoints.Count; i++)
        {
            realTimeSensorDto.RealTimeReadings.Add(new ReadingDto()
            {
                Time = oxyRealTimePoints[i].X,
                Value = oxyRealTimePoints[i].Y,
            });
        }

        return realTimeSensorDto;
    }

    public List<SensorDto> GetAllSensorsDto()
    {
        // Same content as GetMonitoringDto().Sensors, returned as a bare list.
        var allSensors = _sensorMonitor.Sensors.Select(GetSensorDto);
        return allSensors.ToList();
    }

    public List<SensorDto> GetAllSensorsDto(double timeMinX, double timeMaxX)
    {
        // Every sensor is included; the range only limits which readings each one gets.
        var allSensors = _sensorMonitor.Sensors.Select(x => ToSensorDtoInRange(x, timeMinX, timeMaxX));
        return allSensors.ToList();
    }

    /// <summary>
    /// Carries current, minimum and maximum values per sensor and no reading history at all.
    /// </summary>
    public List<RealTimeSingleValueSensorDto> GetRealTimeSingleValueSensors()
    {
        var list = from sensor in _sensorMonitor.Sensors
            select new RealTimeSingleValueSensorDto()
            {
                Name = sensor.Name,
                DeviceName = sensor.DeviceName,
                DeviceType = sensor.DeviceType,
                Class = sensor.SensorClass,
                Location = sensor.Location,
                SubLocation = sensor.SubLocation,
                ReadingLocation = sensor.ReadingLocation,
                LocationIndex = sensor.LocationIndex,
                LocationIndex2 = sensor.LocationIndex2,
                IsEnabled = sensor.IsEnabled,
                UsageClass = sensor.UsageClass,
                IsYesNo = sensor.IsYesNo,
                Value = sensor.Value,
                MinValue = sensor.MinValue,
                MaxValue = sensor.MaxValue
            };
        return list.ToList();
    }

    public SensorDto GetSensorDto(ISensor sensor)
    {
        // Readings come from RecordedValues.GetSnapshot() with absolute times, X mapped to Time
        // and Y to Value.
        var sensorDto = new SensorDto
        {
            Name = sensor.Name,
            DeviceName = sensor.DeviceName,
            DeviceType = sensor.DeviceType,
            Class = sensor.SensorClass,
            Location = sensor.Location,
            SubLocation = sensor.SubLocation,
            ReadingLocation = sensor.ReadingLocation,
            LocationIndex = sensor.LocationIndex,
            LocationIndex2 = sensor.LocationIndex2,
            IsEnabled = sensor.IsEnabled,
            UsageClass = sensor.UsageClass,
            IsYesNo = sensor.IsYesNo,
            Readings = sensor.RecordedValues.GetSnapshot().Select(x => new ReadingDto()
            {
                Time = x.X,
                Value = x.Y
            }).ToList()
        };

        return sensorDto;
    }

    public SensorDto ToSensorDtoInRange(ISensor sensor, double timeMinX, double timeMaxX)
    {
        var sensorDto = new SensorDto
        {
            Name = sensor.Name,
            DeviceName = sensor.DeviceName,
            DeviceType = sensor.DeviceType,
            Class = sensor.SensorClass,
            Location = sensor.Location,
            SubLocation = sensor.SubLocation,
            ReadingLocation = sensor.ReadingLocation,
            LocationIndex = sensor.LocationIndex,
            LocationIndex2 = sensor.LocationIndex2,
            IsEnabled = sensor.IsEnabled,
            UsageClass = sensor.UsageClass,
            IsYesNo = sensor.IsYesNo,
        };

        // Only the points RamerDouglasPeucker returns for the window from timeMinX to timeMaxX are
        // exported.
        var filteredPoints = sensor.RecordedValues.RamerDouglasPeucker(timeMinX, timeMaxX);
        // Count() is taken once before the loop; the loop then reads points by index, so the
        // returned sequence must support an indexer.
        var filteredPointsCount = filteredPoints.Count();
        for (var i = 0; i < filteredPointsCount; i++)
        {
            // Times are rebased to the window start: with timeMinX = 100, a point at X = 130 is
            // sent as Time 30, so the receiver sees times from 0 upward.
            sensorDto.Readings.Add(new ReadingDto()
            {
                Time = filteredPoints[i].X - timeMinX,
                Value = filteredPoints[i].Y,
            });
        }

        return sensorDto;
    }

    /// <summary>
    /// Inverse of the reading mapping used by the export methods: Time goes back to X and Value to
    /// Y.
    /// </summary>
    public DataPoint ToDataPoint(ReadingDto readingDto)
    {
        return new DataPoint(readingDto.Time, readingDto.Value);
    }

    public IDeviceSeries ConvertRealTimeSensor(RealTimeSensorDto realTimeSensorDto)
    {
        // One fresh model from the factory per sensor; its OxyRealTimePoints are rebuilt from the
        // real-time readings, mirroring GetRealTimeSensorDto.
        var resultingModel = _modelFactory.CreateDialogViewModel();
        resultingModel.Name = realTimeSensorDto.Name;
        resultingModel.DeviceName = realTimeSensorDto.DeviceName;
        resultingModel.OxyRealTimePoints = realTimeSensorDto.RealTimeReadings.Select(ToDataPoint).ToList();
        resultingModel.DeviceType = realTimeSensorDto.DeviceType;
        resultingModel.Location = realTimeSensorDto.Location;
        resultingModel.ReadingLocation = realTimeSensorDto.ReadingLocation;
        resultingModel.LocationIndex = realTimeSensorDto.LocationIndex;
        resultingModel.LocationIndex2 = realTimeSensorDto.LocationIndex2;
        resultingModel.IsEnabled = realTimeSensorDto.IsEnabled;
        resultingModel.SensorClass = realTimeSensorDto.Class;
        resultingModel.UsageClass = realTimeSensorDto.UsageClass;
        resultingModel.IsYesNo = realTimeSensorDto.IsYesNo;
        return resultingModel;
    }
}
