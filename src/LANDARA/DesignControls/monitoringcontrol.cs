/*
 * Shows a real-time graph under a title label that is docked to the top, and draws a one-pixel
 * black line along the right and bottom edges. The constructor runs the designer setup first and
 * then puts a graph created here at (17, 34), sized 500×600. It also turns on double-buffered user
 * painting. The Title property reads and writes the label's text.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using LANDARA.Graph;

namespace LANDARA.DesignControls
{
    public partial class MonitoringControl : UserControl
    {
        #region Member Variables

        private LANDARARealTimeGraph _graph;

        #endregion

        #region Member Methods
        public MonitoringControl()
        {
            InitializeComponent();
            _graph = new LANDARARealTimeGraph();
            _graph.Parent = this;
            _graph.Size = new Size(500, 600);
            _graph.Location = new Point(17, 34);
            // These three styles together give flicker-free, fully owner-driven painting of the
            // border.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        public LANDARARealTimeGraph Graph
        {
            get { return _graph; }
        }

        [Category("Appearance"), Browsable(true)]
        public string Title
        {
            get
            {
                return TitleLbl.Text;
            }
            set
            {
                TitleLbl.Text = value;
            }
        }

        private void MonitoringControl_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.Black);
            p.Width = 1;
            Graphics g = e.Graphics;
            // Width - 1 and Height - 1 are the last visible pixel column and row.
            g.DrawLine(p, Width - 1, 0, Width - 1, Height);
            g.DrawLine(p, 0, Height - 1, Width, Height - 1);
            p.Dispose();
        }
        #endregion
    }
}
