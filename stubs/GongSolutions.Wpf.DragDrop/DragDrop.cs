// Stand-in for the gong-wpf-dragdrop package (not served): the drag and drop contracts the schedule
// editor implements, the helpers it calls, and the attached behaviour its view sets: an items control's
// item is dragged through System.Windows.DragDrop and dropped before or after the item under the
// pointer (items stacked vertically), all drags sharing one context. No adorner is drawn.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using GongSolutions.Wpf.DragDrop.Utilities;

namespace GongSolutions.Wpf.DragDrop
{
    public interface IDragInfo
    {
        object Data { get; set; }

        DragDropEffects Effects { get; set; }

        object SourceItem { get; }

        IEnumerable SourceCollection { get; }

        UIElement VisualSourceItem { get; }

        DragDropKeyStates DragDropCopyKeyState { get; }
    }

    public interface IDropInfo
    {
        object Data { get; }

        IDragInfo DragInfo { get; }

        object TargetItem { get; }

        UIElement VisualTarget { get; }

        UIElement VisualTargetItem { get; }

        IEnumerable TargetCollection { get; }

        int InsertIndex { get; }

        int UnfilteredInsertIndex { get; }

        RelativeInsertPosition InsertPosition { get; }

        DragDropKeyStates KeyStates { get; }

        bool IsSameDragDropContextAsSource { get; }

        DragDropEffects Effects { get; set; }

        Type DropTargetAdorner { get; set; }
    }

    public interface IDragSource
    {
        bool CanStartDrag(IDragInfo dragInfo);

        void Dropped(IDropInfo dropInfo);

        void DragDropOperationFinished(DragDropEffects operationResult, IDragInfo dragInfo);

        void DragCancelled();

        bool TryCatchOccurredException(Exception exception);
    }

    public interface IDropTarget
    {
        void DragOver(IDropInfo dropInfo);

        void Drop(IDropInfo dropInfo);
    }

    [Flags]
    public enum RelativeInsertPosition
    {
        None = 0,
        BeforeTargetItem = 1,
        AfterTargetItem = 2,
        TargetItemCenter = 4,
    }

    public static class DropTargetAdorners
    {
        public static Type Highlight => typeof(DropTargetHighlightAdorner);

        public static Type Insert => typeof(DropTargetInsertionAdorner);
    }

