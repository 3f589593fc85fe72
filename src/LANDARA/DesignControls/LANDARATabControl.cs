using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// Extended Tab control that provides more customization options.
    /// </summary>
    /// <see cref="System.Windows.Forms.TabControl"/>
    public class LANDARATabControl:TabControl
    {
        // UserControl overrrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  Do not modify it
		// using the code editor.

		private void InitializeComponent() {
			this.SuspendLayout();
			this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LANDARATabControl_DrawItem);
			this.ResumeLayout(false);

		}

        #region Constructor
        /// <summary>
        /// Tabs run down the left side. ItemSize is given before rotation, so each tab is 36 pixels
        /// tall and 125 wide.
        /// </summary>
        public LANDARATabControl()
            :base()
        {
            // This call is required by the Windows Form Designer.
			InitializeComponent();

            this.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ItemSize = new System.Drawing.Size(36, 125);
            
            // The DrawItem handler paints every tab only because of this setting.
            this.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        }
        #endregion

        private void LANDARATabControl_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Brush textcolor;
            TabPage tab = this.TabPages[e.Index];
            Rectangle r = GetTabRect(e.Index);

            // Equality works only while Selected is the sole flag set. If other flags are combined
            // with it, the tab draws as unselected.
            if (e.State == DrawItemState.Selected)
            {
                // Brushes, font and StringFormat are created on every paint and never disposed.
                textcolor = new SolidBrush(Color.Red);
                g.DrawImage(BtnResource.TabBtnSel, e.Bounds);
            }
            else
            {
                textcolor = new SolidBrush(e.ForeColor);
                g.DrawImage(BtnResource.TabBtnActive, e.Bounds);
            }
            Font f = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // Text is centred in GetTabRect rather than e.Bounds. The background image is
            // stretched to e.Bounds.
            g.DrawString(tab.Text, f, textcolor, r, new StringFormat(sf));
        }

    }
}
