/*
 * A bar graph for one benchmark category; the item list is not created here and stays null until
 * set.
 */
using System.Collections.Generic;

namespace GarteVio.Dto.Benchmark
{
    public class BenchmarkBarGraphDto
    {
        public BenchmarkBarGraphDto()
        {
        }

        public string BenchmarkCategoryId { get; set; }
        public List<BarGraphItemDto> BarGraphItemsDto { get; set; }
    }
}
