namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SysInfoPageView : UserControl
    {
        /// <summary>
        /// UserControl code-behind; the constructor loads the XAML via InitializeComponent.
        /// </summary>
        public SysInfoPageView()
        {
            InitializeComponent();
        }
    }
}
