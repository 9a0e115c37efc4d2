/*
 * Wraps a 32-byte native bounding box in a disposable managed object that owns a private copy of
 * those bytes. BoundingBox2DHandle allocates and frees that copy, and BoundingBox2D reads from it,
 * handing out its first 16 bytes as a separate Point2D.
 */
using System.Runtime.InteropServices;

namespace pelriVio.Core.Common.Geometry
{
	public sealed class BoundingBox2D : BoundingBox2DHandle
	{
		public unsafe BoundingBox2D(BoundingBox2D_Native* box) : base(box)
		{
		}

		/// <summary>
		/// The returned point copies those 16 bytes into its own buffer, so changing it leaves this
		/// box untouched; KeepAlive holds the box reachable until the copy is made.
		/// </summary>
		public unsafe Point2D Min
		{
			get
			{
				Point2D result = new Point2D((Point2D_Native*)this.GetNativePointer());
				System.GC.KeepAlive(this);
				return result;
			}
		}
	}
}
namespace pelriVio.Core.Common
{
	public class BoundingBox2DHandle : System.IDisposable
	{
		private unsafe BoundingBox2D_Native* nativePointer;

		/// <summary>
		/// Set by Release so that a second Dispose does not free the buffer again.
		/// </summary>
		private bool isDisposed;

		// A copy of the native value.
		public unsafe BoundingBox2DHandle(BoundingBox2D_Native* value)
		{
			this.nativePointer = (BoundingBox2D_Native*)Module1.OperatorNew(32UL);
			System.Buffer.MemoryCopy(value, this.nativePointer, 32, 32);
		}

		private unsafe void Release()
		{
			if (!this.isDisposed)
			{
				Module1.OperatorDelete(this.nativePointer, 32UL);
				this.nativePointer = null;
				this.isDisposed = true;
			}
		}

		public unsafe BoundingBox2D_Native* GetNativePointer()
		{
			return this.nativePointer;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe override bool Equals(object obj)
		{
			BoundingBox2DHandle other = obj as BoundingBox2DHandle;
			if (other != null)
			{
				// Compares buffer addresses, not coordinates, so two live handles built from the
				// same native value are unequal.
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
			System.GC.SuppressFinalize(this);
			System.GC.KeepAlive(this);
		}
	}
}
