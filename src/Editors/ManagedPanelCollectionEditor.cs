using System;
using System.ComponentModel.Design;
using LANDARA.DesignControls;

namespace Editors
{
    /// <summary>
    /// Provides a UI for editing the collection of ManagedPanel objects.
    /// </summary>
    public class ManagedPanelCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Initializes a new instance of the ManagedPanelCollectionEditor class using the
        /// specified collection type.
        ///</summary>
        ///<param name="type">The type of the collection for this editor to edit.</param>
        public ManagedPanelCollectionEditor(Type type)
            : base(type)
        {
        }

        ///<summary>
        /// Gets the type of the items that this collection contains.
        ///</summary>
        ///<returns>The ManagedPanel type.</returns>
        protected override Type CreateCollectionItemType()
        {
            // Returning the concrete ManagedPanel type makes the designer's Add button create
            // ManagedPanel instances rather than plain objects.
            return typeof(ManagedPanel);
        }
    }
}
