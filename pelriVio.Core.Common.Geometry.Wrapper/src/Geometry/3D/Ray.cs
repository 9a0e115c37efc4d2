/*
 * Wraps a native ray intersector, built by marshal from the vertices and triangles arrays, and
 * runs hit tests against it. RayIntersectorHandle owns the pointer and releases it once, via
 * DestroyRayIntersector then OperatorDelete, on Dispose or finalization. RayIntersector routes
 * explicit disposal through its own release step before the handle's.
 */
using Microsoft.VisualC.StlClr;
using System;

namespace pelriVio.Core.Common
{
    public class RayIntersectorHandle : IDisposable
    {
        private unsafe RayIntersector_Native* native;
        private bool disposed;

        protected unsafe RayIntersectorHandle(RayIntersector_Native* obj)
        {
            native = obj;
        }

        ~RayIntersectorHandle()
        {
            Dispose(false);
        }

        private unsafe void Release()
        {
            // The disposed flag lets Dispose and a later finalizer both run without the pointer
            // being released twice.
            if (!disposed) {
                var current = native;
                if (current != null) {
                    Module1.DestroyRayIntersector(current);
                    Module1.OperatorDelete(current, 48ul);
                }
                native = null;
                disposed = true;
            }
        }

        public unsafe RayIntersector_Native* GetHandle()
        {
            return native;
        }

        public override unsafe bool Equals(object obj)
        {
            if (obj is RayIntersectorHandle other)
                return other.native == native;
            return false;
        }

        public override unsafe int GetHashCode()
        {
            return (int)native;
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
    }
}

namespace pelriVio.Core.Common.Geometry
{
    public sealed partial class RayIntersector : RayIntersectorHandle
    {
        public unsafe RayIntersector(double[,] vertices, int[,] triangles)
            : base(marshal(vertices, triangles)) { }

        unsafe void release() { }

        public unsafe bool HitTest(Point3D o, Point3D d, double maxDistance)
        {
            var _h = GetHandle();

            var _d = d.GetNativePointer();
            var _o = o.GetNativePointer();

            // Arguments go in the order o then d, whatever order their pointers are fetched in.
            var r = Module1.RayHitTest(_h, _o, _d, maxDistance);

            GC.KeepAlive(this);
            return r;
        }

        protected override sealed void Dispose(bool explicitDisposing)
        {
            if (explicitDisposing) {
                try {
                    release();
                }
                finally {
                    // In finally, so the native intersector is released even if release throws; a
                    // finalizer call skips release and goes straight to the handle.
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }
}
