using System;
using GarteVio.Extensions.Statistic;
using System.Collections.Generic;
using System.Linq;
using Simplify.NET;

/// <summary>
/// Represents a collection of data points which can be used to create a graph line.
/// </summary>
public sealed class SimplifiedDataSeries
{
    /// <summary>
    /// Set once Finish has built the data points; makes later Finish calls return at once until
    /// Clear2 resets it.
    /// </summary>
    private bool isFinished;
    private readonly List<Point> points;
    private readonly List<OxyPlot.DataPoint> dataPoints;
    private readonly double maxStableDifference;
    /// <summary>
    /// Set at the start of Finish so AddPoint ignores samples that arrive after the line has been
    /// closed.
    /// </summary>
    private bool isClosed;

    /// <summary>
    /// Creates a new instance of the <see cref="SimplifiedDataSeries"/> class.
    /// </summary>
    /// <param name="cpuFrequencyMHZMaxStableDifference">The maximum amount of difference allowed from
    /// the last value before storing a new value.</param>
    public SimplifiedDataSeries(double cpuFrequencyMHZMaxStableDifference)
    {
        this.points = new List<Point>();
        this.dataPoints = new List<OxyPlot.DataPoint>();
        this.maxStableDifference = cpuFrequencyMHZMaxStableDifference;
    }

    /// <summary>
    /// Retrieves the internal data list containing the graph data points.
    /// </summary>
    /// <returns>The graph data list.</returns>
    /// <remarks>
    /// <para>
    /// Not thread-safe; the caller must acquire a lock object before calling this method and using
    /// the returned data.
    /// </para>
    /// </remarks>
    public List<Point> GetPoints()
    {
        return this.points;
    }

    /// <summary>
    /// Retrieves the data set for the graph line.
    /// </summary>
    /// <returns>The line data set.</returns>
    /// <remarks>
    /// <para>
    /// Not thread-safe; the caller must acquire a lock object before calling this method and using
    /// the returned data.
    /// </para>
    /// </remarks>
    public List<OxyPlot.DataPoint> GetDataPoints()
    {
        return this.dataPoints;
    }

    /// <summary>
    /// Retrieves the data point with the minimum y value in this graph.
    /// </summary>
    /// <returns>The data point with the minimum y value.  If the graph contains no elements,
    /// a point at zero is returned.</returns>
    public Point MinPoint()
    {
        return this.GetPoints().Count == 0 ? new Point(0, 0) : this.GetPoints().Aggregate((a, b) => a.Y < b.Y ? a : b);
    }

    /// <summary>
    /// Retrieves the data point with the maximum y value in this graph.
    /// </summary>
    /// <returns>The data point with the maximum y value.  If the graph contains no elements,
    /// a point at zero is returned.</returns>
    public Point MaxPoint()
    {
        return this.GetPoints().Count == 0 ? new Point(0, 0) : this.GetPoints().Aggregate((a, b) => a.Y > b.Y ? a : b);
    }

    /// <summary>
    /// Adds a point to the graph, or moves the last point to the provided x value when the last two points
    /// and the provided y value stay within the difference tolerance specified when this class was created.
    /// </summary>
    /// <param name="x">The x value to set.</param>
    /// <param name="y">The y value to set.</param>
    public void AddPoint(double x, double y)
    {
        // The points list doubles as the lock object for this instance, so callers of GetPoints
        // must lock the same list.
        lock (this.GetPoints())
        {
            if (this.isClosed)
            {
                return;
            }

            // With fewer than two points there is no earlier pair to compare against, so the
            // sample is always stored.
            if (this.GetPoints().Count <= 1)
            {
                this.GetPoints().Add(new Point(x, y));
                return;
            }

            var xw1 = this.GetPoints()[this.GetPoints().Count - 2];
            var xw2 = this.GetPoints()[this.GetPoints().Count - 1];

            // When the last two points are flat and the new y stays within tolerance of the last
            // one, the last point slides right instead of growing the list. With a tolerance of 10
            // and stored y values of 3000 and 3004, a new 3008 at x = 12 moves the last point to x
            // = 12.
            if (Math.Abs(xw2.Y - xw1.Y) < this.maxStableDifference)
            {
                if (Math.Abs(xw2.Y - y) < this.maxStableDifference)
                {
                    // Ok, lets collapse things to just two points by keeping the first one and replacing the second with
                    // our new value.
                    xw2.X = x;
                }
                else
                {
                    // Not even close;  we can't simplify the last two points.
                    this.GetPoints().Add(new Point(x, y));
                }
            }
            else
            {
                // There was more than 1 measurement difference between the two points, we can't simplify the last two points.
                this.GetPoints().Add(new Point(x, y));
            }
        }
    }

