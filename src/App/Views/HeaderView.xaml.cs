namespace App.Views
{
    using System.Windows.Controls;

    public sealed partial class HeaderView : UserControl
    {
        public HeaderView()
        {
            InitializeComponent();
        }
    }
}
