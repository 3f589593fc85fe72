namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class ScheduleView : UserControl
    {
        /// <summary>
        /// WPF control whose constructor builds its content from the XAML file.
        /// </summary>
        public ScheduleView()
        {
            InitializeComponent();
        }
    }
}
