namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SensorTableView : UserControl
    {
        /// <summary>
        /// UserControl whose constructor runs InitializeComponent, loading the XAML-declared
        /// elements.
        /// </summary>
        public SensorTableView()
        {
            InitializeComponent();
        }
    }
}
