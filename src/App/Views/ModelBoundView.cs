#pragma warning disable CS1591
namespace App.Views;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

public sealed partial class ModelBoundView : UserControl
{
    private DocumentModel model;

    public ModelBoundView()
    {
        this.InitializeComponent();

        this.DataContextChanged += OnDataContextChanged;
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Other data context types and the instance already held are ignored.
        if (e.NewValue is not DocumentModel viewModel ||
            model == viewModel)
        {
            return;
        }

        model = viewModel;
    }
}
#pragma warning restore CS1591
