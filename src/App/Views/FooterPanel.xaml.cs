using System.Windows.Controls;

namespace App.Views
{
    /// <summary>
    /// Interaction logic for FooterPanel.xaml
    /// </summary>
    public sealed partial class FooterPanel : UserControl
    {
        public FooterPanel()
        {
            // InitializeComponent must run first so the named elements declared in the XAML exist
            // before anything touches them.
            InitializeComponent();
        }
    }
}
