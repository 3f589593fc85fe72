// Stand-in for the Simplify.NET package (not served): polyline simplification. Points closer than
// the tolerance to their predecessor are dropped first (unless highest quality is asked for), then
// Ramer-Douglas-Peucker keeps the points farther than the tolerance from the simplified line.
using System.Collections.Generic;

namespace Simplify.NET
{
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public static class SimplifyNet
    {
        public static List<Point> Simplify(IList<Point> points, double tolerance = 1.0, bool highestQuality = false)
        {
            if (points == null || points.Count <= 2)
            {
                return points == null ? new List<Point>() : new List<Point>(points);
            }

            double squaredTolerance = tolerance * tolerance;
            var source = highestQuality ? points : RadialDistance(points, squaredTolerance);
            var keep = new bool[source.Count];
            keep[0] = keep[source.Count - 1] = true;
            var ranges = new Stack<(int First, int Last)>();
            ranges.Push((0, source.Count - 1));
            while (ranges.Count > 0)
            {
                var (first, last) = ranges.Pop();
                double maxDistance = squaredTolerance;
                int index = -1;
                for (int i = first + 1; i < last; i++)
                {
                    double distance = SquaredSegmentDistance(source[i], source[first], source[last]);
                    if (distance > maxDistance)
                    {
                        maxDistance = distance;
                        index = i;
                    }
                }

                if (index >= 0)
                {
                    keep[index] = true;
                    ranges.Push((first, index));
                    ranges.Push((index, last));
                }
            }

            var result = new List<Point>();
            for (int i = 0; i < source.Count; i++)
            {
                if (keep[i])
                {
                    result.Add(source[i]);
                }
            }

            return result;
        }

        private static IList<Point> RadialDistance(IList<Point> points, double squaredTolerance)
        {
            var previous = points[0];
            var result = new List<Point> { previous };
            Point point = null;
            for (int i = 1; i < points.Count; i++)
            {
                point = points[i];
                if (SquaredDistance(point, previous) > squaredTolerance)
                {
                    result.Add(point);
                    previous = point;
                }
            }

            if (previous != point)
            {
                result.Add(point);
            }

            return result;
        }

        private static double SquaredDistance(Point a, Point b)
        {
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;
            return dx * dx + dy * dy;
        }

        private static double SquaredSegmentDistance(Point p, Point start, Point end)
        {
            double x = start.X;
            double y = start.Y;
            double dx = end.X - x;
            double dy = end.Y - y;
            if (dx != 0 || dy != 0)
            {
                double t = ((p.X - x) * dx + (p.Y - y) * dy) / (dx * dx + dy * dy);
                if (t > 1)
                {
                    x = end.X;
                    y = end.Y;
                }
                else if (t > 0)
                {
                    x += dx * t;
                    y += dy * t;
                }
            }

            dx = p.X - x;
            dy = p.Y - y;
            return dx * dx + dy * dy;
        }
    }
}
