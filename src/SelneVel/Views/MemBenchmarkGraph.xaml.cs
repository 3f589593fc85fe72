/*
 * Keeps the Plot control's model in step with a view model. On each DataContext change it moves
 * its PropertyChanged subscription from the old view model to the new one and copies Model across.
 * It copies Model again whenever the view model reports that Model changed.
 */
namespace SelneVel.Views {
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    public sealed partial class ChartView : UserControl {
        private ISensorGraphSingleLineViewModel _viewModel;

        public ChartView() {
            this.InitializeComponent();

            this.DataContextChanged += this.OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            var viewModel = e.NewValue as ISensorGraphSingleLineViewModel;
            // A null or non-matching DataContext leaves the previous view model and its
            // subscription in place, and the same instance is never subscribed twice.
            if (viewModel == null || ReferenceEquals(this._viewModel, viewModel)) {
                return;
            }

            if (this._viewModel != null) {
                this._viewModel.PropertyChanged -= this.Context_PropertyChanged;
            }

            this._viewModel = viewModel;
            this._viewModel.PropertyChanged += this.Context_PropertyChanged;
            this.Plot.Model = this._viewModel.Model;
        }

        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == nameof(this._viewModel.Model)) {
                this.Plot.Model = this._viewModel.Model;
            }
        }
    }
}
