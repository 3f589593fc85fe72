/*
 * Schedule execution that carries live monitoring data as a base64 string of protobuf bytes.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using GarteVio.Dto.Monitoring;
using ProtoBuf;

namespace GarteVio.Dto.Schedule
{
    public class RealTimeScheduleExecutionDto : ScheduleExecutionDto
    {
        public RealTimeScheduleExecutionDto()
        {
        }

        /// <summary>
        /// The getter serializes RealTimeMonitoring with protobuf-net and base64-encodes the bytes,
        /// and the setter reverses this, so JSON holds only this string while the object itself is
        /// ignored. Text that is not valid base64 makes Convert.FromBase64String throw
        /// FormatException.
        /// </summary>
        public string SensorRealTimeDtosBinary
        {
            get
            {
                using (var ms = new MemoryStream())
                {
                    Serializer.Serialize(ms, RealTimeMonitoring);

                    return Convert.ToBase64String(ms.ToArray());
                }
            }

            set
            {
                var bytes = Convert.FromBase64String(value);
                using (var ms = new MemoryStream(bytes))
                {
                    RealTimeMonitoring = Serializer.Deserialize<RealTimeMonitoringDto>(ms);
                }
            }
        }
        
        [JsonIgnore]
        public RealTimeMonitoringDto RealTimeMonitoring { get; set; }

    }
}
