using System.Collections.Generic;
using System.Windows.Forms;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// A list of controls that can also be looked up by Name; an unknown name gives null.
    /// </summary>
    public class NamedControlList<T> : List<T> where T : Control
    {
        public T this[string name]
        {
            get { return Find(c => c.Name == name); }
        }
    }
}
