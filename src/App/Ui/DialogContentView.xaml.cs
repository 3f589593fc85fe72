namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class DialogContentView : UserControl
    {
        /// <summary>
        /// WPF UserControl whose constructor does nothing but load its XAML.
        /// </summary>
        public DialogContentView()
        {
            InitializeComponent();
        }
    }
}
