/*
 * Null-checked list helpers. Both throw ArgumentNullException for a null list, and
 * FirstOrDefaultItem returns default(T) for an empty list, such as null or 0.
 */
using System;
using System.Collections.Generic;

internal static class ListHelper
{
    internal static bool HasItems<T>(List<T> list)
    {
        if (list == null)
        {
            throw new ArgumentNullException();
        }

        return list.Count != 0;
    }

    internal static T FirstOrDefaultItem<T>(List<T> list)
    {
        if (list == null)
        {
            throw new ArgumentNullException();
        }

        if (list.Count > 0)
        {
            return list[0];
        }

        return default(T);
    }
}
