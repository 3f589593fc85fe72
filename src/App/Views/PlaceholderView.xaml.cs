namespace App.Views
{
    /// <summary>
    /// Interaction logic for PlaceholderView.xaml
    /// </summary>
    public sealed partial class PlaceholderView
    {
        /// <summary>
        /// No logic beyond loading the XAML.
        /// </summary>
        public PlaceholderView()
        {
            InitializeComponent();
        }
    }
}
