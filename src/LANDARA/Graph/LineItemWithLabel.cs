using System;
using System.Linq;
using ZedGraph;
using System.Drawing;
using LANDARA.Monito;
using LANDARA.Params;

namespace LANDARA.Graph
{
    // Defines a custom line graph with a label and a value.
    // The line is associated with a sensor, which may refresh its readings and therefore causing the graph to be refreshed.
    public class LineItemWithLabel : LineItem
    {
        /// <summary>
        /// X is 1 in chart-fraction units, which puts the label at the right edge of the chart,
        /// next to the end of the line. Y is set to the last point's value on each refresh.
        /// </summary>
        private TextObj _lastPointLbl = new TextObj(string.Empty, 1, 0, CoordType.XChartFractionYScale, AlignH.Left, AlignV.Center);
        private Sensor _sensor;

        public LineItemWithLabel(string label, Sensor s) : base(label)
        {
            _lastPointLbl.FontSpec.Border.IsVisible = false;
            _lastPointLbl.FontSpec.Fill.IsVisible = false;
            _lastPointLbl.IsVisible = true;
            _lastPointLbl.FontSpec.Size = 10;
            // Subscribes to the sensor for the lifetime of this line. Call Unsubscribe before
            // dropping the line, or the sensor keeps it alive and keeps refreshing it.
            s.SensorRefresh += Refresh;
            _sensor = s;
            // Fills in the legend text right away. The value label stays empty until Points is
            // assigned, because the point list is empty or unset at this moment.
            _Refresh(s);
            Line.IsOptimizedDraw = true;
        }

        private void Refresh(object source, EventArgs e)
        {
            Sensor s;
            try
            {
                // If the sender is not a Sensor, the event is ignored and nothing is redrawn.
                s = (Sensor)source;
            }
            catch (Exception)
            {
                return;
            }
            _Refresh(s);
        }
        public TextObj LastPointLbl
        {
            get { return _lastPointLbl; }
        }

        public void SetFontSize(float size)
        {
            _lastPointLbl.FontSpec.Size = size; // graph
            Label.FontSpec.Size = size; // legend
        }

        private void _Refresh(Sensor sensor)
        {
            // Label
            Label.Text = sensor.CustomName + " Min: " +
                sensor.FormatValue(sensor.Readings.Min, true) +
                " Max: " + sensor.FormatValue(sensor.Readings.Max, true);
            // With no points there is no last point to label, but the legend min/max above has
            // already been updated.
            if (Points.Count == 0)
            {
                return;
            }
            PointPair last = Points[Points.Count - 1];
            Logoshka.Instance().Logshka(Label.Text + " Last point: " + last.ToString());
            // Location.X stays at the chart's right edge. Only Y follows the data, in Y-axis
            // units.
            _lastPointLbl.Location.Y = last.Y;
            _lastPointLbl.Text = sensor.PlottedStringValue;
            // Color is the line's own color, so the value label matches its line.
            _lastPointLbl.FontSpec.FontColor = Color;
        }

        public void Unsubscribe()
        {
            if (_sensor != null)
            {
                _sensor.SensorRefresh -= Refresh;
            }
        }
    }

    // Defines a custom PaneRenderer.
    // Details: The pane includes a graph, an axis, customized lines and application/software title.
    public class OCCTCPUMEMUsageRealTimeGraphPane : LANDARARealTimeGraphPane
    {
        public OCCTCPUMEMUsageRealTimeGraphPane()
        {
            YAxis.Scale.Min = 0;
            // The extra headroom above 100 keeps a full-load line from being drawn on the chart
            // border.
            YAxis.Scale.Max = 103;

            _paneTitle.FontSpec.Angle = 45;
            SetPaneTitle();
            Margin.Top = 10;
        }

        public OCCTCPUMEMUsageRealTimeGraphPane(int numReadings)
        {
            // SetPaneTitle runs first here. The base constructor has already created _paneTitle.
            SetPaneTitle();//you must always set pane name after pane creation, because the function sets _paneTitle property
            YAxis.Scale.Min = 0;
            YAxis.Scale.Max = 101;
            // Setting this after the base constructor does not move the X axis. The base
            // constructor already set the X range from the default; SetupXAxis applies the new
            // value.
            _readingsPerGraph = numReadings;
            _paneTitle.FontSpec.Angle = 45;
            Margin.Top = 10;
        }

