namespace GarteVio.Data.Benchmark.Upload
{
    public class BarGraphItemToolTip
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
