// Stand-in for gong-wpf-dragdrop's ItemsControlExtensions (not served): the selection helpers the
// schedule editor calls after a drop.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GongSolutions.Wpf.DragDrop.Utilities
{
    public static class ItemsControlExtensions
    {
        public static void ClearSelectedItems(this ItemsControl itemsControl)
        {
            if (itemsControl is ListBox listBox && listBox.SelectionMode != SelectionMode.Single)
            {
                listBox.SelectedItems.Clear();
            }
            else if (itemsControl is Selector selector)
            {
                selector.SelectedItem = null;
            }
        }

        public static void SetItemSelected(this ItemsControl itemsControl, object item, bool value)
        {
            if (itemsControl is ListBox listBox && listBox.SelectionMode != SelectionMode.Single)
            {
                if (value)
                {
                    listBox.SelectedItems.Add(item);
                }
                else
                {
                    listBox.SelectedItems.Remove(item);
                }
            }
            else if (itemsControl is Selector selector)
            {
                // A DataGrid or other MultiSelector that is not a ListBox gets only SelectedItem
                // here, while the library uses its SelectedItems when several are allowed.
                selector.SelectedItem = value ? item : null;
            }
            else if (itemsControl.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem treeViewItem)
            {
                treeViewItem.IsSelected = value;
            }
        }
    }
}