        public override void SetPaneTitle()
        {
            _paneTitle.Text = Translation.Translator.Instance._("CPU MEM Usage");
        }

        public override bool IsSmall
        {
            get { return base.IsSmall; }
            set
            {
                // Unlike the base setter, this only toggles the legend. _isSmall, the margins and
                // _readingsPerGraph stay unchanged, so the getter keeps returning the old value.
                Legend.IsVisible = !value;
            }
        }
    }

    // Defines a custom PaneRenderer.
    // Details: The pane includes a graph, an axis, customized lines and application/software title.
    public class OCCTFPSRealTimeGraphPane : LANDARARealTimeGraphPane
    {
        public OCCTFPSRealTimeGraphPane()
        {
            SetPaneTitle();//you must always set pane name after pane creation, because the function sets _paneTitle property
            _paneTitle.FontSpec.Angle = 45;
            Margin.Top = 10;
        }

        public OCCTFPSRealTimeGraphPane(int numReadings)
        {
            SetPaneTitle();
            _paneTitle.FontSpec.Angle = 45;
            _readingsPerGraph = numReadings;
            Margin.Top = 10;
        }

        public override void SetPaneTitle()
        {
            _paneTitle.Text = Translation.Translator.Instance._("FPS");
        }

        public override bool IsSmall
        {
            get { return base.IsSmall; }
            set
            {
                base.IsSmall = value;
                Margin.Top = 10;
                Legend.IsVisible = !value;
            }
        }
    }

    // Defines a custom PaneRenderer.
    // Details: The pane includes a graph, an axis, customized lines and application/software title.
    public class LANDARAFanRealTimeGraphPane : LANDARARealTimeGraphPane
    {
        public LANDARAFanRealTimeGraphPane()
        {
            SetPaneTitle();//you must always set pane name after pane creation, because the function sets _paneTitle property
        }
        public override void SetPaneTitle()
        {
            // Unlike the other panes, this has no numReadings constructor, so it always uses the
            // default reading count.
            _paneTitle.Text = Translation.Translator.Instance._("Fan speed") + Constants.TEXT_BASED_SENSOR_GRAPH_NAME;
        }
    }

    // Defines a custom PaneRenderer.
    // Details: The pane includes a graph, an axis, customized lines and application/software title.
    public class LANDARAFreqRealTimeGraphPane : LANDARARealTimeGraphPane
    {
        public LANDARAFreqRealTimeGraphPane()
        {
            SetPaneTitle();//you must always set pane name after pane creation, because the function sets _paneTitle property
            _paneTitle.FontSpec.Angle = 45;
            Margin.Right = 40;
            YAxis.Scale.Min = 0;
            Margin.Top = 10;
        }

        public LANDARAFreqRealTimeGraphPane(int numReadings)
        {
            SetPaneTitle();
            _readingsPerGraph = numReadings;
            _paneTitle.FontSpec.Angle = 45;
            YAxis.Scale.Min = 0;
            Margin.Top = 10;
        }

        public override void SetPaneTitle()
        {
            _paneTitle.Text = Translation.Translator.Instance._("Spec. freq (MHz)");
        }

        public override bool IsSmall
        {
            get { return base.IsSmall; }
            set
            {
                base.IsSmall = value;
                Margin.Top = 10;
                Legend.IsVisible = !value;
            }
        }
    }

    public class LANDARARealTimeGraphPane : GraphPane
    {
        // The following declarations act as private properties, but are declared as "protected" beacause they need to be accessed
        // by inherited classes.
        protected TextObj _paneTitle;
        /// <summary>
        /// Base state for IsSmall. Overrides that don't call the base setter never update it.
        /// </summary>
        protected bool _isSmall;

        // The following are not really private properties. They are specifically here so that we can easily break some lines identified by their ID in CreateCustomPane30
        public int LineId; // not to be confused with _id in GraphPane class
        public SensorClass Class;

        /// <summary>
        /// Field initializers run before the constructor body, so the X range set in the
        /// constructor uses this default.
        /// </summary>
        protected int _readingsPerGraph = Constants.GRAPH_PANE_READINGS;

