/*
 * A WPF control whose constructor does nothing beyond loading its XAML.
 */
namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class ComingSoonView : UserControl
    {
        public ComingSoonView()
        {
            InitializeComponent();
        }
    }
}
