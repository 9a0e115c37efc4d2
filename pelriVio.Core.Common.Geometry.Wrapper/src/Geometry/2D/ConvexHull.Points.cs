using System.Collections.Generic;

namespace pelriVio.Core.Common.Geometry
{
    public sealed partial class ConvexHull
    {
        public static unsafe List<Point2D> Compute(IEnumerable<Point2D> points)
        {
            using var input = new Ring2D(points);
            using var hull = new Ring2D(new Point2D[0]);
            Module1.ConvexHullOf((PointVector_Native*)input.GetHandle(), (PointVector_Native*)hull.GetHandle());
            return hull.Points;
        }
    }
}
