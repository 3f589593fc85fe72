/*
 * Code-behind that records the newest ISensorGraphViewModel2 DataContext in a field, ignoring
 * null, other types and the instance already held.
 */
using System.Windows.Controls;

namespace App.Shell;

public sealed partial class OxyGraphView : UserControl
{
    private ISensorGraphViewModel2 _viewModel;

    public OxyGraphView()
    {
        InitializeComponent();
        DataContextChanged += (_, e) =>
        {
            var viewModel = e.NewValue as ISensorGraphViewModel2;
            if (viewModel == null || ReferenceEquals(_viewModel, viewModel))
            {
                return;
            }

            _viewModel = viewModel;
        };
    }
}
