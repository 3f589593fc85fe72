using System.Windows.Controls;

namespace App.Views
{
    /// <summary>
    /// Interaction logic for AboutPanel.xaml
    /// </summary>
    public sealed partial class AboutPanel : UserControl
    {
        public AboutPanel()
        {
            // InitializeComponent must run first so the named elements declared in the XAML exist
            // before anything touches them.
            InitializeComponent();
        }
    }
}
