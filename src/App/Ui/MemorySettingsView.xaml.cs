namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class MemorySettingsView : UserControl
    {
        /// <summary>
        /// Code-behind whose constructor only loads this WPF control's XAML content.
        /// </summary>
        public MemorySettingsView()
        {
            InitializeComponent();
        }
    }
}
