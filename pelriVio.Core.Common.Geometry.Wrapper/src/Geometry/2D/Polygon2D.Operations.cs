using System;
using System.Collections.Generic;

namespace pelriVio.Core.Common
{
    public partial class PolygonHandle
    {
        // Takes ownership of a native polygon.
        protected unsafe PolygonHandle(Polygon2D_Native* polygon)
        {
            this.polygon = polygon;
        }
    }
}

namespace pelriVio.Core.Common.Geometry
{
    public sealed partial class Polygon2D
    {
        public unsafe Polygon2D(Ring2D outer, IEnumerable<Ring2D> holes)
            : base(Module1.CreatePolygon(outer.GetHandle()))
        {
            if (holes != null)
                foreach (var hole in holes) {
                    Module1.AddHole(GetHandle(), hole.GetHandle());
                    GC.KeepAlive(hole);
                }
            GC.KeepAlive(outer);
        }

        public static unsafe void Difference(Polygon2D p1, Polygon2D[] others, out List<Polygon2D> result)
        {
            result = Wrap(Module1.PolygonDifference(p1.GetHandle(), Handles(others)));
            GC.KeepAlive(p1);
            GC.KeepAlive(others);
        }

        public static unsafe void Union(Polygon2D p1, Polygon2D[] others, out List<Polygon2D> result)
        {
            result = Wrap(Module1.PolygonUnion(p1.GetHandle(), Handles(others)));
            GC.KeepAlive(p1);
            GC.KeepAlive(others);
        }

        static unsafe Polygon2D_Native*[] Handles(Polygon2D[] polygons)
        {
            var handles = new Polygon2D_Native*[polygons.Length];
            for (int i = 0; i < polygons.Length; i++)
                handles[i] = polygons[i].GetHandle();
            return handles;
        }

        static unsafe List<Polygon2D> Wrap(List<IntPtr> polygons)
        {
            var result = new List<Polygon2D>();
            foreach (var polygon in polygons)
                result.Add(new Polygon2D((Polygon2D_Native*)polygon));
            return result;
        }
    }
}
