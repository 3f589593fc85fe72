/*
 * One name and value line of a bar tooltip, both held as text.
 */
namespace GarteVio.Dto.Benchmark
{
    public class BarGraphItemToolTipDto
    {
        public BarGraphItemToolTipDto()
        {
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }
}
