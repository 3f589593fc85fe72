/*
 * Code-behind for a user control whose constructor only loads its XAML.
 */
namespace App.Ui
{
	using System.Windows.Controls;

	public sealed partial class PlaceholderView : UserControl
	{
		public PlaceholderView()
		{
			InitializeComponent();
		}
	}
}
