namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class ScheduleDialog : UserControl
    {
        /// <summary>
        /// UserControl code-behind; construction loads the XAML content and nothing more.
        /// </summary>
        public ScheduleDialog()
        {
            InitializeComponent();
        }
    }
}
