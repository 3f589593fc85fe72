/*
 * Code-behind for a XAML user control; it only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace CpuStressUi
{
	public sealed partial class SimplePanelControl : UserControl
	{
		public SimplePanelControl()
		{
			InitializeComponent();
		}
	}
}
