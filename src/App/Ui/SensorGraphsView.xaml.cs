namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SensorGraphsView : UserControl
    {
        /// <summary>
        /// Sealed WPF UserControl; constructing it just loads the markup-defined tree.
        /// </summary>
        public SensorGraphsView()
        {
            InitializeComponent();
        }
    }
}