    /// <summary>
    /// Sets the final x and y coordinate on the graph to the provided x and y value and builds the line data set.
    /// </summary>
    /// <param name="x">The last x value to set.</param>
    /// <param name="y">The last y value to set.</param>
    public void Finish(double x, double y)
    {
        // Checked outside the lock, so two threads calling at once can both pass this test.
        if (this.isFinished)
        {
            return;
        }

        lock (this.GetPoints())
        {
            this.isClosed = true;
            // Drops samples recorded past the final x so the line ends exactly at x.
            this.GetPoints().RemoveAll(p => p.X > x);

            // Throws if no points remain after the trim; Finish needs at least one point at or
            // before x.
            var last = this.GetPoints()[this.GetPoints().Count - 1];

            // Adds a step corner one unit before the end so a sudden change reads as a jump, not a
            // long slope. With last = (10, 3000), x = 20 and y = 4000 under a tolerance of 100,
            // the point (19, 3000) is added before (20, 4000).
            if (Math.Abs(last.X - x) > 2 && Math.Abs(last.Y - y) > this.maxStableDifference)
            {
                this.GetPoints().Add(new Point(x - 1, last.Y));
            }

            this.GetPoints().Add(new Point(x, y));

            //The second parameter specifies the total amount of variance in the y axis allowed before a measurement
            //is stored.  The variance is calculated by finding the biggest value and then the lowest, then calculating
            //the difference between the two values.

            var tolerance = (this.GetPoints().Max(p => p.Y) - this.GetPoints().Min(p => p.Y)) * .05;
            // The tolerance is 5% of the y range, capped at 5. A range of 40 gives 2, a range of
            // 400 would give 20 and is capped to 5.
            if (tolerance > 5)
            {
                tolerance = 5;
            }

            //Simplify the graph to remove smaller unneeded points.
            var graphList = Simplify.NET.SimplifyNet.Simplify(this.GetPoints(), tolerance, true);

            // Data points are appended, not replaced; only Clear2 empties them, which the
            // isFinished guard relies on.
            foreach (var setPoint in graphList)
            {
                this.GetDataPoints().Add(new OxyPlot.DataPoint(setPoint.X, setPoint.Y));
            }

            this.isFinished = true;
        }
    }

    /// <summary>
    /// Retrieves the graph y value of the last point at or before the provided x value.
    /// </summary>
    /// <param name="x">The x value to search for the y value at.</param>
    /// <returns>The y value.</returns>
    public double ValueAt(double x)
    {
        // Returns 0 when the list is empty or every point lies right of x.
        var result = 0.0;

        foreach (var point in this.GetPoints())
        {
            if (point.X > x)
            {
                return result;
            }

            result = point.Y;
        }

        return result;
    }

