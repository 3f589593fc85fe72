using System.Windows.Controls;

namespace App.Views
{
    /// <summary>
    /// Interaction logic for SidebarPanel.xaml
    /// </summary>
    public sealed partial class SidebarPanel : UserControl
    {
        public SidebarPanel()
        {
            // InitializeComponent must run first so the named elements declared in the XAML exist
            // before anything touches them.
            InitializeComponent();
        }
    }
}
