using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NetTopologySuite.Algorithm.Construct;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;
using NtsPolygon = NetTopologySuite.Geometries.Polygon;

// The native functions the public geometry classes call, written in managed code.
// Memory layouts (as the wrappers read them):
//   Point2D_Native       (2D point) : u, v                          16 bytes
//   Point3D_Native       (3D point) : x, y, z                       24 bytes
//   BoundingBox2D_Native (2D box)   : min u, v, max u, v            32 bytes
//   BoundingBox3D_Native (3D box)   : min x, y, z, max x, y, z      48 bytes
//   Ring2D_Native/PointVector_Native (point vector): Point2D_Native* first, last, end   24 bytes
//   Polygon2D_Native     (polygon)  : outer Ring2D_Native, holes vector (Ring2D_Native* first, last, end)   48 bytes
//   OctreeModel_Native   : box, depth, resolution                   64 bytes
//   RTreeMem_Native      : GCHandle of the box index                32 bytes
//   RayIntersector_Native: double* vertices, int vertexCount, int* triangles, int triangleCount   48 bytes
internal partial class Module1
{
    static readonly GeometryFactory Factory = NetTopologySuite.NtsGeometryServices.Instance.CreateGeometryFactory();

    // operator new / sized operator delete

    internal unsafe static void* OperatorNew(ulong size)
    {
        return NativeMemory.AllocZeroed((nuint)size);
    }

    internal unsafe static void OperatorDelete(void* block, ulong size)
    {
        NativeMemory.Free(block);
    }

    internal unsafe static void OperatorDelete(void* block)
    {
        NativeMemory.Free(block);
    }

    // std::vector<UV>

    internal unsafe static void ClearVector(PointVector_Native* vector)
    {
        ((Point2D_Native**)vector)[1] = ((Point2D_Native**)vector)[0];
    }

    internal unsafe static void ReserveVector(PointVector_Native* vector, ulong count)
    {
        Point2D_Native** v = (Point2D_Native**)vector;
        long capacity = v[2] - v[0];
        if ((long)count <= capacity)
            return;
        long size = v[1] - v[0];
        Point2D_Native* items = (Point2D_Native*)NativeMemory.Realloc(v[0], (nuint)(count * 16));
        v[0] = items;
        v[1] = items + size;
        v[2] = items + (long)count;
    }

    internal unsafe static void PushBackVector(PointVector_Native* vector, Point2D_Native* point)
    {
        Point2D_Native** v = (Point2D_Native**)vector;
        if (v[1] == v[2])
            ReserveVector(vector, (ulong)Math.Max(4, 2 * (v[2] - v[0])));
        *v[1] = *point;
        v[1]++;
    }

    internal unsafe static void DestroyVector(PointVector_Native* vector)
    {
        Point2D_Native** v = (Point2D_Native**)vector;
        NativeMemory.Free(v[0]);
        v[0] = v[1] = v[2] = null;
    }

    internal unsafe static void CopyVector(PointVector_Native* target, PointVector_Native* source)
    {
        Point2D_Native** s = (Point2D_Native**)source;
        ReserveVector(target, (ulong)(s[1] - s[0]));
        for (Point2D_Native* p = s[0]; p < s[1]; p++)
            PushBackVector(target, p);
    }

    // polygon: outer ring and holes

    internal unsafe static Polygon2D_Native* CreatePolygon(Ring2D_Native* outer)
    {
        Polygon2D_Native* polygon = (Polygon2D_Native*)OperatorNew(48ul);
        CopyVector((PointVector_Native*)polygon, (PointVector_Native*)outer);
        return polygon;
    }

    internal unsafe static void AddHole(Polygon2D_Native* polygon, Ring2D_Native* hole)
    {
        Ring2D_Native** holes = (Ring2D_Native**)((byte*)polygon + 24);
        if (holes[1] == holes[2]) {
            long size = holes[1] - holes[0];
            long capacity = Math.Max(2, 2 * size);
            Ring2D_Native* items = (Ring2D_Native*)NativeMemory.Realloc(holes[0], (nuint)(capacity * 24));
            holes[0] = items;
            holes[1] = items + size;
            holes[2] = items + capacity;
        }
        *holes[1] = default;
        CopyVector((PointVector_Native*)holes[1], (PointVector_Native*)hole);
        holes[1]++;
    }

    internal unsafe static void DestroyPolygon(Polygon2D_Native* polygon, uint flags)
    {
        DestroyVector((PointVector_Native*)polygon);
        Ring2D_Native** holes = (Ring2D_Native**)((byte*)polygon + 24);
        for (Ring2D_Native* hole = holes[0]; hole < holes[1]; hole++)
            DestroyVector((PointVector_Native*)hole);
        NativeMemory.Free(holes[0]);
        if ((flags & 1) != 0)
            OperatorDelete(polygon, 48ul);
    }

