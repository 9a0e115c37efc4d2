/*
 * Wraps a 16-byte native point in a disposable managed object holding its own copy of the bytes.
 * Point2DHandle handles allocation, release and identity, and Point2D exposes the first double as
 * U.
 */
using System;
using System.Runtime.InteropServices;

namespace pelriVio.Core.Common.Geometry
{
	public sealed class Point2D : Point2DHandle
	{
		public unsafe Point2D(Point2D_Native* uv) : base(uv)
		{
		}

		public unsafe double U
		{
			get
			{
				double result = *(double*)GetNativePointer();
				System.GC.KeepAlive(this);
				return result;
			}
			// Writes straight into this handle's copy, so the native value it was built from does
			// not change.
			set
			{
				*(double*)GetNativePointer() = value;
				System.GC.KeepAlive(this);
			}
		}
	}
}
namespace pelriVio.Core.Common
{
	public class Point2DHandle : IDisposable
	{
		private unsafe Point2D_Native* nativePointer;

		private bool isDisposed;

		// A copy of the native value.
		public unsafe Point2DHandle(Point2D_Native* value)
		{
			this.nativePointer = (Point2D_Native*)Module1.OperatorNew(16UL);
			System.Buffer.MemoryCopy(value, this.nativePointer, 16, 16);
		}

		private unsafe void Release()
		{
			if (!this.isDisposed)
			{
				// Guarded by isDisposed, so Dispose can run more than once and the 16 bytes are
				// freed only the first time.
				Module1.OperatorDelete(this.nativePointer, 16UL);
				this.nativePointer = null;
				this.isDisposed = true;
			}
		}

		public unsafe Point2D_Native* GetNativePointer()
		{
			return this.nativePointer;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe override bool Equals(object obj)
		{
			Point2DHandle other = obj as Point2DHandle;
			if (other != null)
			{
				// Equality is by buffer address, so two handles holding identical coordinates
				// still compare unequal.
				return this.nativePointer == other.nativePointer;
			}
			return false;
		}

		public unsafe override int GetHashCode()
		{
			return (int)this.nativePointer;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Release();
			}
			else
			{
				this.Release();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
