/*
 * Code-behind for a XAML user control; its constructor only loads markup.
 */
using System.Windows.Controls;

namespace CpuStressUi
{
	public sealed partial class StaticContentControl : UserControl
	{
		public StaticContentControl()
		{
			InitializeComponent();
		}
	}
}
