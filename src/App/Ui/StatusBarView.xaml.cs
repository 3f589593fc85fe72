namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class StatusBarView : UserControl
    {
        /// <summary>
        /// WPF UserControl; its constructor just runs the XAML-generated InitializeComponent.
        /// </summary>
        public StatusBarView()
        {
            InitializeComponent();
        }
    }
}
