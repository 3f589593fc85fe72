namespace GarteVio.Data.Benchmark.Upload
{
    /// <summary>
    /// A name and value line in the tooltip of a benchmark bar.
    /// </summary>
    public class BarGraphItemToolTip
    {
        public BarGraphItemToolTip()
        {
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }
}
