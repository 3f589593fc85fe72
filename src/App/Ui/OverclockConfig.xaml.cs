/*
 * Remembers the graph view model supplied through this view's DataContext.
 */
using System.Windows;
using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace App.Ui
{
    public sealed partial class ContextTrackingView : UserControl
    {
        private ISensorGraphViewModel2 _viewModel;

        public ContextTrackingView()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Values that do not match, including null, are ignored, so the last matching view
            // model stays stored; setting the same instance again changes nothing.
            if (!(e.NewValue is ISensorGraphViewModel2 appConfigViewModel))
            {
                return;
            }

            if (this._viewModel == appConfigViewModel)
            {
                return;
            }

            this._viewModel = appConfigViewModel;
        }
    }
}
