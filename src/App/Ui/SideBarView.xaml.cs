namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SideBarView : UserControl
    {
        /// <summary>
        /// Sealed WPF control whose constructor only builds content from XAML.
        /// </summary>
        public SideBarView()
        {
            InitializeComponent();
        }
    }
}
