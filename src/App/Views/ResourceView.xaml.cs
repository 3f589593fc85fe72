namespace App.Views
{
    /// <summary>
    /// Interaction logic for ResourceView.xaml
    /// </summary>
    public sealed partial class ResourceView
    {
        /// <summary>
        /// No logic beyond loading the XAML.
        /// </summary>
        public ResourceView()
        {
            InitializeComponent();
        }
    }
}
