/*
 * Sensors grouped under one device's name and type; the list starts empty, so readers need no null
 * check.
 */
using System.Collections.Generic;
using GarteVio.Models.SysInfo;

namespace GarteVio.Dto.Monitoring
{
    public class DeviceMonitoringDataDto
    {
        public DeviceMonitoringDataDto()
        {
            Sensors = new List<SensorDto>();
        }

        public string DeviceName { get; set; }
        public DeviceType DeviceType { get; set; }
        public List<SensorDto> Sensors { get; set; }
    }
}
