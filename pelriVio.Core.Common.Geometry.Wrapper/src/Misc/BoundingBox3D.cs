/*
 * Wraps a native bounding box pointer in a disposable handle and exposes its Min corner. Release
 * runs once, guarded by the disposed flag, from Dispose or the finalizer; equality and hashing go
 * by pointer identity.
 */
using System;

namespace pelriVio.Core.Common
{
    public partial class BoundingBoxHandle : IDisposable
    {
        private unsafe BoundingBox3D_Native* native;
        private bool disposed;

        ~BoundingBoxHandle()
        {
            Dispose(false);
        }

        private unsafe void Release()
        {
            if (!disposed) {
                Module1.OperatorDelete(native, 48ul);
                native = null;
                disposed = true;
            }
        }

        public unsafe BoundingBox3D_Native* GetHandle()
        {
            return native;
        }

        public override unsafe bool Equals(object obj)
        {
            if (obj is BoundingBoxHandle other)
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
    public class BoundingBox3D : BoundingBoxHandle
    {
        public unsafe BoundingBox3D(BoundingBox3D_Native* box)
            : base(box) { }

        /// <summary>
        /// Min is read from the start of the box's native block, by reinterpreting the box pointer
        /// as a point pointer; KeepAlive holds the box until the point is built.
        /// </summary>
        public unsafe Point3D Min { get { var p = new Point3D((Point3D_Native*)GetHandle()); GC.KeepAlive(this); return p; } }
    }
}
