using System.Windows;
using System.Windows.Controls;

namespace App.Ui
{
    public sealed partial class TableColumnView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableColumnView"/> class.
        /// </summary>
        public TableColumnView()
        {
            InitializeComponent();
            DataContextChanged += EventHandlerOnDataContextChanged;
        }

        /// <summary>
        /// Hands the column definition to the view model each time a IGraphTableLayout becomes the
        /// context; any other context is ignored.
        /// </summary>
        private void EventHandlerOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(DataContext is IGraphTableLayout viewModel))
            {
                return;
            }

            viewModel.TableColumn = tableColumn;
        }
    }
}
