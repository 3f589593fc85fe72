using System.Windows;

namespace GpuMonitor
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public sealed partial class MainWindow : Window
	{
		public MainWindow()
		{
			InitializeComponent();

			// Bindings in the window's XAML resolve against the window's own properties.
			DataContext = this;
		}
	}
}