    /// <summary>
    /// Calculates the average Y value on this graph.
    /// </summary>
    /// <returns>The average Y value.</returns>
    public double TimeWeightedAverage()
    {
        var xtotalY = 0.0;
        var xtotal = 0.0;

        if (this.GetPoints().Count == 0)
        {
            return 0.0;
        }

        if (this.GetPoints().Count == 1)
        {
            return this.GetPoints()[0].Y;
        }

        // Each point's y is weighted by the gap to the next point, and the last point has no
        // weight. Points (0, 10), (2, 20), (3, 99) give (10·2 + 20·1) / 3 ≈ 13.3.
        for (var i = 0; i < this.GetPoints().Count - 1; i++)
        {
            var x = this.GetPoints()[i + 1].X - this.GetPoints()[i].X;
            xtotalY += this.GetPoints()[i].Y * x;
            xtotal += x;
        }

        // Yields NaN when every point shares one x, because the total width is then zero.
        return xtotalY / xtotal;
    }

    /// <summary>
    /// Creates graph ticks for the legend of this graph using the maximum and minimum y value as the bounds.
    /// </summary>
    /// <param name="text">The title to display beneath the minimum and maximum y value.</param>
    /// <param name="unitDisplayMethod">The method used to display the unit of the minimum and maximum y value.</param>
    /// <returns>Legend icon ticks.</returns>
    public RankValues CreateRange(string text, Func<double, string> unitDisplayMethod)
    {
        return CreateRankValues(this.GetDataPoints(), text, unitDisplayMethod);
    }

    /// <summary>
    /// Creates graph ticks for the legend of this graph using the minimum and maximum y value
    /// between the specified bounds.
    /// </summary>
    /// <param name="x">The minimum x value to retrieve the minimum and maximum y value from.</param>
    /// <param name="y">The maximum x value to retrieve the minimum and maximum y value from.</param>
    /// <param name="text">The title to display beneath the minimum and maximum y value.</param>
    /// <param name="unitDisplayMethod">The method used to display the unit of the minimum and
    /// maximum y value.</param>
    /// <returns>Legend icon ticks.</returns>
    public RankValues CreateRange(int x, int y, string text, Func<double, string> unitDisplayMethod)
    {
        return CreateRankValues(this.GetDataRange(x, y), text, unitDisplayMethod);
    }

    private RankValues CreateRankValues(List<OxyPlot.DataPoint> inDataList, string title, Func<double, string> unitDisplayMethod)
    {
        var result = new RankValues();

        // Min and Max throw on an empty list, so the line must be finished with data before a
        // range is built.
        result.SetCurrent(inDataList.Min(p => p.Y));
        result.SetBest(inDataList.Max(p => p.Y));

        // One particular title gets -1 as its total instead of an average.
        result.SetTotal(title == StringResolver.ResolveString(-406600801) ? -1.0 : CalculateAverage(inDataList));

        result.SetFormatter(unitDisplayMethod);

        return result;
    }

    private static double CalculateAverage(List<OxyPlot.DataPoint> fullDataList)
    {
        var xtotalY = 0.0;
        var xtotal = 0.0;

        // A list of one point yields 0 here, while TimeWeightedAverage returns that point's y.
        if (fullDataList.Count <= 1)
        {
            return 0.0;
        }

        // With two points the time-weighted average reduces to the first y, so the loop is
        // skipped.
        if (fullDataList.Count == 2)
        {
            return fullDataList[0].Y;
        }

        for (var i = 0; i < fullDataList.Count - 1; i++)
        {
            var x = fullDataList[i + 1].X - fullDataList[i].X;
            xtotalY += fullDataList[i].Y * x;
            xtotal += x;
        }

        return xtotalY / xtotal;
    }

    /// <summary>
    /// Retrieves a specific set of data points within the minimum and maximum x value specified.
    /// </summary>
    /// <param name="minX">The minimum x value.</param>
    /// <param name="maxX">The maximum x value.</param>
    /// <returns>The set of data points.</returns>
    /// <remarks>
    /// <para>
    /// This method provides thread-safe, synchronous access to this graph instance.
    /// </para>
    /// </remarks>
    public List<Point> GetRange(double minX, double maxX)
    {
        lock (this.GetPoints())
        {
            // A negative bound means the whole line. The live list is then returned without a
            // copy, so it can still change after the lock is released.
            if (minX < 0 || maxX < 0)
            {
                return this.GetPoints();
            }

            var result = new List<Point>();

            var firstPoint = this.GetFirstPoint(minX);
            var endPoint = this.GetLastPoint(maxX);
            result.Add(firstPoint);

            foreach (var xw in this.GetPoints())
            {
                if (xw.X > maxX)
                {
                    break;
                }

                // Points at exactly minX are skipped because the interpolated first point already
                // covers that x.
                if (xw.X > minX)
                {
                    result.Add(xw);
                }
            }

            result.Add(endPoint);

            return result;
        }
    }

