namespace App.Views
{
    using System.Windows.Controls;

    public sealed partial class DashboardView : UserControl
    {
        public DashboardView()
        {
            InitializeComponent();
        }
    }
}
