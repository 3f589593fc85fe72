namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class CpuCoreUsageView : UserControl
    {
        /// <summary>
        /// Sealed UserControl whose constructor builds its visual tree from the XAML.
        /// </summary>
        public CpuCoreUsageView()
        {
            InitializeComponent();
        }
    }
}
