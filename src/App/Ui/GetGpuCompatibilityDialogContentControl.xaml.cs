namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class GetGpuCompatibilityDialogContentControl : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF UserControl; the constructor only calls the XAML-generated
        /// InitializeComponent.
        /// </summary>
        public GetGpuCompatibilityDialogContentControl()
        {
            InitializeComponent();
        }
    }
}
