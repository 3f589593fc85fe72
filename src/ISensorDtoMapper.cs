/*
 * Converts sensors to DTOs and back. Simplified sensor DTOs take start and end values, while full
 * and real-time DTOs take none. Monitoring, device and single-value snapshots come from
 * parameterless methods, and two methods rebuild models from DTOs.
 */
using System.Collections.Generic;

using GarteVio.Dto.Monitoring;

public interface ISensorDtoMapper
{
    SensorDto ToSimplifiedSensorDto(ISensorData sensor, double start, double end);

    List<SensorDto> GetSimplifiedSensorDtos(double start, double end);

    RealTimeSensorDto ToRealTimeSensorDto(ISensorData sensor);

    ISensorGraphItem ToRealTimeSensor(RealTimeSensorDto dto);

    RealTimeMonitoringDto ToRealTimeMonitoringDto();

    ISensorItemsStore FromRealTimeMonitoring(RealTimeMonitoringDto dto);

    List<SensorDto> GetSensorDtos();

    SensorDto ToSensorDto(ISensorData sensor);

    MonitoringDto ToMonitoringDto();

    List<DeviceMonitoringDataDto> GetDeviceMonitoringData();

    List<RealTimeSingleValueSensorDto> GetRealTimeSingleValueSensorDtos();
}
