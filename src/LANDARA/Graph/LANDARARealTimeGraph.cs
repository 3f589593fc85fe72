/*
 * Rebuilds and redraws a ZedGraph master pane of real-time sensor plots. Reconfigure drops the old
 * panes and adds one pane per sensor kind in a fixed order, skipping kinds with no plotted sensor.
 * It then lays the panes out in one column and sizes their fonts. UpdateDisplay later refreshes
 * the X axes from any thread by posting the work to the UI thread. IsSmall and the control's width
 * feed the font sizes and margins, which CalcFontSize pushes to each pane after every layout or
 * resize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANDARA.CPUZ;
using LANDARA.DesignControls;
using LANDARA.Monito;
using ZedGraph;

namespace LANDARA.Graph
{
    /// <summary>
    /// The real-time monitoring graphs: one pane, stacked in a column, per kind of plotted sensor (CPU and
    /// memory usage, FPS, clocks, available memory, temperatures, voltages, fans), one line per sensor.
    /// When small, the panes below the first leave room on their left for the sensor table, which
    /// AnchorPoint places.
    /// </summary>
    public class LANDARARealTimeGraph : ZedGraphControl, IMonitoringDisplayControl
    {
        private bool _doUpdate = true;
        private bool _isSmall;

        public LANDARARealTimeGraph()
        {
            // Removes the default pane, so only panes added by Reconfigure are drawn.
            MasterPane.PaneList.Clear();
            MasterPane.Fill = new Fill(Global.MainFormColor);
            MasterPane.Border.IsVisible = false;
            MasterPane.Margin.All = 0;
            MasterPane.InnerPaneGap = 2;
        }

        public bool DoUpdate
        {
            get { return _doUpdate; }
            set { _doUpdate = value; }
        }

        public bool IsSmall
        {
            get { return _isSmall; }
            set
            {
                _isSmall = value;
                foreach (LANDARARealTimeGraphPane pane in MasterPane.PaneList)
                    pane.IsSmall = value;
            }
        }

        /// <summary>
        /// Top left corner of the room below the first pane.
        /// </summary>
        public Point AnchorPoint
        {
            get
            {
                if (MasterPane.PaneList.Count == 0)
                    return Point.Empty;
                // The point is 25 pixels below the bottom of the first pane; with no panes it is
                // (0,0).
                return new Point(0, (int)MasterPane.PaneList[0].Rect.Bottom + 25);
            }
        }

        public void Reconfigure()
        {
            // Old panes get Unsubscribe before they are dropped, because after Clear they can no
            // longer be reached.
            Unsubscribe();
            MasterPane.PaneList.Clear();
            SensorList sysInfo = SysInfoWrapper.Instance.SysInfoSensors.GetRealTimePlotSensorsByClass(SensorClass.SysInfo);
            // Only CpuUsage sensors feed the usage pane; MemUsed sensors go to the
            // available-memory pane.
            _AddPane(new OCCTCPUMEMUsageRealTimeGraphPane(), sysInfo.FindAll(s => s.Type == SensorType.CpuUsage));
            _AddPane(new OCCTFPSRealTimeGraphPane(), sysInfo.FindAll(s => s.Type == SensorType.FPS));
            _AddPane(new LANDARAFreqRealTimeGraphPane(), sysInfo.FindAll(s => s.Type == SensorType.Freq));
            _AddPane(new LANDARAMemAvailableRealTimeGraphPane(), sysInfo.FindAll(s => s.Type == SensorType.MemUsed));
            SensorList sensors = Monitoring.Instance.ActivePlugin.Sensors;
            _AddPane(new LANDARATempRealTimeGraphPane(), sensors.GetRealTimePlotSensorsByClass(SensorClass.Temp));
            _AddPane(new LANDARAVoltRealTimeGraphPane(), sensors.GetRealTimePlotSensorsByClass(SensorClass.Volt));
            _AddPane(new LANDARAFanRealTimeGraphPane(), sensors.GetRealTimePlotSensorsByClass(SensorClass.Fan));
            // Reapplies the stored flag so the new panes take it too.
            IsSmall = _isSmall;
            using (Graphics g = CreateGraphics())
                MasterPane.SetLayout(g, PaneLayout.SingleColumn);
            CalcFontSize();
            AxisChange();
            Invalidate();
        }

        private void _AddPane(LANDARARealTimeGraphPane pane, List<Sensor> sensors)
        {
            // Kinds with no plotted sensor get no pane, so the column holds only populated panes.
            if (sensors.Count == 0)
                return;
            // Colours cycle by index: with 3 palette entries, the fourth line reuses the first
            // colour.
            for (int i = 0; i < sensors.Count; i++)
                pane.AddLine(sensors[i], Global.GraphLineColor[i % Global.GraphLineColor.Length]);
            MasterPane.Add(pane);
        }

        public void UpdateDisplay()
        {
            // BeginInvoke needs a window handle, so nothing is posted before one exists or while
            // updates are turned off.
            if (!_doUpdate || !IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(delegate
            {
                foreach (LANDARARealTimeGraphPane pane in MasterPane.PaneList)
                    pane.SetupXAxis();
                AxisChange();
                Invalidate();
            }));
        }

        public void Unsubscribe()
        {
            foreach (LANDARARealTimeGraphPane pane in MasterPane.PaneList)
                pane.Unsubscribe();
        }

        public void CalcFontSize()
        {
            // The title gets size plus 4: 11 when small, 13 otherwise.
            float size = _isSmall ? 7 : 9;
            foreach (LANDARARealTimeGraphPane pane in MasterPane.PaneList)
            {
                pane.SetFontSize(size + 4, size, size, 30);
                pane.UpdateMargin(Width);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // With no master pane there is nothing to lay out.
            if (MasterPane == null)
                return;
            using (Graphics g = CreateGraphics())
                MasterPane.SetLayout(g, PaneLayout.SingleColumn);
            CalcFontSize();
        }
    }
}
