using System.Windows.Controls;

namespace LANDARA.View
{
    /// <summary>
    /// Interaction logic for SquareGraphUserControl.xaml
    /// </summary>
    public sealed partial class SquareGraphUserControl : UserControl
    {
        /// <summary>
        /// Loads the layout from the matching XAML file.
        /// </summary>
        public SquareGraphUserControl()
        {
            InitializeComponent();
        }
    }
}
