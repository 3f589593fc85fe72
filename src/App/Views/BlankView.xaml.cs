namespace App.Views
{
    /// <summary>
    /// Interaction logic for BlankView.xaml
    /// </summary>
    public sealed partial class BlankView
    {
        /// <summary>
        /// No logic beyond loading the XAML.
        /// </summary>
        public BlankView()
        {
            InitializeComponent();
        }
    }
}
