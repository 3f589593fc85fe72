/*
 * One sensor sample as two doubles, Time and Value, tagged 1 and 2 for protobuf-net.
 */
using ProtoBuf;

namespace GarteVio.Dto.Monitoring
{
    [ProtoContract]
    public class ReadingDto
    {
        public ReadingDto()
        {
        }

        [ProtoMember(1)]
        public double Time { get; set; }

        [ProtoMember(2)]
        public double Value { get; set; }
    }
}
