namespace App.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// The saved report image: the enabled sensors' graphs, rendered offscreen by ScreenshotExporter.
    /// </summary>
    public sealed partial class ReportBackwardCompability : UserControl
    {
        public ReportBackwardCompability()
        {
            InitializeComponent();
        }
    }
}
