/*
 * Code-behind for a data grid control that re-raises wheel scrolling on the grid's parent and
 * commits a pending row edit when the grid unloads.
 */
namespace App.Ui
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	public sealed partial class ScrollableDataGridView : UserControl
	{
		public ScrollableDataGridView()
		{
			InitializeComponent();
		}

		private void OnDataGridPreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (!e.Handled)
			{
				e.Handled = true;
				// The original event is marked handled and a copy is raised on the parent so an
				// enclosing scroller gets the wheel; with no parent it is dropped.
				MouseWheelEventArgs forwarded = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
				forwarded.RoutedEvent = UIElement.MouseWheelEvent;
				forwarded.Source = sender;
				UIElement parent = ((Control)sender).Parent as UIElement;
				parent?.RaiseEvent(forwarded);
			}
		}

		private void OnDataGridUnloaded(object sender, RoutedEventArgs e)
		{
			DataGrid dataGrid = (DataGrid)sender;
			// This commits any in-progress row edit so it is not lost on unload.
			dataGrid.CommitEdit(DataGridEditingUnit.Row, exitEditingMode: true);
		}
	}
}