    internal unsafe static double PolygonArea(Polygon2D_Native* polygon)
    {
        return ToPolygon(polygon).Area;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PolygonsIntersect(Polygon2D_Native* first, Polygon2D_Native* second)
    {
        return ToPolygon(first).Intersects(ToPolygon(second));
    }

    internal unsafe static List<IntPtr> PolygonUnion(Polygon2D_Native* first, Polygon2D_Native*[] others)
    {
        var all = new List<NtsGeometry> { ToPolygon(first) };
        foreach (var other in others)
            all.Add(ToPolygon(other));
        return FromGeometry(CascadedPolygonUnion.Union(all));
    }

    internal unsafe static List<IntPtr> PolygonDifference(Polygon2D_Native* first, Polygon2D_Native*[] others)
    {
        NtsGeometry result = ToPolygon(first);
        foreach (var other in others)
            result = result.Difference(ToPolygon(other));
        return FromGeometry(result);
    }

    internal unsafe static void ConvexHullOf(PointVector_Native* points, PointVector_Native* hull)
    {
        var geometry = new NetTopologySuite.Algorithm.ConvexHull(ToCoordinates((Ring2D_Native*)points, false), Factory).GetConvexHull();
        var coordinates = geometry is NtsPolygon polygon ? polygon.ExteriorRing.Coordinates : geometry.Coordinates;
        FromCoordinates(hull, coordinates);
    }

    internal unsafe static void Polylabel(Polygon2D_Native* polygon, double precision, Point2D_Native* result)
    {
        var center = new MaximumInscribedCircle(ToPolygon(polygon), precision).GetCenter();
        ((double*)result)[0] = center.X;
        ((double*)result)[1] = center.Y;
    }

    unsafe static Coordinate[] ToCoordinates(Ring2D_Native* ring, bool close)
    {
        Point2D_Native** v = (Point2D_Native**)ring;
        var coordinates = new List<Coordinate>();
        for (double* p = (double*)v[0]; p < (double*)v[1]; p += 2)
            coordinates.Add(new Coordinate(p[0], p[1]));
        if (close && coordinates.Count > 0 && !coordinates[0].Equals2D(coordinates[coordinates.Count - 1]))
            coordinates.Add(coordinates[0].Copy());
        return coordinates.ToArray();
    }

    unsafe static NtsPolygon ToPolygon(Polygon2D_Native* polygon)
    {
        var shell = Factory.CreateLinearRing(ToCoordinates((Ring2D_Native*)polygon, true));
        Ring2D_Native** holes = (Ring2D_Native**)((byte*)polygon + 24);
        var rings = new List<LinearRing>();
        for (Ring2D_Native* hole = holes[0]; hole < holes[1]; hole++)
            rings.Add(Factory.CreateLinearRing(ToCoordinates(hole, true)));
        return Factory.CreatePolygon(shell, rings.ToArray());
    }

    unsafe static void FromCoordinates(PointVector_Native* ring, Coordinate[] coordinates)
    {
        ClearVector(ring);
        ReserveVector(ring, (ulong)coordinates.Length);
        double* uv = stackalloc double[2];
        foreach (var c in coordinates) {
            uv[0] = c.X;
            uv[1] = c.Y;
            PushBackVector(ring, (Point2D_Native*)uv);
        }
    }

    unsafe static List<IntPtr> FromGeometry(NtsGeometry geometry)
    {
        var result = new List<IntPtr>();
        for (int i = 0; i < geometry.NumGeometries; i++) {
            if (!(geometry.GetGeometryN(i) is NtsPolygon part) || part.IsEmpty)
                continue;
            Polygon2D_Native* polygon = (Polygon2D_Native*)OperatorNew(48ul);
            FromCoordinates((PointVector_Native*)polygon, part.ExteriorRing.Coordinates);
            Ring2D_Native* hole = (Ring2D_Native*)OperatorNew(24ul);
            foreach (var ring in part.InteriorRings) {
                FromCoordinates((PointVector_Native*)hole, ring.Coordinates);
                AddHole(polygon, hole);
            }
            DestroyVector((PointVector_Native*)hole);
            OperatorDelete(hole, 24ul);
            result.Add((IntPtr)polygon);
        }
        return result;
    }

    // octree: the box split n times along each axis

    internal unsafe static OctreeModel_Native* ConstructOctree(OctreeModel_Native* model, uint depth, BoundingBox3D_Native box)
    {
        *(BoundingBox3D_Native*)model = box;
        uint* parameters = (uint*)((byte*)model + 48);
        parameters[0] = depth;
        parameters[1] = 1u << (int)depth;
        return model;
    }

    internal unsafe static uint* GetOctreeParameters(OctreeModel_Native* model)
    {
        return (uint*)((byte*)model + 48);
    }

    internal unsafe static int GetResolution(uint* parameters)
    {
        return (int)parameters[1];
    }

    internal unsafe static void DestroyOctree(OctreeModel_Native* model, uint flags)
    {
        if ((flags & 1) != 0)
            OperatorDelete(model, 64ul);
    }

    // R-tree of 3D boxes

    internal unsafe static RTreeMem_Native* ConstructRTree(RTreeMem_Native* tree, BoundingBox3D_Native*[] boxes)
    {
        var list = new List<double[]>();
        foreach (double* b in boxes)
            list.Add(new[] { b[0], b[1], b[2], b[3], b[4], b[5] });
        *(IntPtr*)tree = GCHandle.ToIntPtr(GCHandle.Alloc(new BoxTree(list)));
        return tree;
    }

    internal unsafe static ICollection<int> RTreeIntersect(RTreeMem_Native* tree, BoundingBox3D_Native* box)
    {
        double* b = (double*)box;
        return ((BoxTree)GCHandle.FromIntPtr(*(IntPtr*)tree).Target).Search(new[] { b[0], b[1], b[2], b[3], b[4], b[5] });
    }

    internal unsafe static ICollection<int> RTreeIntersect(RTreeMem_Native* tree, Point3D_Native* point)
    {
        double* p = (double*)point;
        return ((BoxTree)GCHandle.FromIntPtr(*(IntPtr*)tree).Target).Search(new[] { p[0], p[1], p[2], p[0], p[1], p[2] });
    }

    internal unsafe static void DestroyRTree(RTreeMem_Native* tree, RTreeMem_Native* memory)
    {
        if (*(IntPtr*)tree != IntPtr.Zero)
            GCHandle.FromIntPtr(*(IntPtr*)tree).Free();
        *(IntPtr*)tree = IntPtr.Zero;
    }

    // ray against triangles

    internal unsafe static RayIntersector_Native* ConstructRayIntersector(RayIntersector_Native* native, double[,] vertices, int[,] triangles)
    {
        int vertexCount = vertices.GetLength(0), triangleCount = triangles.GetLength(0);
        double* v = (double*)NativeMemory.Alloc((nuint)(vertexCount * 3 * sizeof(double)));
        int* t = (int*)NativeMemory.Alloc((nuint)(triangleCount * 3 * sizeof(int)));
        for (int i = 0; i < vertexCount; i++)
            for (int k = 0; k < 3; k++)
                v[3 * i + k] = vertices[i, k];
        for (int i = 0; i < triangleCount; i++)
            for (int k = 0; k < 3; k++)
                t[3 * i + k] = triangles[i, k];
        *(double**)native = v;
        *(int*)((byte*)native + 8) = vertexCount;
        *(int**)((byte*)native + 16) = t;
        *(int*)((byte*)native + 24) = triangleCount;
        return native;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool RayHitTest(RayIntersector_Native* native, Point3D_Native* origin, Point3D_Native* direction, double maxDistance)
    {
        double* v = *(double**)native;
        int* t = *(int**)((byte*)native + 16);
        int triangleCount = *(int*)((byte*)native + 24);
        double* o = (double*)origin, d = (double*)direction;
        double length = Math.Sqrt(d[0] * d[0] + d[1] * d[1] + d[2] * d[2]);
        double dx = d[0] / length, dy = d[1] / length, dz = d[2] / length;
        for (int i = 0; i < triangleCount; i++) {
            double* a = v + 3 * t[3 * i], b = v + 3 * t[3 * i + 1], c = v + 3 * t[3 * i + 2];
            double e1x = b[0] - a[0], e1y = b[1] - a[1], e1z = b[2] - a[2];
            double e2x = c[0] - a[0], e2y = c[1] - a[1], e2z = c[2] - a[2];
            double px = dy * e2z - dz * e2y, py = dz * e2x - dx * e2z, pz = dx * e2y - dy * e2x;
            double det = e1x * px + e1y * py + e1z * pz;
            if (Math.Abs(det) < 1e-12)
                continue;
            double sx = o[0] - a[0], sy = o[1] - a[1], sz = o[2] - a[2];
            double u = (sx * px + sy * py + sz * pz) / det;
            if (u < 0 || u > 1)
                continue;
            double qx = sy * e1z - sz * e1y, qy = sz * e1x - sx * e1z, qz = sx * e1y - sy * e1x;
            double w = (dx * qx + dy * qy + dz * qz) / det;
            if (w < 0 || u + w > 1)
                continue;
            double distance = (e2x * qx + e2y * qy + e2z * qz) / det;
            if (distance >= 0 && distance <= maxDistance)
                return true;
        }
        return false;
    }

    internal unsafe static void DestroyRayIntersector(RayIntersector_Native* native)
    {
        NativeMemory.Free(*(double**)native);
        NativeMemory.Free(*(int**)((byte*)native + 16));
    }
}
