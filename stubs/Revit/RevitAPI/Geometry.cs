// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public abstract class Curve
    {
        public abstract double Length { get; }
    }

    public class Line : Curve
    {
        private Line(XYZ start, XYZ end) { Start = start; End = end; }

        public static Line CreateBound(XYZ start, XYZ end) => new Line(start, end);

        public XYZ Start { get; }
        public XYZ End { get; }
        public override double Length => Start.DistanceTo(End);
    }

    public class SolidCurveIntersectionOptions
    {
    }

    /// <summary>The parts of a curve inside a solid.</summary>
    public class SolidCurveIntersection : IEnumerable
    {
        internal readonly List<Curve> segments_ = new List<Curve>();

        public IEnumerator GetEnumerator() => segments_.GetEnumerator();
    }

    /// <summary>An axis-aligned box solid: enough to clip straight lines against a room.</summary>
    public class Solid
    {
        public Solid(XYZ min, XYZ max) { Min = min; Max = max; }

        public XYZ Min { get; }
        public XYZ Max { get; }

        public SolidCurveIntersection IntersectWithCurve(Curve curve, SolidCurveIntersectionOptions options)
        {
            var result = new SolidCurveIntersection();
            if (curve is Line line)
            {
                double t0 = 0, t1 = 1;
                XYZ d = line.End - line.Start;
                double[] p = { line.Start.X, line.Start.Y, line.Start.Z }, v = { d.X, d.Y, d.Z };
                double[] lo = { Min.X, Min.Y, Min.Z }, hi = { Max.X, Max.Y, Max.Z };
                for (int i = 0; i < 3 && t0 <= t1; i++)
                {
                    if (v[i] == 0) { if (p[i] < lo[i] || p[i] > hi[i]) t0 = 2; continue; }
                    double a = (lo[i] - p[i]) / v[i], b = (hi[i] - p[i]) / v[i];
                    t0 = System.Math.Max(t0, System.Math.Min(a, b));
                    t1 = System.Math.Min(t1, System.Math.Max(a, b));
                }
                if (t0 < t1)
                    result.segments_.Add(Line.CreateBound(line.Start + d * t0, line.Start + d * t1));
            }
            return result;
        }
    }

    public class SpatialElementGeometryResults
    {
        private readonly Solid solid_;

        internal SpatialElementGeometryResults(Solid solid) { solid_ = solid; }

        public Solid GetGeometry() => solid_;
    }

    public class SpatialElementGeometryCalculator
    {
        public SpatialElementGeometryCalculator(Document document) { }

        public SpatialElementGeometryResults CalculateSpatialElementGeometry(SpatialElement spatialElement) =>
            new SpatialElementGeometryResults((spatialElement as Space)?.Bounds);
    }
}
