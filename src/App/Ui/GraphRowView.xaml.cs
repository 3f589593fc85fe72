/*
 * Whenever a GraphRowViewModel becomes the DataContext, the control's graphRow element is handed
 * to it so the view model can drive it.
 */
namespace App.Ui
{
	using System.Windows;
	using System.Windows.Controls;

	public sealed partial class GraphRowView : UserControl
	{
		public GraphRowView()
		{
			InitializeComponent();
			base.DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			GraphRowViewModel viewModel = base.DataContext as GraphRowViewModel;
			// DataContext values of any other type are ignored.
			if (viewModel != null)
			{
				viewModel.GraphRow = graphRow;
			}
		}
	}
}
