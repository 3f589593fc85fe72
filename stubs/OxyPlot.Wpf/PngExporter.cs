// Stand-in for OxyPlot.Wpf's PngExporter (not served): renders a plot model to a bitmap through the
// served OxyPlot.SkiaSharp exporter.
using System.IO;
using System.Windows.Media.Imaging;

namespace OxyPlot.Wpf
{
    public class PngExporter
    {
        public int Width { get; set; } = 600;

        public int Height { get; set; } = 400;

        public BitmapSource ExportToBitmap(IPlotModel model)
        {
            using (var stream = new MemoryStream())
            {
                new SkiaSharp.PngExporter { Width = Width, Height = Height }.Export(model, stream);
                stream.Position = 0;
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
                bitmap.Freeze();
                return bitmap;
            }
        }
    }
}
