namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class StopConditionsSettingsView : UserControl
    {
        /// <summary>
        /// Sealed WPF UserControl code-behind; the constructor only loads the control's XAML
        /// markup.
        /// </summary>
        public StopConditionsSettingsView()
        {
            InitializeComponent();
        }
    }
}
