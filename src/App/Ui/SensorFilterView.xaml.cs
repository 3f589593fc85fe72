namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SensorFilterView : UserControl
    {
        /// <summary>
        /// Code-behind only; the constructor calls InitializeComponent to load the XAML.
        /// </summary>
        public SensorFilterView()
        {
            InitializeComponent();
        }
    }
}
