/*
 * An extension that lazily yields each descendant of a WPF element that is of type T, depth-first
 * in child order, with each match returned before its own descendants.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

public static class VisualTreeExtensions
{
    public static IEnumerable<T> GetVisualChildren<T>(this DependencyObject obj) where T : DependencyObject
    {
        int count = VisualTreeHelper.GetChildrenCount(obj);

        for (int i = 0; i < count; i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(obj, i);

            if (child is T)
                yield return (T) child;

            // The search goes on through children that do not match, so matches nested below them
            // are still found.
            foreach (T nested in GetVisualChildren<T>(child))
                yield return nested;
        }
    }
}
