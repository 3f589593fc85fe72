namespace App.Ui
{
    using System.Windows.Controls;

    public sealed partial class Gpu3dSettingsView : UserControl
    {
        /// <summary>
        /// UserControl code-behind whose only step on construction is loading its XAML.
        /// </summary>
        public Gpu3dSettingsView()
        {
            InitializeComponent();
        }
    }
}
