/*
 * Wraps a native polygon pointer in a disposable managed object and exposes polygon queries that
 * pass that pointer to Module1. PolygonHandle owns the pointer, and equality and hashing go by
 * pointer identity. Each native query in Polygon2D is followed by GC.KeepAlive(this), so the
 * wrapper cannot be finalized, and its pointer released, while the native call still uses it.
 */
using System;
using System.Collections.Generic;

namespace pelriVio.Core.Common
{
    public partial class PolygonHandle : IDisposable
    {
        private unsafe Polygon2D_Native* polygon;
        private bool disposed;

        ~PolygonHandle()
        {
            Dispose(false);
        }

        private unsafe void Release()
        {
            // The disposed flag limits release to one run, so Dispose followed by the finalizer,
            // or two Dispose calls, reach DestroyPolygon only once; a null pointer is skipped but
            // still marks the handle disposed.
            if (!disposed) {
                var current = polygon;
                if (current != null)
                    Module1.DestroyPolygon(current, 1u);
                polygon = null;
                disposed = true;
            }
        }

        public override unsafe bool Equals(object obj)
        {
            if (obj is PolygonHandle other)
                return other.polygon == polygon;
            return false;
        }

        public override unsafe int GetHashCode()
        {
            return (int)polygon;
        }

        protected virtual void Dispose(bool explicitDisposing)
        {
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public unsafe Polygon2D_Native* GetHandle()
        {
            return polygon;
        }
    }
}

namespace pelriVio.Core.Common.Geometry
{
    public sealed partial class Polygon2D : PolygonHandle
    {
        public Polygon2D(Ring2D outer)
            : this(outer, null) { }

        public unsafe Polygon2D(Polygon2D_Native* polygon)
            : base(polygon) { }

        public static void Difference(Polygon2D p1, Polygon2D p2, out List<Polygon2D> result)
            => Difference(p1, new[] { p2 }, out result);

        public static void Union(Polygon2D p1, Polygon2D p2, out List<Polygon2D> result)
            => Union(p1, new[] { p2 }, out result);

        public unsafe bool Intersects(Polygon2D other)
        {
            var result = Module1.PolygonsIntersect(GetHandle(), other.GetHandle());

            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The native polygon pointer is reinterpreted as a ring pointer, so the outer ring is read
        /// from the start of the native polygon.
        /// </summary>
        public unsafe Ring2D Outer { get { var p = new Ring2D((Ring2D_Native*)GetHandle()); GC.KeepAlive(this); return p; } }
        public unsafe double Area { get { var a = Module1.PolygonArea(GetHandle()); GC.KeepAlive(this); return a; } }
    }

}
