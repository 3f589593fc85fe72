namespace App.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PlaceholderView.xaml
    /// </summary>
    public sealed partial class PlaceholderView : UserControl
    {
        /// <summary>
        /// A view with no logic of its own; it only loads its markup.
        /// </summary>
        public PlaceholderView()
        {
            InitializeComponent();
        }
    }
}
