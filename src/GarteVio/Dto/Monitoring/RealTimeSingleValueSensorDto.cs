/*
 * Has the same sensor fields as RealTimeSensorDto, but holds one current Value with its MinValue
 * and MaxValue instead of a reading list. It carries no protobuf-net attributes.
 */
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

namespace GarteVio.Dto.Monitoring
{
    public class RealTimeSingleValueSensorDto
    {
        public RealTimeSingleValueSensorDto()
        {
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
        /// Value, MinValue and MaxValue are doubles, and no unit is fixed here.
        /// </summary>
        public double Value { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }
    }
}