        // Constructor for pane.
        public LANDARARealTimeGraphPane()
        {
            // Colors and display options
            Fill paneBackground = new Fill(Color.FromArgb(0, 138, 17, 17));
            Border.IsVisible = false;
            Fill = paneBackground;
            Fill.IsVisible = true;
            Chart.Fill.IsVisible = true;
            Chart.Fill = new Fill(Color.Black);
            Chart.Border.IsVisible = true;
            Chart.Border.Color = Color.FromArgb(40, 40, 40);

            // Axis
            IsFontsScaled = false;
            XAxis.Scale.Min = 0.0;
            // Points are indexed from 0, so N readings span 0 to N-1.
            XAxis.Scale.Max = _readingsPerGraph - 1;
            XAxis.Title.IsVisible = false;
            XAxis.IsVisible = true;
            XAxis.Color = Color.FromArgb(120, 120, 120);
            XAxis.Scale.IsVisible = false;
            XAxis.MajorGrid.IsVisible = true;
            XAxis.MajorGrid.Color = Color.FromArgb(120, 120, 120);
            XAxis.MajorTic.Color = Color.FromArgb(120, 120, 120);
            XAxis.MajorTic.Size = 1;
            XAxis.MinorTic.IsAllTics = false;
            XAxis.Scale.MajorStep = 5;
            YAxis.IsAxisSegmentVisible = true;
            YAxis.Color = Color.FromArgb(120, 120, 120);
            YAxis.Scale.MaxGrace = 0.15;
            YAxis.Scale.MinGrace = 0.05;
            YAxis.Scale.FontSpec.Size = 50;
            YAxis.Title.IsVisible = false;
            YAxis.MinorTic.IsAllTics = false;
            YAxis.MajorTic.Size = 0.5f;
            YAxis.MajorTic.IsOpposite = false;
            YAxis.MajorTic.Color = Color.FromArgb(120, 120, 120);
            YAxis.Scale.FontSpec.FontColor = Color.LightGreen;
            YAxis.Scale.FontSpec.Size = 10;
            YAxis.MajorGrid.IsVisible = true;
            YAxis.MajorGrid.Color = Color.FromArgb(120, 120, 120);

            Margin.Left = 0;
            Margin.Right = 30;
            Margin.Bottom = 0;
            Margin.Top = 2;

            TitleGap = 0;

            //Title
            Title.IsVisible = false;
            _paneTitle = new TextObj(string.Empty, 0.5, 0.5, CoordType.ChartFraction, AlignH.Center, AlignV.Center);
            _paneTitle.FontSpec.FontColor = Color.FromArgb(130, 130, 130);
            _paneTitle.FontSpec.Size = 14;
            _paneTitle.FontSpec.Fill.IsVisible = false;
            _paneTitle.FontSpec.Border.IsVisible = false;
            _paneTitle.FontSpec.Angle = 30;
            _paneTitle.FontSpec.IsAntiAlias = true;
            GraphObjList.Add(_paneTitle);
            // This is a virtual call from the constructor. It runs the derived override before the
            // derived constructor body, which is why the derived constructors call SetPaneTitle
            // again.
            SetPaneTitle();

            //legend
            Legend.IsVisible = true;
            Legend.Position = LegendPos.TopCenter;
            Legend.Fill = new Fill(Color.FromArgb(0, 138, 17, 17));
            Legend.Fill.IsVisible = true;
            Legend.FontSpec.FontColor = Color.PapayaWhip;
            Legend.FontSpec.Size = 9;
            Legend.FontSpec.Border.IsVisible = false;
            Legend.IsShowLegendSymbols = false;
            Legend.Border.IsVisible = true;
            Legend.Border.Color = Color.LightGray;
            Legend.FontSpec.Border.IsVisible = false;

            Translation.Translator.Instance.OnChangeLanguage += Instance_OnChangeLanguage;
        }

        private void Instance_OnChangeLanguage(object source, EventArgs e)
        {
            SetPaneTitle();
        }

        #region Properties
        public virtual bool IsSmall
        {
            get
            {
                return _isSmall;
            }
            set
            {
                _isSmall = value;
                if (value == true)
                {
                    Margin.Top = 10;
                    Margin.Left = 280;
                    Legend.IsVisible = false;
                    // Shortens the visible window to half. It only affects lines added afterwards
                    // (through their list capacity) and the next SetupXAxis.
                    _readingsPerGraph = Constants.GRAPH_PANE_READINGS / 2;
                }
                else
                {
                    Margin.Top = 2;
                    Margin.Left = 0;
                    Legend.IsVisible = true;
                    _readingsPerGraph = Constants.GRAPH_PANE_READINGS;
                }
            }
        }
        #endregion

