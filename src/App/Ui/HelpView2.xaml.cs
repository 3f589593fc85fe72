/*
 * Code-behind for a user control that only initializes its XAML content.
 */
namespace App.Ui
{
	using System.Windows.Controls;

	public sealed partial class HelpView2 : UserControl
	{
		public HelpView2()
		{
			InitializeComponent();
		}
	}
}
