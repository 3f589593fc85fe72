namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class DialogView : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF control; construction only runs InitializeComponent on it.
        /// </summary>
        public DialogView()
        {
            InitializeComponent();
        }
    }
}
