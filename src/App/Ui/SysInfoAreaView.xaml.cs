namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SysInfoAreaView : UserControl
    {
        /// <summary>
        /// Code-behind whose constructor builds this WPF control from its XAML.
        /// </summary>
        public SysInfoAreaView()
        {
            InitializeComponent();
        }
    }
}
