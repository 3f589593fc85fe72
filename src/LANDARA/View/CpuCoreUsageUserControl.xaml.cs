using System.Windows.Controls;

namespace LANDARA.View
{
    /// <summary>
    /// Interaction logic for CpuCoreUsageUserControl.xaml
    /// </summary>
    public sealed partial class CpuCoreUsageUserControl : UserControl
    {
        /// <summary>
        /// Loads the layout from the matching XAML file.
        /// </summary>
        public CpuCoreUsageUserControl()
        {
            InitializeComponent();
        }
    }
}
