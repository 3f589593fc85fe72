/*
 * Window code-behind that loads its XAML and sets itself as its own binding source.
 */
namespace App.Ui
{
	using System.Windows;

	public sealed partial class MainWindow2 : Window
	{
		public MainWindow2()
		{
			InitializeComponent();
			base.DataContext = this;
		}
	}
}