    public List<Point> GetSnapshot()
    {
        lock (this.GetPoints())
        {
            return this.GetPoints().ToList();
        }
    }

    public List<Point> RamerDouglasPeucker(double minX, double maxX)
    {
        return SimplifyNet.Simplify(this.GetRange(minX, maxX), this.maxStableDifference, true);
    }

    private List<OxyPlot.DataPoint> GetDataRange(double minX, double maxX)
    {
        lock (this.GetPoints())
        {
            if (minX < 0 || maxX < 0)
            {
                return this.GetDataPoints();
            }

            var result = new List<OxyPlot.DataPoint>();

            var firstPoint = this.GetFirstDataPoint(minX);
            var endPoint = this.GetLastDataPoint(maxX);
            result.Add(firstPoint);

            foreach (var xw in this.GetDataPoints())
            {
                if (xw.X > maxX)
                {
                    break;
                }

                if (xw.X > minX)
                {
                    result.Add(xw);
                }
            }

            result.Add(endPoint);

            return result;
        }
    }

    private OxyPlot.DataPoint GetFirstDataPoint(double minX)
    {
        lock (this.GetPoints())
        {
            OxyPlot.DataPoint? result = null;

            foreach (var point in this.GetDataPoints())
            {
                if (point.X > minX)
                {
                    break;
                }

                result = point;
            }

            // Returns a point pinned to minX, carrying the y of the last point at or before it. If
            // every point lies past minX, the first point is returned unchanged; an empty list
            // throws.
            return result.HasValue ? new OxyPlot.DataPoint(minX, result.Value.Y) : this.GetDataPoints()[0];
        }
    }

    private OxyPlot.DataPoint GetLastDataPoint(double maxX)
    {
        lock (this.GetPoints())
        {
            OxyPlot.DataPoint? result = null;

            foreach (var point in this.GetDataPoints())
            {
                if (point.X > maxX)
                {
                    break;
                }

                result = point;
            }

            // Pins the result to maxX using the y in effect there. If no point lies at or before
            // maxX, the last point is returned.
            return result.HasValue ? new OxyPlot.DataPoint(maxX, result.Value.Y) : this.GetDataPoints()[this.GetDataPoints().Count - 1];
        }
    }

    private Point GetFirstPoint(double minX)
    {
        lock (this.GetPoints())
        {
            Point result = null;

            foreach (var point in this.GetPoints())
            {
                if (point.X > minX)
                {
                    break;
                }

                result = point;
            }

            // Same pinning rule as GetFirstDataPoint, applied to the raw points.
            return result is null ? this.GetPoints()[0] : new Point(minX, result.Y);
        }
    }

    private Point GetLastPoint(double maxX)
    {
        lock (this.GetPoints())
        {
            Point result = null;

            foreach (var point in this.GetPoints())
            {
                if (point.X > maxX)
                {
                    break;
                }

                result = point;
            }

            return result is null ? this.GetPoints()[this.GetPoints().Count - 1] : new Point(maxX, result.Y);
        }
    }

    /// <summary>
    /// Resets all data within this instance.
    /// </summary>
    public void Clear2()
    {
        lock (this.GetPoints())
        {
            // Clearing both lists and both flags under one lock reopens the line for AddPoint and
            // Finish together.
            this.GetPoints().Clear();
            this.GetDataPoints().Clear();
            this.isClosed = false;
            this.isFinished = false;
        }
    }
}
