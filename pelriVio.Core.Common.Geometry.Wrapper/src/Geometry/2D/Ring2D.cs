/*
 * Wraps a native ring, treated as a vector of points, in a disposable managed object. RingHandle
 * owns the pointer and releases it once, through DestroyVector then OperatorDelete, on Dispose or
 * finalization. Ring2D fills the native vector from managed points, and disposes itself if filling
 * fails, so a partly built ring is released at once.
 */
using pelriVio.Core.Common.Geometry;
using System;
using System.Collections.Generic;

namespace pelriVio.Core.Common
{
    public partial class RingHandle : IDisposable
    {
        private unsafe Ring2D_Native* ring;
        private bool disposed;

        ~RingHandle()
        {
            Dispose(false);
        }

        private unsafe void Release()
        {
            if (!disposed) {
                // The disposed flag makes a second Dispose, or a finalizer run after Dispose, do
                // nothing.
                var current = ring;
                if (current != null) {
                    Module1.DestroyVector((PointVector_Native*)current);
                    Module1.OperatorDelete(current, 24ul);
                }
                ring = null;
                disposed = true;
            }
        }

        public override unsafe bool Equals(object obj)
        {
            if (obj is RingHandle other)
                return other.ring == ring;
            return false;
        }

        public override unsafe int GetHashCode()
        {
            return (int)ring;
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

        public unsafe Ring2D_Native* GetHandle()
        {
            return ring;
        }
    }
}

namespace pelriVio.Core.Common.Geometry
{
    public sealed class Ring2D : RingHandle
    {
        unsafe void Marshal(IEnumerable<Point2D> c)
        {
            var ring = GetHandle();
            Module1.ClearVector((PointVector_Native*)ring);

            // The count goes to ReserveVector only when the sequence already knows it, so a lazy
            // sequence is still enumerated only once, by the loop below.
            if (c is IReadOnlyCollection<Point2D> collection)
                Module1.ReserveVector((PointVector_Native*)ring, (ulong)collection.Count);

            foreach (var v in c) {
                var a = v.GetNativePointer();
                Module1.PushBackVector((PointVector_Native*)ring, a);
            }
            GC.KeepAlive(this);
        }

        public Ring2D(IEnumerable<Point2D> points)
        {
            var success = false;
            try {
                Marshal(points);
                success = true;
            }
            finally {
                // Runs when Marshal throws, so the exception propagates after the native ring is
                // released rather than leaving it to the finalizer.
                if (!success)
                    Dispose(true);
            }
        }

        public unsafe Ring2D(Ring2D_Native* ring)
            : base(ring) { }
    }
}
