/*
 * Sets up a real-time memory graph pane with a translated title and a Y axis fixed from 0 to the
 * total memory that SysInfoWrapper reports.
 */
using LANDARA.CPUZ;
using LANDARA.Translation;
using ZedGraph;
using System;

namespace LANDARA.Graph
{
    public class LANDARAMemAvailableRealTimeGraphPane : LANDARARealTimeGraphPane
    {
        public LANDARAMemAvailableRealTimeGraphPane()
        {
            SetPaneTitle();
            _paneTitle.FontSpec.Angle = 45;
            Margin.Right = 40.0f;
            YAxis.Scale.Min = 0;
            // The upper bound is read once, at construction.
            YAxis.Scale.Max = SysInfoWrapper.Instance.TotalMemAvailable;
            Margin.Top = 10.0f;
        }

        public LANDARAMemAvailableRealTimeGraphPane(int numReadings)
        {
            SetPaneTitle();
            // Sets how many readings the graph holds.
            _readingsPerGraph = numReadings;
            _paneTitle.FontSpec.Angle = 45;
            YAxis.Scale.Min = 0;
            YAxis.Scale.Max = SysInfoWrapper.Instance.TotalMemAvailable;
            Margin.Top = 10.0f;
        }

        public override void SetPaneTitle()
        {
            _paneTitle.Text = Translator.Instance._(Strings.Memory);
        }

        public override bool IsSmall
        {
            get
            {
                return base.IsSmall;
            }
            set
            {
                base.IsSmall = value;
                // Assigned after the base setter runs, so this pane's top margin is the value left
                // in place.
                Margin.Top = 10.0f;
                // Small panes hide the legend; full-size panes show it.
                Legend.IsVisible = !value;
            }
        }
    }
}
