namespace App.Ui
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for LandaraApplication.xaml
    /// </summary>
    public sealed partial class LandaraApplication : Application
    {
    }
}
