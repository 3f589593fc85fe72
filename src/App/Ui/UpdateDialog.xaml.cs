namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class UpdateDialog : UserControl
    {
        /// <summary>
        /// WPF UserControl; the constructor only builds it from its XAML.
        /// </summary>
        public UpdateDialog()
        {
            InitializeComponent();
        }
    }
}
