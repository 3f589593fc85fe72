/*
 * A flat list of sensors, created empty in the constructor.
 */
using System.Collections.Generic;

namespace GarteVio.Dto.Monitoring
{
    public class MonitoringDto
    {
        public MonitoringDto()
        {
            Sensors = new List<SensorDto>();
        }

        public List<SensorDto> Sensors { get; set; }
    }
}
