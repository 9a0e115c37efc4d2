/*
 * Owns a native octree placed in a block from OperatorNew and built by ConstructOctree from a
 * count and the bounding box's native value, dereferenced from its handle. Dispose runs release,
 * which passes the pointer to DestroyOctree and nulls it. The class has no finalizer, so Dispose
 * is the only path that releases the tree.
 */
using System;

namespace pelriVio.Core.Common.Geometry
{
    public sealed class Octree : IDisposable
    {
        unsafe OctreeModel_Native* _h;

        public unsafe Octree(int n, BoundingBox3D box)
        {
            var _box = box.GetHandle();

            var _hh = (OctreeModel_Native*)Module1.OperatorNew(64ul);
            var constructed = false;
            OctreeModel_Native* created;
            try {
                if (_hh != null)
                    created = Module1.ConstructOctree(_hh, (uint)n, *_box);
                else
                    created = null;
                constructed = true;
            }
            finally {
                // If ConstructOctree throws, the block from OperatorNew is handed back with the
                // same constant, since _h is never set to it.
                if (!constructed)
                    Module1.OperatorDelete(_hh, 64ul);
            }
            _h = created;
            GC.KeepAlive(this);
        }

        unsafe void release()
        {
            var _hh = _h;
            if (_hh != null) {
                Module1.DestroyOctree(_hh, 1u);
                _h = null;
            }
            GC.KeepAlive(this);
        }

        public void ComputeEnvelope(double zmin, double zmax) { }

        public unsafe int Resolution { get { var _n = Module1.GetResolution(Module1.GetOctreeParameters(_h)); GC.KeepAlive(this); return _n; } }

        void Dispose(bool explicitDisposing)
        {
            if (explicitDisposing)
                release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
