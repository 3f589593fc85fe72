/*
 * Carries a minimum, maximum and average for upload, copied unchanged from a MinMaxAverage; the
 * parameterless constructor leaves all three at zero.
 */
namespace GarteVio.Data.Benchmark.Upload {
    public class MinMaxAverageUpload {
        public MinMaxAverageUpload() {}

        public MinMaxAverageUpload(MinMaxAverage minMaxAvg) {
            Min = minMaxAvg.Min;
            Max = minMaxAvg.Max;
            Average = minMaxAvg.Average;
        }

        public double Min { get; set; }

        public double Max { get; set; }

        public double Average { get; set; }
    }
}
