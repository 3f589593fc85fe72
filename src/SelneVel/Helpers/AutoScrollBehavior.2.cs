/*
 * Attached bool property that keeps a ScrollViewer pinned to its bottom. Setting it true
 * subscribes to ScrollChanged and jumps to the end at once, and each later change in content
 * height scrolls to the bottom again. Setting it false removes the handler. On any element that is
 * not a ScrollViewer, the property is stored but has no effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SelneVel.Helpers
{
    public static class AutoScrollBehavior
    {
        public static readonly DependencyProperty AutoScrollProperty
            = DependencyProperty.RegisterAttached("AutoScroll", typeof(bool), typeof(AutoScrollBehavior),
                new PropertyMetadata(false, AutoScrollPropertyChanged));

        public static void AutoScrollPropertyChanged(DependencyObject obj,
            DependencyPropertyChangedEventArgs args)
        {
            // Only ScrollViewer targets are wired; anything else is ignored.
            if (obj is not ScrollViewer scrollViewer)
            {
                return;
            }

            if (args.NewValue is true)
            {
                scrollViewer.ScrollChanged += OnScrollChanged;
                scrollViewer.ScrollToEnd();
            }
            else
            {
                scrollViewer.ScrollChanged -= OnScrollChanged;
            }
        }

        private static void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // A user scroll changes only the offset, not the extent height, so it does not snap
            // back; only content that grows or shrinks does.
            if (Math.Abs(e.ExtentHeightChange) != 0)
            {
                if (sender is ScrollViewer scrollViewer)
                {
                    scrollViewer?.ScrollToBottom();
                }
            }
        }

        public static bool GetAutoScroll(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoScrollProperty);
        }

        public static void SetAutoScroll(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoScrollProperty, value);
        }
    }
}
