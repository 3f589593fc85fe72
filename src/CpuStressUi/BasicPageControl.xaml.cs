/*
 * Code-behind for a XAML user control; it only loads its markup.
 */
using System.Windows.Controls;

namespace CpuStressUi
{
	public sealed partial class BasicPageControl : UserControl
	{
		public BasicPageControl()
		{
			InitializeComponent();
		}
	}
}
