namespace App.Views
{
    /// <summary>
    /// Interaction logic for BlankPanelView.xaml
    /// </summary>
    public sealed partial class BlankPanelView
    {
        /// <summary>
        /// No logic beyond loading the XAML.
        /// </summary>
        public BlankPanelView()
        {
            InitializeComponent();
        }
    }
}
