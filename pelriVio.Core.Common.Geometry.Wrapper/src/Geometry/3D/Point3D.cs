/*
 * Wraps a 24-byte native point in a disposable managed object that owns a copy of those bytes,
 * with Point3D reading and writing the first double as X.
 */
namespace pelriVio.Core.Common.Geometry
{
	public sealed class Point3D : Point3DHandle
	{
		public unsafe Point3D(Point3D_Native* xyz) : base(xyz)
		{
		}

		/// <summary>
		/// Both accessors go through the pointer on every call, and KeepAlive keeps the handle
		/// reachable until the memory access has finished.
		/// </summary>
		public unsafe double X
		{
			get
			{
				double result = *(double*)GetNativePointer();
				System.GC.KeepAlive(this);
				return result;
			}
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
	public class Point3DHandle : System.IDisposable
	{
		private unsafe Point3D_Native* nativePointer;

		private bool isDisposed;

		// A copy of the native value.
		public unsafe Point3DHandle(Point3D_Native* value)
		{
			// 24 bytes are allocated and copied here, the same size Release later hands back to
			// OperatorDelete, so the two sizes must change together.
			this.nativePointer = (Point3D_Native*)Module1.OperatorNew(24UL);
			System.Buffer.MemoryCopy(value, this.nativePointer, 24, 24);
		}

		private unsafe void Release()
		{
			if (!this.isDisposed)
			{
				Module1.OperatorDelete(this.nativePointer, 24UL);
				this.nativePointer = null;
				this.isDisposed = true;
			}
		}

		public unsafe Point3D_Native* GetNativePointer()
		{
			return this.nativePointer;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe override bool Equals(object obj)
		{
			Point3DHandle other = obj as Point3DHandle;
			if (other != null)
			{
				return this.nativePointer == other.nativePointer;
			}
			return false;
		}

		public unsafe override int GetHashCode()
		{
			// The buffer address truncated to int, which stays consistent with Equals because that
			// also compares addresses.
			return (int)this.nativePointer;
		}

		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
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
