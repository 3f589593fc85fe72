namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SensorsView : UserControl
    {
        /// <summary>
        /// WPF user control; the only constructor step loads its XAML.
        /// </summary>
        public SensorsView()
        {
            InitializeComponent();
        }
    }
}
