namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class FlagsDialog : UserControl
    {
        /// <summary>
        /// Sealed WPF UserControl; its constructor loads the XAML-defined element tree.
        /// </summary>
        public FlagsDialog()
        {
            InitializeComponent();
        }
    }
}
