/*
 * Property-grid reference converter for ManagedPanel values that offers only the panels belonging
 * to the PanelManager being edited.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using LANDARA.DesignControls;

namespace TypeConverters
{
	public class SelectedPanelConverter: ReferenceConverter
	{
		public SelectedPanelConverter(): base(typeof(ManagedPanel))
		{
		}
		
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{	
			// A null context always gives false; otherwise context.Instance must be a
			// PanelManager, or the cast throws.
			if(context != null) 
			{
				PanelManager p = (PanelManager)context.Instance;
				return p.ManagedPanels.Contains((ManagedPanel)value);
			}	
		
			return false;
		}
	}

}
