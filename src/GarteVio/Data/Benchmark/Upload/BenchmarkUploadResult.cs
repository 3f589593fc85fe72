/*
 * Holds the outcome of a benchmark upload: a success flag, an error message, a URL and a license
 * validity flag, each with a public setter.
 */
namespace GarteVio.Data.Benchmark.Upload
{
    public class BenchmarkUploadResult
    {
        public BenchmarkUploadResult()
        {
        }

        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string Url { get; set; }
        public bool LicenseValid { get; set; }
    }
}
