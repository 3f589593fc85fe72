/*
 * One bar of a benchmark bar graph: titles, an integer value, a BarGraphItemType and tooltip
 * lines, whose list starts empty rather than null.
 */
using System.Collections.Generic;
using GarteVio.Data.Benchmark;

namespace GarteVio.Dto.Benchmark
{
    public class BarGraphItemDto
    {
        public BarGraphItemDto()
        {
            ToolTips = new List<BarGraphItemToolTipDto>();
        }

        public string Title { get; set; }
        public string SubTitle { get; set; }
        public List<BarGraphItemToolTipDto> ToolTips { get; set; }
        public int Value { get; set; }
        public BarGraphItemType Type { get; set; }
    }
}
