/*
 * Two null-checked List<T> helpers: one tells whether the list has any element, the other returns
 * the first element or the type's default when the list is empty.
 */
using System;
using System.Collections.Generic;

internal static class ListExtensions
{
    internal static bool HasItems<T>(List<T> items)
    {
        if (items is null)
        {
            throw new ArgumentNullException(nameof(items));
        }

        return items.Count != 0;
    }

    internal static T FirstItemOrDefault<T>(List<T> items)
    {
        if (items is null)
        {
            throw new ArgumentNullException(nameof(items));
        }

        return items.Count > 0 ? items[0] : default;
    }
}
