/*
 * protobuf-net message for one sensor with its readings: device, name, class, location fields,
 * flags and the reading list, tagged 1 to 13.
 */
using System.Collections.Generic;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using ProtoBuf;

namespace GarteVio.Dto.Monitoring
{
    [ProtoContract]
    public class RealTimeSensorDto
    {
        public RealTimeSensorDto()
        {
            RealTimeReadings = new List<ReadingDto>();
        }

        /// <summary>
        /// The ProtoMember numbers, not the property names, identify fields in the binary data, so
        /// changing or reusing a number breaks data written earlier.
        /// </summary>
        [ProtoMember(1)]
        public string DeviceName { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public DeviceType DeviceType { get; set; }
        
        [ProtoMember(4)]
        public SensorClass Class { get; set; }
        
        [ProtoMember(5)]
        public SensorLocationEnum Location { get; set; }
        
        [ProtoMember(6)]
        public SensorLocationEnum SubLocation { get; set; }
        
        [ProtoMember(7)]
        public ReadingLocationEnum ReadingLocation { get; set; }
        
        [ProtoMember(8)]
        public int LocationIndex { get; set; }
        
        [ProtoMember(9)]
        public int LocationIndex2 { get; set; }

        [ProtoMember(10)]
        public bool IsEnabled { get; set; }

        [ProtoMember(11)]
        public string UsageClass { get; set; }

        [ProtoMember(12)]
        public bool IsYesNo { get; set; }

        /// <summary>
        /// Created empty in the constructor so a new sensor can take readings at once.
        /// </summary>
        [ProtoMember(13)]
        public List<ReadingDto> RealTimeReadings { get; set; }
    }
}
