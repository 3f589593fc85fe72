namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class PeriodDurationView : UserControl
    {
        /// <summary>
        /// Code-behind of a WPF control; the constructor just loads its XAML.
        /// </summary>
        public PeriodDurationView()
        {
            InitializeComponent();
        }
    }
}
