namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SensorTableGraphView : UserControl
    {
        /// <summary>
        /// WPF control code-behind; its constructor loads the XAML and adds nothing.
        /// </summary>
        public SensorTableGraphView()
        {
            InitializeComponent();
        }
    }
}