        //This sets margin left value to half of the graph width when the graph is small.
        public void UpdateMargin(int controlWidth)
        {
            if (IsSmall)
            {
                // Example: a 700-pixel-wide control gets a 350-pixel left margin. The cast to int
                // drops the fraction.
                Margin.Left = (int)(controlWidth * 0.5);
            }
        }

        // Adds a line to the graph
        public LineItemWithLabel AddCurveWithLabel(string label, IPointList points, Color color,
            SymbolType symboltype, Sensor sensor)
        {
            LineItemWithLabel myCurve = new LineItemWithLabel(label, sensor);
            myCurve.Symbol.Type = symboltype;
            myCurve.Color = color;
            myCurve.Points = points;
            CurveList.Add(myCurve);

            // Put the little labels with the current value at the end of the line
            GraphObjList.Add(myCurve.LastPointLbl);

            return myCurve;
        }

        // Adds a line to the graph
        public LineItemWithLabel AddLine(Sensor s, Color color)
        {
            // The capacity has to be set before the list is attached, so that the line holds
            // exactly one window of readings.
            s.Readings.SetGraphValueListCapacity(_readingsPerGraph);
            LineItemWithLabel line = AddCurveWithLabel(s.CustomName, s.Readings.GraphValueList,
                color, SymbolType.None, s);
            line.Symbol.IsVisible = false;
            line.Color = color;
            // A new FontSpec replaces the legend font shared with the legend defaults, so color
            // and size apply to this entry alone.
            line.Label.FontSpec = new FontSpec();
            line.Label.FontSpec.FontColor = color;
            line.Label.FontSpec.Size = 9;
            line.Label.FontSpec.Fill.IsVisible = false;
            line.Label.FontSpec.Border.IsVisible = false;
            line.Line.IsSmooth = false;
            line.Line.SmoothTension = 0.5f;
            line.Line.IsOptimizedDraw = true;
            return line;
        }



        public void Unsubscribe()
        {
            Translation.Translator.Instance.OnChangeLanguage -= Instance_OnChangeLanguage;
            try
            {
                // The cast fails on any curve that is not a LineItemWithLabel. The catch then ends
                // the loop, and the remaining curves stay subscribed.
                foreach (LineItemWithLabel pair in CurveList)
                {
                    pair.Unsubscribe();
                }
            }
            catch (Exception)
            { }
        }

        // Sets up the horizontal axis
        public void SetupXAxis()
        {
            if (CurveList.Count == 0)
            {
                return;
            }
            double lastX;
            // If the first curve's list does not implement IPointListEdit, points is null.
            IPointListEdit points = CurveList[0].Points as IPointListEdit;
            if (points.Count == 0)
            {
                return;
            }
            lastX = points[points.Count - 1].X;
            Scale scale = XAxis.Scale;

            // Shows only the newest _readingsPerGraph points, with the last point at the right
            // edge. Example: with lastX 250 and 100 readings the axis runs from 151 to 250. It
            // reads the first curve only, so every curve in the pane is taken to share its X
            // values.
            scale.Min = lastX - (_readingsPerGraph - 1);
            scale.Max = lastX;
        }

        // Set pane title
        public virtual void SetPaneTitle()
        {
            _paneTitle.Text = string.Empty;
        }

        // Sets proper font size based on small or large.
        public void SetFontSize(float paneTitleFontSize, float axisFontSize, float legendFontSize, float margin)
        {
            Margin.Right = margin;
            _paneTitle.FontSpec.Size = paneTitleFontSize;
            XAxis.Scale.FontSpec.Size = axisFontSize;
            YAxis.Scale.FontSpec.Size = axisFontSize;
            Y2Axis.Scale.FontSpec.Size = axisFontSize;
            Legend.FontSpec.Size = legendFontSize;
            
            foreach (CurveItem c in CurveList)
            {
                try
                {
                    // Plain LineItem curves throw on this cast and are skipped. They keep their
                    // own legend size.
                    LineItemWithLabel lineLabel = (LineItemWithLabel)c;
                    lineLabel.SetFontSize(legendFontSize);
                }
                catch //in case it is a plain LineItem
                { }
            }
        }
    }
}
