namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SysInfoOverviewView : UserControl
    {
        /// <summary>
        /// WPF control; construction only loads the element tree from markup.
        /// </summary>
        public SysInfoOverviewView()
        {
            InitializeComponent();
        }
    }
}
