using System.Collections.Generic;
using System.Linq;
using pelriVio.Core.Common.Geometry;
using Xunit;

public class GeometryTests
{
    static unsafe Point2D P(double u, double v)
    {
        double* uv = stackalloc double[] { u, v };
        return new Point2D((Point2D_Native*)uv);
    }

    static unsafe Point3D P(double x, double y, double z)
    {
        double* xyz = stackalloc double[] { x, y, z };
        return new Point3D((Point3D_Native*)xyz);
    }

    static unsafe BoundingBox3D Box(double x0, double y0, double z0, double x1, double y1, double z1)
    {
        double* box = stackalloc double[] { x0, y0, z0, x1, y1, z1 };
        return new BoundingBox3D((BoundingBox3D_Native*)box);
    }

    static unsafe double V(Point2D p) => ((double*)p.GetNativePointer())[1];

    static Ring2D Square(double u, double v, double size) =>
        new Ring2D(new[] { P(u, v), P(u + size, v), P(u + size, v + size), P(u, v + size) });

    // A 4x4 square with a 1x1 hole, and a 3x3 square overlapping its corner by 1x1.
    static Polygon2D A() => new Polygon2D(Square(0, 0, 4), new[] { Square(1, 1, 1) });
    static Polygon2D B() => new Polygon2D(Square(3, 3, 3));

    [Fact]
    public void Polygon2D_AreaOuterAndIntersects()
    {
        using var a = A();
        using var b = B();
        Assert.Equal(15, a.Area, 9);
        Assert.Equal(new[] { 0.0, 4, 4, 0 }, a.Outer.Points.Select(p => p.U));
        Assert.True(a.Intersects(b));
    }

    [Fact]
    public void Polygon2D_UnionAndDifferenceOfTwo()
    {
        using var a = A();
        using var b = B();
        Polygon2D.Union(a, b, out List<Polygon2D> union);
        Polygon2D.Difference(a, b, out List<Polygon2D> difference);
        Assert.Equal(23, Assert.Single(union).Area, 9);
        Assert.Equal(14, Assert.Single(difference).Area, 9);
    }

    [Fact]
    public void Polygon2D_UnionAndDifferenceOfSeveral()
    {
        using var a = A();
        using var b = B();
        using var c = new Polygon2D(Square(10, 10, 1));
        using var d = new Polygon2D(Square(-1, -1, 6));
        Polygon2D.Union(a, new[] { b, c }, out List<Polygon2D> union);
        Polygon2D.Difference(a, new[] { b, d }, out List<Polygon2D> nothing);
        Assert.Equal(new[] { 1.0, 23 }, union.Select(p => p.Area).OrderBy(x => x));
        Assert.Empty(nothing);
    }

    [Fact]
    public void Polygon2D_TouchingPolygonsIntersect_SeparateOnesDoNot()
    {
        using var a = new Polygon2D(Square(0, 0, 1));
        using var touching = new Polygon2D(Square(1, 0, 1));
        using var apart = new Polygon2D(Square(3, 0, 1));
        Assert.True(a.Intersects(touching));
        Assert.False(a.Intersects(apart));
    }

    [Fact]
    public void Ring2D_PointsComeBack()
    {
        using var ring = new Ring2D(new[] { P(1, 2), P(3, 4), P(5, 6) });
        var points = ring.Points;
        Assert.Equal(new[] { 1.0, 3, 5 }, points.Select(p => p.U));
        Assert.Equal(new[] { 2.0, 4, 6 }, points.Select(V));
    }

    [Fact]
    public void ConvexHull_OfPolygonAndRing()
    {
        using var l = new Polygon2D(new Ring2D(new[] { P(0, 0), P(2, 0), P(2, 1), P(1, 1), P(1, 2), P(0, 2) }));
        using var hull = ConvexHull.Compute(l);
        using var ringHull = ConvexHull.Compute(new Ring2D(new[] { P(0, 0), P(2, 0), P(1, 0.5), P(2, 2), P(0, 2) }));
        Assert.Equal(3.5, hull.Area, 9);
        Assert.DoesNotContain(ringHull.Points, p => p.U == 1);
        Assert.Equal(5, ringHull.Points.Count);
    }

    [Fact]
    public void Polylabel_IsFarthestFromEdges()
    {
        using var rectangle = new Polygon2D(Square(0, 0, 4));
        using var withHole = A();
        using var center = Polylabel.Compute(rectangle);
        using var label = Polylabel.Compute(withHole, 0.001);
        Assert.Equal(2, center.U, 0);
        Assert.Equal(2 * System.Math.Sqrt(2), label.U, 2);
        Assert.Equal(label.U, V(label), 2);
    }

    [Fact]
    public void Octree_ResolutionDoublesPerLevel()
    {
        using var box = Box(0, 0, 0, 8, 8, 8);
        using var octree = new Octree(3, box);
        Assert.Equal(8, octree.Resolution);
    }

    [Fact]
    public void RTree_IntersectBoxAndPoint()
    {
        var boxes = Enumerable.Range(0, 20).Select(i => Box(i, 0, 0, i + 0.5, 1, 1)).ToList();
        using var tree = new RTree(boxes);
        using var query = Box(2.2, 0.5, 0.5, 4.1, 2, 2);
        using var inside = P(7.25, 0.5, 0.5);
        using var gap = P(7.75, 0.5, 0.5);
        Assert.Equal(new[] { 2, 3, 4 }, tree.Intersect(query));
        Assert.Equal(new[] { 7 }, tree.Intersect(inside));
        Assert.Empty(tree.Intersect(gap));
    }

    [Fact]
    public void RTree_PointOnBoxFaceIsInside()
    {
        using var box = Box(0, 0, 0, 1, 1, 1);
        using var tree = new RTree(new[] { box });
        using var onFace = P(1, 0.5, 0.5);
        Assert.Equal(new[] { 0 }, tree.Intersect(onFace));
    }

    [Fact]
    public void RayIntersector_HitsWithinDistance_MissesBesideOrShort()
    {
        // Two triangles making the unit square in the plane z = 5.
        var vertices = new double[,] { { 0, 0, 5 }, { 1, 0, 5 }, { 1, 1, 5 }, { 0, 1, 5 } };
        var triangles = new int[,] { { 0, 1, 2 }, { 0, 2, 3 } };
        using var mesh = new RayIntersector(vertices, triangles);
        using var origin = P(0.5, 0.25, 0);
        using var up = P(0, 0, 2);
        using var beside = P(3, 3, 0);
        Assert.True(mesh.HitTest(origin, up, 10));
        Assert.False(mesh.HitTest(origin, up, 4.9));
        Assert.False(mesh.HitTest(beside, up, 10));
    }

    [Fact]
    public void OuterAndMin_OwnTheirMemory()
    {
        var polygon = A();
        var box = Box(1, 2, 3, 4, 5, 6);
        var outer = polygon.Outer;
        var min = box.Min;
        polygon.Dispose();
        box.Dispose();
        Assert.Equal(4, outer.Points.Count);
        Assert.Equal(1, min.X);
        outer.Dispose();
        min.Dispose();
    }
}
