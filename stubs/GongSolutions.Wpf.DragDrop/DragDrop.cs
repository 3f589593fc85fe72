// Stand-in for the gong-wpf-dragdrop package (not served): the drag and drop contracts the schedule
// editor implements and the helpers it calls.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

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

    public class DropTargetHighlightAdorner : DropTargetAdorner
    {
        public DropTargetHighlightAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }
    }

    public class DropTargetInsertionAdorner : DropTargetAdorner
    {
        public DropTargetInsertionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }
    }

    public static class DragDrop
    {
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
