using System.Windows;
using System.Windows.Controls;

namespace App.Ui
{
    /// <summary>
    /// The empty user control
    /// </summary>
    public sealed partial class EmptyView
    {
        public EmptyView()
        {
            // Loads the XAML-defined content; this class adds no behaviour of its own.
            InitializeComponent();
        }
    }
}
