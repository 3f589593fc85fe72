/*
 * Renders one sensor's readings as a chart image and finds the most recent saved images. The
 * constructor sets the styling and creates the output directory once. Each outputGraph call clears
 * old curves, rebuilds the title and subtitle from the test scheduler and system info, and adds
 * the optional reference curve on the secondary Y axis. It then adds the main curve, labels the X
 * axis with the time unit chosen while building points, draws the control into a bitmap and saves
 * it as a uniquely named PNG. GetLatestGraphs reads back every file that shares the newest file's
 * timestamp prefix.
 */
namespace LANDARA.Graph
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using LANDARA.CPUZ;
    using LANDARA.Monito;
    using LANDARA.Test;
    using ZedGraph;

    internal class LANDARABigGraph : ZedGraphControl
    {
        /// <summary>
        /// When null, the secondary Y axis, its scale and its tics are hidden and only the main
        /// curve is drawn.
        /// </summary>
        public Sensor RefSensor;
        /// <summary>
        /// Set as a side effect of each _GetListFromSensor call; _AddLine runs after
        /// _AddRefUsageLine, so the X axis title follows SensorToPlot's time span.
        /// </summary>
        private GraphXAxisUnit _XAxisUnit;
        public Sensor SensorToPlot = new TempSensor();
        /// <summary>
        /// Pixel size used for the control, the bitmap and the pixel-to-fraction conversions of the
        /// title, subtitle and legend positions.
        /// </summary>
        private Size _size = Global.getGraphSize();
        /// <summary>
        /// Positioned at horizontal centre, top of the master pane, in pane-fraction coordinates
        /// set in the constructor.
        /// </summary>
        private TextObj _title = new TextObj("", 0.5, 0.0);
        private TextObj _subTitle = new TextObj("", 0.5, 0.5);
        /// <summary>
        /// File names are appended straight onto this string with no separator added, so it acts as
        /// a path prefix.
        /// </summary>
        private string _outputPath = Global.GetGraphPath();

        public LANDARABigGraph()
        {
            // Setup general props
            GraphPane.Title.IsVisible = false;
            GraphPane.Border.IsVisible = false;
            MasterPane.Border.IsVisible = false;
            // The 90-pixel top margin leaves room for the title and subtitle block, which is drawn
            // on the master pane above the chart.
            MasterPane.Margin.Top = 90;
            MasterPane.Margin.Left = 20;
            MasterPane.Margin.Right = 20;

            // setup default Title style
            _title.IsVisible = true;
            _title.FontSpec.Family = "Verdana";
            _title.Location.CoordinateFrame = CoordType.PaneFraction;
            _title.FontSpec.FontColor = Color.Blue;
            _title.FontSpec.Size = 14;
            _title.FontSpec.Border.IsVisible = false;
            _title.FontSpec.Fill.IsVisible = false;
            _title.FontSpec.IsAntiAlias = true;
            _title.FontSpec.StringAlignment = StringAlignment.Center;
            _title.Location.AlignV = ZedGraph.AlignV.Top;
            // Converts a 5-pixel offset into a fraction of the graph height, e.g. a height of 600
            // gives 5/600 ≈ 0.0083.
            _title.Location.Y = 5d / _size.Height;

            // setup default SubTitle stuff
            _subTitle.IsVisible = true;
            _subTitle.Location.CoordinateFrame = CoordType.PaneFraction;
            _subTitle.FontSpec.Family = "Verdana";
            _subTitle.FontSpec.FontColor = Color.Blue;
            _subTitle.FontSpec.Size = 7.25f;
            _subTitle.FontSpec.Border.IsVisible = false;
            _subTitle.FontSpec.Fill.IsVisible = false;
            _subTitle.Location.AlignV = ZedGraph.AlignV.Top;
            // Places the subtitle 90 pixels down, matching the top margin, so it sits just above
            // the chart area.
            _subTitle.Location.Y = 90d / _size.Height;

            // add title and subtitle to the chart
            MasterPane.GraphObjList.Add(_title);
            MasterPane.GraphObjList.Add(_subTitle);
            GraphPane.XAxis.Scale.FontSpec.Size = 8.25f;
            GraphPane.YAxis.Scale.FontSpec.Size = 8.25f;
            GraphPane.Y2Axis.Scale.FontSpec.Size = 8.25f;
            GraphPane.XAxis.Scale.FontSpec.IsAntiAlias = true;
            GraphPane.YAxis.Scale.FontSpec.IsAntiAlias = true;
            GraphPane.Y2Axis.Scale.FontSpec.IsAntiAlias = true;
            GraphPane.XAxis.Title.FontSpec.Size = 11;
            GraphPane.YAxis.Title.FontSpec.Size = 11;
            GraphPane.Y2Axis.Title.FontSpec.Size = 11;
            GraphPane.XAxis.Title.FontSpec.FontColor = Global.BigGraphLineColor;
            GraphPane.YAxis.Title.FontSpec.FontColor = Global.BigGraphLineColor;
            GraphPane.Y2Axis.Title.FontSpec.FontColor = Global.BigGraphRefLineColor;
            GraphPane.Y2Axis.Title.FontSpec.Angle = (float)180.00;
            GraphPane.Y2Axis.MajorGrid.IsVisible = true;
            GraphPane.XAxis.MajorGrid.IsVisible = true;
            GraphPane.Y2Axis.IsVisible = true;
            GraphPane.Y2Axis.Title.IsVisible = true;
            GraphPane.XAxis.MajorTic.IsOpposite = false;
            GraphPane.XAxis.MinorTic.IsOpposite = false;
            GraphPane.YAxis.MajorTic.IsOpposite = false;
            GraphPane.YAxis.MinorTic.IsOpposite = false;
            GraphPane.Y2Axis.MajorTic.IsOpposite = false;
            GraphPane.Y2Axis.MinorTic.IsOpposite = false;

            MasterPane.Legend.FontSpec.Size = 7.25f;
            MasterPane.Legend.FontSpec.Family = "Verdana";
            MasterPane.Legend.FontSpec.IsItalic = true;
            MasterPane.Legend.Position = LegendPos.Float;
            MasterPane.Legend.IsHStack = false;
            // Copies the subtitle's location so the legend's X and Y can be changed below without
            // moving the subtitle.
            MasterPane.Legend.Location = new Location(_subTitle.Location);
            MasterPane.Legend.Location.CoordinateFrame = CoordType.PaneFraction;
            MasterPane.Legend.Location.AlignV = AlignV.Top;
            MasterPane.Legend.Location.AlignH = AlignH.Left;
            // Puts the floating legend 15 pixels from the left and 95 pixels down, converted to
            // pane fractions.
            MasterPane.Legend.Location.X = 15d / _size.Width;
            MasterPane.Legend.Location.Y = 95d / _size.Height;
            // Reverses the legend order, so the main curve, added last, is listed before the
            // reference curve.
            MasterPane.Legend.IsReverse = true;
            MasterPane.Legend.IsVisible = true;
            // Only the master-pane legend is shown, so curves are not listed twice.
            GraphPane.Legend.IsVisible = false;
            Size = _size;
            BackColor = Color.White;
            GraphPane.Chart.Fill.Brush = new SolidBrush(Global.BigGraphBackgroundColor);
            GraphPane.Chart.Fill.IsVisible = true;
            // The directory is only ensured here; outputGraph assumes it still exists when saving.
            if (!Directory.Exists(_outputPath))
            {
                Directory.CreateDirectory(_outputPath);
            }
        }

        private void _setupTitle()
        {
            // Exceptions thrown while building the title are not caught by outputGraph's try block
            // and reach its caller.
            var test = TestScheduler.Instance.Test;
            _title.Text = SensorToPlot.CustomName + "\nLANDARA " + Global.Version + " - " + test.Name+ " - " + TestScheduler.Instance.StatusStr + "\n" + TestScheduler.Instance.ElapsedTimeStr + " - " + test.ConfigStr;
        }

        private void _setupSubTitle()
        {

            // The "######" format rounds to whole numbers and prints nothing for zero, e.g. 2666.7
            // becomes "2667".
            _subTitle.Text = "Generated by LANDARA : " + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\nCPU : " + SysInfoWrapper.Instance.CpuName + " (" + SysInfoWrapper.Instance.CpuCodeName + ") " + SysInfoWrapper.Instance.CpuOriginalFreq.ToString("######") + " Mhz FSB " + SysInfoWrapper.Instance.BusOriginalFreq + " Mhz" +
                "\nCurrent clock : "+ SysInfoWrapper.Instance.CpuCurrentFreq.ToString("######") +" Mhz FSB " + SysInfoWrapper.Instance.BusCurrentFreq.ToString("#####") +" Mhz" +
                "\nMotherBoard : " + SysInfoWrapper.Instance.MotherboardName;
        }

        /// <summary>
        /// Converts each elapsed-time reading into a number in one unit, chosen from the last
        /// reading only, so Chronos must hold at least one entry and be in time order. An empty
        /// list makes the index Count - 1 equal -1 and throws, which outputGraph's catch turns into
        /// no image. The same reading of 1 min 30 s becomes 90 in seconds mode, 1.5 in minutes mode
        /// or 0.025 in hours mode.
        /// </summary>
        private FilteredPointList _GetListFromSensor(Sensor s)
        {
            int i = 0;
            var x = new double[s.Readings.Chronos.Count];

            var readingInMinutes = s.Readings.Chronos[s.Readings.Chronos.Count - 1];
            if (readingInMinutes.TotalMinutes < Global.BigGraphSecondMinuteThreshold)
            {
                for (i = 0; i < s.Readings.Chronos.Count; i++)
                {
                    x[i] = s.Readings.Chronos[i].TotalSeconds;
                }
                this._XAxisUnit = GraphXAxisUnit.Seconds;
            }
            else
            {
                var readingInHours = s.Readings.Chronos[s.Readings.Chronos.Count - 1];
                // Both thresholds are compared against TotalMinutes; spans between them stay in
                // minutes.
                if (readingInHours.TotalMinutes > Global.BigGraphMinuteHourThreshold)
                {
                    for (i = 0; i < s.Readings.Chronos.Count; i++)
                    {
                        x[i] = s.Readings.Chronos[i].TotalHours;
                    }
                    this._XAxisUnit = GraphXAxisUnit.Hours;
                }
                else
                {
                    for (i = 0; i < s.Readings.Chronos.Count; i++)
                    {
                        x[i] = s.Readings.Chronos[i].TotalMinutes;
                    }
                    this._XAxisUnit = GraphXAxisUnit.Minutes;
                }
            }
            // X and Y arrays are paired by index, so Readings.Values must have the same count as
            // Chronos.
            var fpl = new FilteredPointList(x, s.Readings.Values.ToArray());
            // The X bounds cover every double, so the filter only caps the point count and never
            // crops by range.
            fpl.SetBounds(double.MinValue, double.MaxValue, Global.BigGraphMaxNumberOfPoints);
            return fpl;
        }

        private void _AddRefUsageLine()
        {
            // Hiding the axis alone would still draw its tics, so the scale and all tics are
            // switched off too; the next branch turns them back on because the control is reused
            // across calls.
            if (RefSensor == null)
            {
                GraphPane.Y2Axis.IsVisible = false;
                GraphPane.Y2Axis.Scale.IsVisible = false;
                GraphPane.Y2Axis.MajorTic.IsAllTics = false;
                GraphPane.Y2Axis.MinorTic.IsAllTics = false;
                return;
            }
            GraphPane.Y2Axis.IsVisible = true;
            GraphPane.Y2Axis.Scale.IsVisible = true;
            GraphPane.Y2Axis.MajorTic.IsAllTics = true;
            GraphPane.Y2Axis.MinorTic.IsAllTics = true;
            FilteredPointList fpl = _GetListFromSensor(RefSensor);
            LineItem l;

            // CPU usage gets a fixed 0–100 scale, e.g. 5 major ticks gives a step of 20.
            if (RefSensor.Type == SensorType.CPU_Usage)
            {
                l = GraphPane.AddCurve("CPU Usage", fpl, Global.BigGraphRefLineColor);
                GraphPane.Y2Axis.Scale.Min = 0;
                GraphPane.Y2Axis.Scale.Max = 100;
                GraphPane.Y2Axis.Scale.MajorStep = 100d/Global.BigGraphNumYMajorTicks;
                GraphPane.Y2Axis.Scale.MinorStep = 100d/Global.BigGraphNumYMinorTicks;
                GraphPane.Y2Axis.Title.Text =  "CPU Usage (in %)" ;
                GraphPane.Y2Axis.Type = AxisType.Linear;
                GraphPane.Y2Axis.Scale.Format = "0";
            }
            else
            {
                l = GraphPane.AddCurve("FPS", fpl, Global.BigGraphRefLineColor);
                double XMin;
                double XMax;
                double YMin;
                double YMax;
                // The data range is read from the curve just added, and the axis is padded 5%
                // below and above.
                l.GetRange(out XMin, out XMax, out YMin, out YMax, false, false, GraphPane);
                // For an FPS range of 40 to 60 the axis runs from 38 to 63, and with 5 major ticks
                // each step is 5.
                GraphPane.Y2Axis.Scale.Min = YMin * 0.95;
                GraphPane.Y2Axis.Scale.Max = YMax * 1.05;
                GraphPane.Y2Axis.Scale.MajorStep = (GraphPane.Y2Axis.Scale.Max - GraphPane.Y2Axis.Scale.Min) / Global.BigGraphNumYMajorTicks;
                GraphPane.Y2Axis.Scale.MinorStep = (GraphPane.Y2Axis.Scale.Max - GraphPane.Y2Axis.Scale.Min) / Global.BigGraphNumYMinorTicks;
                // Starting tics at the padded minimum keeps the step grid aligned with the scale's
                // ends rather than rounded values.
                GraphPane.Y2Axis.Scale.BaseTic = GraphPane.Y2Axis.Scale.Min;
                GraphPane.Y2Axis.Title.Text =  "Frame Per Second";
                GraphPane.Y2Axis.Type = AxisType.Linear;
            }
            // Binding the curve to Y2 is done after the scale setup; without it the curve would be
            // drawn against the main Y axis.
            l.IsY2Axis = true;
            l.Symbol.IsVisible = false;
            return;
        }

        /// <summary>
        /// Adds the main sensor's curve on the primary Y axis, sizes that axis from the data and
        /// picks its title from the sensor class and type. The shown branches give no title for
        /// other classes, or for SysInfo types not listed, so those keep whatever title was set
        /// before.
        /// </summary>
        private void _AddLine()
        {
            FilteredPointList fpl = _GetListFromSensor(SensorToPlot);
            LineItem l = GraphPane.AddCurve(SensorToPlot.CustomName, fpl, Global.BigGraphLineColor);

            double XMin;
            double XMax;
            double YMin;
            double YMax;
            l.GetRange(out XMin, out XMax, out YMin, out YMax, false, false, GraphPane);
            // Only a SysInfo CPU usage sensor gets the fixed 0–100 scale; any other sensor is
            // scaled from its data with 5% padding, as for the reference curve.
            if (SensorToPlot.Class == SensorClass.SysInfo && SensorToPlot.Type == SensorType.CPU_Usage)
            {
                GraphPane.YAxis.Scale.Min = 0;
                GraphPane.YAxis.Scale.Max = 100;
                GraphPane.YAxis.Scale.MajorStep = 100d/Global.BigGraphNumYMajorTicks;
                GraphPane.YAxis.Scale.MinorStep = 100d/Global.BigGraphNumYMinorTicks;
                GraphPane.YAxis.Title.Text =  "CPU Usage (%)" ;
                GraphPane.YAxis.Scale.BaseTic = 0;
                GraphPane.YAxis.Type = AxisType.Linear;
            }
            else
            {
                GraphPane.YAxis.Scale.Min = YMin * 0.95;
                GraphPane.YAxis.Scale.Max = YMax * 1.05;
                GraphPane.YAxis.Scale.MajorStep = (GraphPane.YAxis.Scale.Max - GraphPane.YAxis.Scale.Min) / Global.BigGraphNumYMajorTicks;
                GraphPane.YAxis.Scale.MinorStep = (GraphPane.YAxis.Scale.Max - GraphPane.YAxis.Scale.Min) / Global.BigGraphNumYMinorTicks;
                GraphPane.YAxis.Scale.BaseTic = GraphPane.YAxis.Scale.Min;
                GraphPane.YAxis.Type = AxisType.Linear;
            }
            // Only the X maximum is fixed to the last reading; the minimum is left to AxisChange
            // in outputGraph.
            GraphPane.XAxis.Scale.Max = XMax;
            switch (SensorToPlot.Class)
            {
                case SensorClass.SysInfo:
                    if (SensorToPlot.Type == SensorType.CPU_Usage)
                    {
                        GraphPane.YAxis.Title.Text = "CPU Usage (%)";
                        GraphPane.Y2Axis.Scale.Format = "0";
                    }
                    if (SensorToPlot.Type == SensorType.MemUsed)
                    {
                        GraphPane.YAxis.Title.Text = "Memory Available (MB)";
                    }
                    if (SensorToPlot.Type == SensorType.Fan)
                    {
                        GraphPane.YAxis.Title.Text = "Fan Speed (rpm)";
                    }
                    if (SensorToPlot.Type == SensorType.FPS)
                    {
                        GraphPane.YAxis.Title.Text = "FPS";
                    }
                    break;
                case SensorClass.Temp:
                    GraphPane.YAxis.Title.Text = "Temperature (°C)";
                    break;
                case SensorClass.Volt:
                    GraphPane.YAxis.Title.Text = "Voltage (V)";
                    break;
                case SensorClass.Fan:
                    GraphPane.YAxis.Title.Text = "Fan Speed (RPM)";
                    break;
            }
            l.IsY2Axis = false;
            // A tension of 0.2 gives light smoothing between points.
            l.Line.IsSmooth = true;
            l.Line.SmoothTension = 0.2F;
            l.Symbol.IsVisible = false;
        }

        private void _SetupAxis()
        {
            // Any unit other than seconds or minutes, including hours, falls to the default label.
            switch(_XAxisUnit)
            {
                case GraphXAxisUnit.Seconds:
                    GraphPane.XAxis.Title.Text = "Duration (Seconds)";
                    break;
                case GraphXAxisUnit.Minutes:
                    GraphPane.XAxis.Title.Text = "Duration (Minutes)";
                    break;
                default:
                    GraphPane.XAxis.Title.Text = "Duration (Hours)";
                    break;

            }
        }

        public void outputGraph()
        {
            // Clearing curves first stops repeated calls on the same control from stacking old
            // lines.
            GraphPane.CurveList.Clear();
            Bitmap bm = new Bitmap(_size.Width, _size.Height);
            _setupTitle();
            _setupSubTitle();
            // Any failure while building either curve, such as a sensor without readings, ends the
            // call with no file written.
            try
            {
                _AddRefUsageLine();
                _AddLine();
            }
            catch
            {
                return;
            }
            _SetupAxis();
            // AxisChange recalculates the scale values not set by hand, and Refresh repaints
            // before the control is copied into the bitmap.
            this.AxisChange();
            this.Refresh();
            DrawToBitmap(bm, new Rectangle(0, 0, _size.Width, _size.Height));

            DateTime dt = DateTime.Now;
            // Names follow the pattern prefix + "YYYY-MM-DD-HHhMM-" + cleaned sensor name, which
            // _GetDateOfGraph later splits on hyphens.
            string fileName = _outputPath + dt.ToString("yyyy-MM-dd-HH") + "h" + dt.ToString("mm") + "-" + Global.RemoveSpecialChars(SensorToPlot.CustomName);
            string finalFilename = fileName + ".png";
            int i = 0;
            // Two graphs of one sensor in the same minute get "_1", "_2" and so on appended rather
            // than overwriting.
            while (File.Exists(finalFilename))
            {
                i++;
                finalFilename = fileName + "_" + i.ToString() + ".png";
            }
            bm.Save(finalFilename, ImageFormat.Png);
            return;
        }

        /// <summary>
        /// Both comparers sort by name with culture-sensitive comparison, so "latest" in
        /// GetLatestGraphs means last by name, not by file time.
        /// </summary>
        private int _CompDir(DirectoryInfo d1, DirectoryInfo d2)
        {
            return string.Compare(d1.Name, d2.Name);
        }
        private int _CompFile(FileInfo d1, FileInfo d2)
        {
            return string.Compare(d1.Name, d2.Name);
        }

        /// <summary>
        /// Splits into at most five pieces, so hyphens in the sensor name stay in the last piece.
        /// "YYYY-MM-DD-HHhMM-name.png" gives back "YYYY-MM-DD-HHhMM". A name with fewer than four
        /// hyphens returns "".
        /// </summary>
        private string _GetDateOfGraph(string filename)
        {
            string[] stringSeparators = new string[] {"-"};
            string[] result;
            result = filename.Split(stringSeparators , 5, StringSplitOptions.None);
            if (result.Length != 5)
            {
                return "";
            }
            return result[0] +"-"+result[1] +"-"+result[2] +"-"+result[3];
        }

        /// <summary>
        /// Returns every file in the last-by-name subfolder of the graph folder whose name starts
        /// with the last-by-name file's timestamp prefix. An empty folder gives an empty array. If
        /// the prefix comes back empty, the "*" pattern returns the whole subfolder.
        /// </summary>
        public FileInfo[] GetLatestGraphs()
        {
            DirectoryInfo diTopLevel = new DirectoryInfo(Global.GraphFolder);
            FileInfo[] fi = new FileInfo[0];
            try
            {
                DirectoryInfo[] diSubDir = diTopLevel.GetDirectories();
                if (diSubDir.Length == 0)
                {
                    return fi;
                }
                Comparison<DirectoryInfo> comparison = new Comparison<DirectoryInfo>(this._CompDir);
                Array.Sort(diSubDir, comparison);
                DirectoryInfo dir = diSubDir[diSubDir.Length - 1];
                FileInfo[] filesOfTheLatestDir = dir.GetFiles();
                if (filesOfTheLatestDir.Length == 0) {
                    return fi;
                }
                Comparison<FileInfo> compFile2 = new Comparison<FileInfo>(this._CompFile);
                Array.Sort(filesOfTheLatestDir, compFile2);
                FileInfo latestFile = filesOfTheLatestDir[filesOfTheLatestDir.Length - 1];
                string lastGraphDate = _GetDateOfGraph(latestFile.Name);
                fi =  dir.GetFiles(lastGraphDate + "*");
                return fi;
            }
            catch (Exception)
            { }
            return new FileInfo[0];
        }
    }
}
