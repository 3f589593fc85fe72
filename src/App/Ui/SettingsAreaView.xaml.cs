namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SettingsAreaView : UserControl
    {
        /// <summary>
        /// Code-behind of a WPF UserControl; construction loads its XAML markup.
        /// </summary>
        public SettingsAreaView()
        {
            InitializeComponent();
        }
    }
}
