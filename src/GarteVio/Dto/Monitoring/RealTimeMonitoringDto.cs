/*
 * protobuf-net root message that holds the real-time sensors as field 1; the list starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace GarteVio.Dto.Monitoring
{
    [ProtoContract]
    public class RealTimeMonitoringDto
    {
        public RealTimeMonitoringDto()
        {
            RealTimeSensors = new List<RealTimeSensorDto>();
        }

        [ProtoMember(1)]
        public List<RealTimeSensorDto> RealTimeSensors { get; set; }
    }
}
