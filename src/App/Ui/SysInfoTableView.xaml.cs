namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SysInfoTableView : UserControl
    {
        /// <summary>
        /// WPF UserControl whose constructor does one thing: load its XAML.
        /// </summary>
        public SysInfoTableView()
        {
            InitializeComponent();
        }
    }
}
