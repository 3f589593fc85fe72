/*
 * Holds one simplified sensor point, whose X SensorUpload stores relative to the window start.
 */
namespace GarteVio.Data.Benchmark.Upload.Monitoring {
    public class ReadingUpload {
        public ReadingUpload() { }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
