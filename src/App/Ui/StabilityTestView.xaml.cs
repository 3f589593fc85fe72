namespace App.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for StabilityTestView.xaml
    /// </summary>
    public sealed partial class StabilityTestView : UserControl
    {
        public StabilityTestView()
        {
            // Loads the control tree declared in the matching XAML file; bindings resolve after
            // this.
            InitializeComponent();
        }
    }
}
