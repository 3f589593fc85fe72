namespace App.Views
{
    /// <summary>
    /// Interaction logic for SystemInformationUserControl.xaml
    /// </summary>
    public sealed partial class SystemInformationUserControl
    {
        /// <summary>
        /// No logic beyond loading the XAML; content comes from bindings.
        /// </summary>
        public SystemInformationUserControl()
        {
            InitializeComponent();
        }
    }
}
