// Stand-in for gong-wpf-dragdrop's TypeUtilities (not served): the collection helpers the schedule
// editor calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace GongSolutions.Wpf.DragDrop.Utilities
{
    public static class TypeUtilities
    {
        public static Type GetCommonBaseClass(this IEnumerable items)
        {
            Type common = null;
            foreach (var item in items.Cast<object>().Where(i => i != null))
            {
                var type = item.GetType();
                if (common == null)
                {
                    common = type;
                    continue;
                }

                while (!common.IsAssignableFrom(type))
                {
                    common = common.BaseType;
                }
            }

            return common ?? typeof(object);
        }

        public static IList TryGetList(this IEnumerable enumerable)
        {
            if (enumerable is ICollectionView view)
            {
                enumerable = view.SourceCollection;
            }

            // An enumerable that is not an IList gives null here, while the library returns a new
            // list of its items.
            return enumerable as IList;
        }
    }
}