    public abstract class DropTargetAdorner : Adorner
    {
        protected DropTargetAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            IsHitTestVisible = false;
        }
    }

    /// <summary>
    /// Draws nothing here, whereas the library's highlight adorner paints a rectangle around the
    /// target item.
    /// </summary>
    public class DropTargetHighlightAdorner : DropTargetAdorner
    {
        public DropTargetHighlightAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }
    }

    /// <summary>
    /// Draws nothing here, whereas the library's insertion adorner paints a line at the insertion
    /// point between items.
    /// </summary>
    public class DropTargetInsertionAdorner : DropTargetAdorner
    {
        public DropTargetInsertionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }
    }

    public class DragInfo : IDragInfo
    {
        public DragInfo(ItemsControl itemsControl, UIElement visualSourceItem)
        {
            VisualSourceItem = visualSourceItem;
            SourceItem = itemsControl.ItemContainerGenerator.ItemFromContainer(visualSourceItem);
            SourceCollection = itemsControl.ItemsSource;
            // Data is set to the pressed item, and Effects starts as Copy and Move. In the library
            // both are left for IDragSource.StartDrag to fill, and this IDragSource has no such
            // method.
            Data = SourceItem;
        }

        public object Data { get; set; }

        public DragDropEffects Effects { get; set; } = DragDropEffects.Copy | DragDropEffects.Move;

        public object SourceItem { get; }

        public IEnumerable SourceCollection { get; }

        public UIElement VisualSourceItem { get; }

        public DragDropKeyStates DragDropCopyKeyState { get; }
    }

    public class DropInfo : IDropInfo
    {
        public DropInfo(ItemsControl itemsControl, DragEventArgs e, IDragInfo dragInfo)
        {
            DragInfo = dragInfo;
            Data = dragInfo != null ? dragInfo.Data : e.Data;
            KeyStates = e.KeyStates;
            VisualTarget = itemsControl;
            TargetCollection = itemsControl.ItemsSource;
            VisualTargetItem = ItemsControl.ContainerFromElement(itemsControl, (DependencyObject)e.OriginalSource) as UIElement;
            var list = TargetCollection.TryGetList();
            if (VisualTargetItem == null)
            {
                InsertIndex = itemsControl.Items.Count;
                UnfilteredInsertIndex = list?.Count ?? InsertIndex;
                return;
            }

            TargetItem = itemsControl.ItemContainerGenerator.ItemFromContainer(VisualTargetItem);
            var after = e.GetPosition(VisualTargetItem).Y > VisualTargetItem.RenderSize.Height / 2 ? 1 : 0;
            // Only before or after is set. The library also adds TargetItemCenter when the pointer
            // is in the middle half of the item's height, which never happens here.
            InsertPosition = after == 1 ? RelativeInsertPosition.AfterTargetItem : RelativeInsertPosition.BeforeTargetItem;
            InsertIndex = itemsControl.ItemContainerGenerator.IndexFromContainer(VisualTargetItem) + after;
            UnfilteredInsertIndex = list != null ? list.IndexOf(TargetItem) + after : InsertIndex;
        }

        public object Data { get; }

        public IDragInfo DragInfo { get; }

        public object TargetItem { get; }

        public UIElement VisualTarget { get; }

        public UIElement VisualTargetItem { get; }

        public IEnumerable TargetCollection { get; }

        public int InsertIndex { get; }

        public int UnfilteredInsertIndex { get; }

        public RelativeInsertPosition InsertPosition { get; }

        public DragDropKeyStates KeyStates { get; }

        public bool IsSameDragDropContextAsSource => DragInfo != null;

        public DragDropEffects Effects { get; set; }

        public Type DropTargetAdorner { get; set; }
    }

    public static class DragDrop
    {
        public static readonly DependencyProperty IsDragSourceProperty =
            DependencyProperty.RegisterAttached("IsDragSource", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty =
            DependencyProperty.RegisterAttached("IsDropTarget", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDropTargetChanged));

        public static readonly DependencyProperty DragHandlerProperty =
            DependencyProperty.RegisterAttached("DragHandler", typeof(IDragSource), typeof(DragDrop));

        public static readonly DependencyProperty DropHandlerProperty =
            DependencyProperty.RegisterAttached("DropHandler", typeof(IDropTarget), typeof(DragDrop));

        private static DragInfo _pressedItem;
        private static Point _pressedAt;
        private static DragInfo _dragInfo;
        private static DropInfo _dropInfo;

        public static void SetIsDragSource(DependencyObject element, bool value)
        {
            element.SetValue(IsDragSourceProperty, value);
        }

        public static void SetIsDropTarget(DependencyObject element, bool value)
        {
            element.SetValue(IsDropTargetProperty, value);
        }

        public static IDragSource GetDragHandler(DependencyObject element)
        {
            return (IDragSource)element.GetValue(DragHandlerProperty);
        }

        public static void SetDragHandler(DependencyObject element, IDragSource value)
        {
            element.SetValue(DragHandlerProperty, value);
        }

        public static IDropTarget GetDropHandler(DependencyObject element)
        {
            return (IDropTarget)element.GetValue(DropHandlerProperty);
        }

        public static void SetDropHandler(DependencyObject element, IDropTarget value)
        {
            element.SetValue(DropHandlerProperty, value);
        }

        private static void OnIsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemsControl = (ItemsControl)d;
            itemsControl.PreviewMouseLeftButtonDown -= OnMouseLeftButtonDown;
            itemsControl.PreviewMouseMove -= OnMouseMove;
            if ((bool)e.NewValue)
            {
                itemsControl.PreviewMouseLeftButtonDown += OnMouseLeftButtonDown;
                itemsControl.PreviewMouseMove += OnMouseMove;
            }
        }

        private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemsControl = (ItemsControl)d;
            itemsControl.AllowDrop = (bool)e.NewValue;
            itemsControl.DragEnter -= OnDragOverOrDrop;
            itemsControl.DragOver -= OnDragOverOrDrop;
            itemsControl.Drop -= OnDragOverOrDrop;
            if ((bool)e.NewValue)
            {
                itemsControl.DragEnter += OnDragOverOrDrop;
                itemsControl.DragOver += OnDragOverOrDrop;
                itemsControl.Drop += OnDragOverOrDrop;
            }
        }

        private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var itemsControl = (ItemsControl)sender;
            // Any press inside an item container arms a drag. The library skips presses on
            // elements such as scroll bars and text boxes, and on those marked with its
            // DragSourceIgnore property.
            var item = ItemsControl.ContainerFromElement(itemsControl, (DependencyObject)e.OriginalSource) as UIElement;
            _pressedItem = item != null ? new DragInfo(itemsControl, item) : null;
            _pressedAt = e.GetPosition(itemsControl);
        }

        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                _pressedItem = null;
            }

            var itemsControl = (ItemsControl)sender;
            var moved = e.GetPosition(itemsControl) - _pressedAt;
            var handler = GetDragHandler(itemsControl);
            // With no DragHandler set, nothing is dragged here. The library falls back to its
            // default drag handler in that case.
            if (_pressedItem == null || handler == null
                || (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                    && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance))
            {
                return;
            }

            var dragInfo = _pressedItem;
            _pressedItem = null;
            try
            {
                if (!handler.CanStartDrag(dragInfo))
                {
                    return;
                }

                _dragInfo = dragInfo;
                _dropInfo = null;
                var effects = System.Windows.DragDrop.DoDragDrop(itemsControl, dragInfo.Data, dragInfo.Effects);
                if (_dropInfo != null)
                {
                    handler.Dropped(_dropInfo);
                    handler.DragDropOperationFinished(effects, dragInfo);
                }
                else
                {
                    handler.DragCancelled();
                }
            }
            catch (Exception exception)
            {
                if (!handler.TryCatchOccurredException(exception))
                {
                    throw;
                }
            }
            finally
            {
                _dragInfo = null;
                _dropInfo = null;
            }
        }

        private static void OnDragOverOrDrop(object sender, DragEventArgs e)
        {
            var itemsControl = (ItemsControl)sender;
            var handler = GetDropHandler(itemsControl);
            // With no DropHandler set, the event is left unhandled. The library would use its
            // default drop handler, which inserts or moves the items itself.
            if (handler == null)
            {
                return;
            }

            var dropInfo = new DropInfo(itemsControl, e, _dragInfo);
            handler.DragOver(dropInfo);
            if (e.RoutedEvent == UIElement.DropEvent && dropInfo.Effects != DragDropEffects.None)
            {
                handler.Drop(dropInfo);
                _dropInfo = dropInfo;
            }

            e.Effects = dropInfo.Effects;
            e.Handled = true;
        }

        /// <summary>
        /// Only stored: nothing in this stub reads it. The library's default drop handler selects
        /// the dropped items in the target when it is true.
        /// </summary>
        public static readonly DependencyProperty SelectDroppedItemsProperty =
            DependencyProperty.RegisterAttached("SelectDroppedItems", typeof(bool), typeof(DragDrop), new PropertyMetadata(false));

        public static bool GetSelectDroppedItems(DependencyObject element)
        {
            return (bool)element.GetValue(SelectDroppedItemsProperty);
        }

        public static void SetSelectDroppedItems(DependencyObject element, bool value)
        {
            element.SetValue(SelectDroppedItemsProperty, value);
        }
    }
}
