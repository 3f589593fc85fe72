/*
 * Sensor with its full list of readings, used by the monitoring, device monitoring and benchmark
 * DTOs. It has the same fields as RealTimeSensorDto without protobuf tags, and its list is named
 * Readings rather than RealTimeReadings.
 */
using System.Collections.Generic;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

namespace GarteVio.Dto.Monitoring
{
    public class SensorDto
    {
        public SensorDto()
        {
            Readings = new List<ReadingDto>();
        }

        public string DeviceName { get; set; }
        public string Name { get; set; }
        public DeviceType DeviceType { get; set; }

        public SensorClass Class { get; set; }
        
        public SensorLocationEnum Location { get; set; }
        
        public SensorLocationEnum SubLocation { get; set; }
        
        public ReadingLocationEnum ReadingLocation { get; set; }
        
        public int LocationIndex { get; set; }
        
        public int LocationIndex2 { get; set; }

        public bool IsEnabled { get; set; }

        public string UsageClass { get; set; }

        public bool IsYesNo { get; set; }

        /// <summary>
        /// Created empty in the constructor, so a sensor with no samples has an empty list, not
        /// null.
        /// </summary>
        public List<ReadingDto> Readings { get; set; }
    }
}
