namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class SimpleScheduleView : UserControl
    {
        /// <summary>
        /// WPF UserControl code-behind; the constructor loads the markup, nothing else.
        /// </summary>
        public SimpleScheduleView()
        {
            InitializeComponent();
        }
    }
}
