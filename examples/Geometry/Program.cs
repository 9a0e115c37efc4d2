using System;
using System.Collections.Generic;
using System.Linq;
using pelriVio.Core.Common.Geometry;

// Two overlapping squares, the first with a square hole: area, union, difference, hull and polylabel.
static class Program
{
    static unsafe Point2D P(double u, double v)
    {
        double* uv = stackalloc double[] { u, v };
        return new Point2D((Point2D_Native*)uv);
    }

    static unsafe string Text(Point2D p) => $"({p.U:0.###}, {((double*)p.GetNativePointer())[1]:0.###})";

    static string Text(Ring2D ring) => string.Join(" ", ring.Points.Select(Text));

    static void Main()
    {
        using var a = new Polygon2D(new Ring2D(new[] { P(0, 0), P(4, 0), P(4, 4), P(0, 4) }),
                                    new[] { new Ring2D(new[] { P(1, 1), P(2, 1), P(2, 2), P(1, 2) }) });
        using var b = new Polygon2D(new Ring2D(new[] { P(3, 3), P(6, 3), P(6, 6), P(3, 6) }));

        Console.WriteLine($"area A: {a.Area}, area B: {b.Area}, intersect: {a.Intersects(b)}");

        Polygon2D.Union(a, b, out List<Polygon2D> union);
        Console.WriteLine($"union: {union.Count} polygon(s), area {union.Sum(p => p.Area)}");
        Console.WriteLine($"  outer: {Text(union[0].Outer)}");

        Polygon2D.Difference(a, b, out List<Polygon2D> difference);
        Console.WriteLine($"A - B: {difference.Count} polygon(s), area {difference.Sum(p => p.Area)}");

        using var hull = ConvexHull.Compute(union[0]);
        Console.WriteLine($"hull of the union: {Text(hull.Outer)}, area {hull.Area}");

        using var label = Polylabel.Compute(a, 0.01);
        Console.WriteLine($"polylabel of A: {Text(label)}");
    }
}
