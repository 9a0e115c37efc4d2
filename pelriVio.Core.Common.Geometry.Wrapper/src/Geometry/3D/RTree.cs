/*
 * Builds a native R-tree over a sequence of bounding boxes and returns collections of box ids from
 * native intersection queries. The constructor passes an array of the boxes' native pointers, and
 * Dispose runs release to destroy the tree and return its block. There is no finalizer, so only
 * Dispose releases the tree.
 */
using System;
using System.Collections.Generic;

namespace pelriVio.Core.Common.Geometry
{
    public sealed class RTree : IDisposable
    {
        unsafe RTreeMem_Native* _h;

        // Indexes the boxes; a box's id is its index.
        public unsafe RTree(IEnumerable<BoundingBox3D> boxes)
        {
            var list = new List<BoundingBox3D>(boxes);
            var handles = new BoundingBox3D_Native*[list.Count];
            for (int i = 0; i < list.Count; i++)
                handles[i] = list[i].GetHandle();
            _h = Module1.ConstructRTree((RTreeMem_Native*)Module1.OperatorNew(32ul), handles);
            // Keeps the box wrappers reachable until the native tree is built, because a finalized
            // BoundingBoxHandle would release a pointer just copied into handles.
            GC.KeepAlive(list);
            GC.KeepAlive(this);
        }

        unsafe void release()
        {
            var _hh = _h;
            if (_hh != null) {
                Module1.DestroyRTree(_hh, _hh);
                Module1.OperatorDelete(_hh, 32ul);
                _h = null;
            }
            GC.KeepAlive(this);
        }

        public unsafe ICollection<int> Intersect(BoundingBox3D box)
        {
            var _box = box.GetHandle();
            var _r = Module1.RTreeIntersect(_h, _box);
            GC.KeepAlive(this);

            return _r;
        }

        public unsafe ICollection<int> Intersect(Point3D xyz)
        {
            var _xyz = xyz.GetNativePointer();
            var _r = Module1.RTreeIntersect(_h, _xyz);
            GC.KeepAlive(this);

            return _r;
        }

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
