/*
 * Shows one ManagedPanel at a time among the controls added to it. Each ManagedPanel added is
 * docked to fill and stays visible only if it is already the selected one. ManagedPanels rebuilds
 * its list from Controls on every read, and SelectedPanel and SelectedIndex both end by setting
 * Visible on every managed panel, so only the selected one shows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Editors;
using TypeConverters;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// Holds the managed panels added to its Controls, each filling it, and shows only the selected one.
    /// </summary>
    public class PanelManager : Panel
    {
        /// <summary>
        /// Null, or a panel that is not among Controls, leaves every managed panel hidden.
        /// </summary>
        private ManagedPanel _selectedPanel;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (e.Control is ManagedPanel)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.Visible = e.Control == _selectedPanel;
            }
            base.OnControlAdded(e);
        }

        [Editor(typeof(ManagedPanelCollectionEditor), typeof(UITypeEditor))]
        public List<ManagedPanel> ManagedPanels
        {
            get
            {
                // A new list is built on each call, in Controls order, so adding to it adds no
                // control.
                List<ManagedPanel> panels = new List<ManagedPanel>();
                foreach (Control control in Controls)
                {
                    if (control is ManagedPanel)
                        panels.Add((ManagedPanel)control);
                }
                return panels;
            }
        }

        [TypeConverter(typeof(SelectedPanelConverter))]
        public ManagedPanel SelectedPanel
        {
            get { return _selectedPanel; }
            set
            {
                _selectedPanel = value;
                foreach (ManagedPanel panel in ManagedPanels)
                    panel.Visible = panel == value;
            }
        }

        public int SelectedIndex
        {
            get { return ManagedPanels.IndexOf(_selectedPanel); }
            set
            {
                List<ManagedPanel> panels = ManagedPanels;
                // An out-of-range value, for example -1 or Count, selects null and hides all
                // panels.
                SelectedPanel = value >= 0 && value < panels.Count ? panels[value] : null;
            }
        }
    }
}
