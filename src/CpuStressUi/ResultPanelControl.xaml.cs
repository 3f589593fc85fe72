/*
 * Code-behind for a XAML user control that only loads its markup.
 */
using System.Windows.Controls;

namespace CpuStressUi
{
	public sealed partial class ResultPanelControl : UserControl
	{
		public ResultPanelControl()
		{
			InitializeComponent();
		}
	}
}
