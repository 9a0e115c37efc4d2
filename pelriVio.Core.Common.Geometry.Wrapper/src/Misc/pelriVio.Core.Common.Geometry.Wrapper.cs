/*
 * Wraps native integer sequences and native resources for managed callers. NativeEnumerator and
 * its generic subclass walk a pair of cursors from start to end for foreach-style use.
 * VectorIterator addresses a container by integer position and implements the STL/CLR
 * random-access iterator interfaces by forwarding to its own bounds-checked methods.
 * TriangularSurface holds a native pointer that Dispose releases at most once, and the 8-byte
 * handle structs copy or destroy raw native values. The CrtImplementationDetails types carry
 * primary and nested module-load failures, ShutdownHandlerStack runs registered handlers under one
 * lock at domain unload or process exit, and the remaining structs are opaque fixed-size blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using CrtImplementationDetails;
using pelriVio.Core.Common.Geometry;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using Microsoft.Win32;

/// <summary>
/// Enumerates the half-open range from start up to but excluding end, comparing and stepping
/// through NativeCursor. Every read or write needs a prior MoveNext and a cursor that has not
/// reached end.
/// </summary>
internal class NativeEnumerator : IEnumerator
{
	/// <summary>
	/// Stays true from construction or Reset until the next MoveNext; while it is set, Current
	/// throws.
	/// </summary>
	internal bool notStarted;

	internal NativeCursor start;

	internal NativeCursor current;

	internal NativeCursor end;

	public NativeEnumerator(NativeCursor first, NativeCursor last)
	{
		notStarted = true;
		start = first;
		end = last;
	}

	/// <summary>
	/// The first call puts current at start, and later calls step once unless already at end, so
	/// calls past the end keep returning false. With two elements the calls return true, true,
	/// false, false. An empty range, where start equals end, returns false on the first call.
	/// </summary>
	public virtual bool MoveNext()
	{
		if (notStarted)
		{
			notStarted = false;
			current = start;
		}
		else if (!current.EqualTo(ref end))
		{
			current.Increment();
		}
		bool hasCurrent = !current.EqualTo(ref end);
		// Keeps this enumerator reachable until the cursor comparison above has finished.
		GC.KeepAlive(this);
		return hasCurrent;
	}

	public virtual object Current
	{
		get
		{
			return GetCurrent();
		}
		set
		{
			// The value is unboxed to int, so a boxed value of any other type throws
			// InvalidCastException before SetCurrent runs.
			SetCurrent((int)value);
		}
	}

	/// <summary>
	/// Only raises the flag; current keeps its old position until the next MoveNext copies start
	/// into it again.
	/// </summary>
	public virtual void Reset()
	{
		notStarted = true;
	}

	/// <summary>
	/// Throws InvalidOperationException before the first MoveNext, after Reset, or once the cursor
	/// sits at end.
	/// </summary>
	internal int GetCurrent()
	{
		if (!notStarted && !current.EqualTo(ref end))
		{
			int value = current.Element();
			GC.KeepAlive(this);
			return value;
		}
		throw new InvalidOperationException();
	}

	internal void SetCurrent(int value)
	{
		if (!notStarted && !current.EqualTo(ref end))
		{
			// Writes through the reference returned by the cursor, so the value is assigned to the
			// element that reference points to.
			current.Element() = value;
			GC.KeepAlive(this);
			return;
		}
		throw new InvalidOperationException();
	}
}

/// <summary>
/// Adds the typed IEnumerator&lt;int&gt; surface over the same cursor logic, so Current returns an
/// int without boxing.
/// </summary>
internal class NativeIntEnumerator : NativeEnumerator, IEnumerator<int>
{
	public NativeIntEnumerator(NativeCursor first, NativeCursor last)
		: base(first, last)
	{
	}

	public override bool MoveNext()
	{
		return base.MoveNext();
	}

	public new virtual int Current
	{
		get
		{
			return GetCurrent();
		}
		set
		{
			SetCurrent(value);
		}
	}

	public override void Reset()
	{
		notStarted = true;
	}

	/// <summary>
	/// Holds no resources of its own, so disposing does nothing beyond suppressing finalization.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

/// <summary>
/// Position-based iterator over NativeContainer. Valid positions run from 0 to size inclusive,
/// where size is the one-past-end position used in comparisons, and each move checks that range
/// before changing position.
/// </summary>
internal struct VectorIterator : IRandomAccessIterator<int>
{
	internal NativeContainer owner;

	internal int position;

	public VectorIterator(NativeContainer container, int index)
	{
		owner = container;
		position = index;
	}

	public int GetPosition()
	{
		return position;
	}

	/// <summary>
	/// Always null; IsEqualTo depends on this, because it treats another iterator as equal only
	/// when that iterator's node is also null.
	/// </summary>
	public object GetNode()
	{
		return null;
	}

	public bool IsValid()
	{
		NativeContainer container = owner;
		// Example: with size 3, positions 0 through 3 are valid and 4 is not; a null owner is
		// invalid at any position.
		return container != null && 0 <= position && position <= container.size;
	}

	public object GetContainer()
	{
		return owner;
	}

	public void Increment()
	{
		NativeContainer container = owner;
		int next = position + 1;
		// With size 3 and position 3 this computes 4 and throws, leaving position unchanged.
		if (!(0 <= next && next <= container.size))
		{
			throw new InvalidOperationException();
		}
		position = next;
	}

	/// <summary>
	/// Iterators from different containers, or an iterator with no owner, cannot be compared and
	/// throw ArgumentException instead of returning false.
	/// </summary>
	public bool IsEqualTo(IInputIterator<int> other)
	{
		NativeContainer container = owner;
		if (container != null && (object)container == other.container())
		{
			return position == other.bias && other.node == null;
		}
		throw new ArgumentException();
	}

	/// <summary>
	/// Returns the reference given by the container's At, so callers read and write the stored
	/// element directly.
	/// </summary>
	public ref int Element()
	{
		NativeContainer container = owner;
		int index = position;
		return ref container.At(index);
	}

	public void Decrement()
	{
		NativeContainer container = owner;
		int previous = position - 1;
		if (!(0 <= previous && previous <= container.size))
		{
			throw new InvalidOperationException();
		}
		position = previous;
	}

	/// <summary>
	/// Moves by a signed offset and returns the new position. Example with size 3 and position 2:
	/// Advance(1) gives 3, while Advance(-3) throws and leaves position at 2.
	/// </summary>
	public int Advance(int offset)
	{
		int target = position + offset;
		NativeContainer container = owner;
		if (!(0 <= target && target <= container.size))
		{
			throw new InvalidOperationException();
		}
		position = target;
		return target;
	}

	/// <summary>
	/// Signed gap between positions: this iterator at 5 and the other at 2 gives 3. Both must
	/// belong to the same container.
	/// </summary>
	public int DistanceTo(IRandomAccessIterator<int> other)
	{
		NativeContainer container = owner;
		if (container != null && (object)container == other.container())
		{
			return position - other.bias;
		}
		throw new ArgumentException();
	}

	public bool IsLessThan(IRandomAccessIterator<int> other)
	{
		NativeContainer container = owner;
		if (container != null && (object)container == other.container())
		{
			return position < other.bias;
		}
		throw new ArgumentException();
	}

	public static ref int Dereference(ref VectorIterator iterator)
	{
		return ref iterator.Element();
	}

	/// <summary>
	/// Moves a copy, so the iterator passed by reference keeps its position; out-of-range offsets
	/// throw just as Advance does.
	/// </summary>
	public static VectorIterator OffsetBy(ref VectorIterator iterator, int offset)
	{
		VectorIterator result = iterator;
		result.Advance(offset);
		return result;
	}

	/// <summary>
	/// Reads relative to this iterator without moving it. The offset is applied to a copy, and the
	/// returned reference comes from the container, not from that copy.
	/// </summary>
	public ref int this[int offset]
	{
		get
		{
			VectorIterator moved = this;
			moved.Advance(offset);
			VectorIterator target = moved;
			return ref target.Element();
		}
	}

	/// <summary>
	/// The explicit interface members below map the STL/CLR names onto the methods above, so both
	/// call styles share one set of checks.
	/// </summary>
	int IBaseIterator<int>.bias
	{
		get
		{
			return position;
		}
	}

	object IBaseIterator<int>.node
	{
		get
		{
			return null;
		}
	}

	bool IBaseIterator<int>.valid()
	{
		return IsValid();
	}

	object IBaseIterator<int>.container()
	{
		return owner;
	}

	void IBaseIterator<int>.next()
	{
		Increment();
	}

	bool IInputIterator<int>.equal_to(IInputIterator<int> other)
	{
		return IsEqualTo(other);
	}

	ref int IInputIterator<int>.cref
	{
		get
		{
			return ref Element();
		}
	}

	/// <summary>
	/// Only the input-side cref gives access to elements; reading this output-side reference throws
	/// InvalidOperationException.
	/// </summary>
	ref int IOutputIterator<int>.@ref
	{
		get
		{
			throw new InvalidOperationException();
		}
	}

	void IBidirectionalIterator<int>.prev()
	{
		Decrement();
	}

	int IRandomAccessIterator<int>.move(int offset)
	{
		return Advance(offset);
	}

	int IRandomAccessIterator<int>.distance(IRandomAccessIterator<int> other)
	{
		return DistanceTo(other);
	}

	bool IRandomAccessIterator<int>.less_than(IRandomAccessIterator<int> other)
	{
		return IsLessThan(other);
	}
}

/// <summary>
/// Opaque 8-byte native value, moved by CopyFrom as a single long.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeHandle
{
	private long value;

	/// <summary>
	/// A null target turns the copy into a no-op.
	/// </summary>
	public static unsafe void CopyFrom(NativeHandle* target, NativeHandle* source)
	{
		if (target != null)
		{
			*(long*)target = *(long*)source;
		}
	}
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeResource
{
	private long value;

	/// <summary>
	/// Keeps no managed state; the whole release step is the call to Module1.bxy.
	/// </summary>
	public static unsafe void Destroy(NativeResource* resource)
	{
		Module1.bxy(resource);
	}
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBuffer2
{
	private long value;

	/// <summary>
	/// Follows the same rule as NativeHandle.CopyFrom: nothing is written when target is null.
	/// </summary>
	public static unsafe void CopyFrom(NativeBuffer2* target, NativeBuffer2* source)
	{
		if (target != null)
		{
			*(long*)target = *(long*)source;
		}
	}
}

namespace pelriVio.Core.Common.Geometry
{
	/// <summary>
	/// Sealed and with no members beyond its constructor, so instances carry no state.
	/// </summary>
	public sealed class TriangleOperations
	{
		public TriangleOperations()
		{
		}
	}

	/// <summary>
	/// Owns one native pointer, which the public Dispose releases and then clears.
	/// </summary>
	public sealed class TriangularSurface : IDisposable
	{
		/// <summary>
		/// Null means there is nothing to release, either because the field was never set here or
		/// because LateFinalize already ran.
		/// </summary>
		private unsafe NativeSurfaceHandle* m_List;

		private unsafe void LateFinalize()
		{
			NativeSurfaceHandle* list = m_List;
			// Clearing the field right after the call makes repeated Dispose calls skip it, so the
			// pointer reaches Module1.a at most once.
			if (list != null)
			{
				Module1.a(list, 1u);
				m_List = null;
			}
			GC.KeepAlive(this);
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// With disposing false nothing is released, so the pointer is freed only through the
			// public Dispose path.
			if (disposing)
			{
				LateFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed after the release; the class declares no finalizer of its
			// own.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	/// <summary>
	/// Like TriangleOperations, sealed with only a constructor and no state.
	/// </summary>
	public sealed class TriangulateVoronoi
	{
		public TriangulateVoronoi()
		{
		}
	}
}

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string Message, Exception InnerException)
			: base(Message, InnerException)
		{
		}

		public ModuleLoadException(string Message)
			: base(Message)
		{
		}
	}

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Placeholders in order: exception type, message, text of the primary (inner) exception,
		/// and text of the nested exception.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception _NestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the entry that GetObjectData writes under the same key, so both sides must
			// keep that key identical for serialized instances to round-trip.
			NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
			GC.KeepAlive(this);
		}

		public ModuleLoadExceptionHandlerException(string Message, Exception InnerException, Exception NestedException)
			: base(Message, InnerException)
		{
			this.NestedException = NestedException;
		}

		public Exception NestedException
		{
			get
			{
				return _NestedException;
			}
			set
			{
				_NestedException = value;
			}
		}

		public override string ToString()
		{
			// Each missing part becomes an empty string, so string.Format never receives a null
			// message or exception text.
			string value = ((InnerException != null) ? InnerException.ToString() : string.Empty);
			string value2 = ((NestedException != null) ? NestedException.ToString() : string.Empty);
			string result = string.Format(formatString, GetType(), (Message != null) ? Message : string.Empty, (value != null) ? value : string.Empty, (value2 != null) ? value2 : string.Empty);
			GC.KeepAlive(this);
			return result;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Stores the nested exception beside the base fields so the serialization constructor
			// can restore it.
			info.AddValue("NestedException", NestedException, typeof(Exception));
			GC.KeepAlive(this);
		}
	}
}

/// <summary>
/// Holds shutdown callbacks in a single process-wide instance created by the static constructor.
/// Register and the shutdown handler both take the lock on SyncRootObject before touching the
/// stack.
/// </summary>
internal class ShutdownHandlerStack : Stack
{
	private static object SyncRootObject;

	internal static ShutdownHandlerStack Instance;

	[SecuritySafeCritical]
	internal void Register(EventHandler handler)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(SyncRootObject, ref lockTaken);
			// Prepares the delegate ahead of time so its code is ready when it runs during unload
			// or exit.
			RuntimeHelpers.PrepareDelegate(handler);
			Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(SyncRootObject);
			}
		}
	}

	[SecurityCritical]
	static ShutdownHandlerStack()
	{
		// Assigned before Instance, so the lock object exists by the time the instance is
		// subscribed to shutdown events.
		SyncRootObject = new object();
		Instance = new ShutdownHandlerStack();
	}

	[SecuritySafeCritical]
	private ShutdownHandlerStack()
	{
		EventHandler value = FireModuleLoadException;
		// The same method handles both events, and nothing in this class removes the subscription.
		AppDomain.CurrentDomain.DomainUnload += value;
		AppDomain.CurrentDomain.ProcessExit += value;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	private void FireModuleLoadException(object sender, EventArgs args)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(SyncRootObject, ref lockTaken);
			// Stack enumeration is last-in first-out, so handlers run in reverse order of
			// registration. The lock is held through every call, and an exception from a handler
			// ends the loop and propagates after the lock is released.
			IEnumerator enumerator = GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current)(sender, args);
				}
			}
			finally
			{
				// The enumerator is disposed only when it implements IDisposable.
				if (enumerator is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(SyncRootObject);
			}
		}
	}
}

/// <summary>
/// Each of these records matters only through its declared Size: the single field covers the first
/// bytes, and the rest is reserved layout. This one reserves 24 bytes but names a single 8-byte
/// long.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord00
{
	private long data;
}
/// <summary>
/// A 128-byte block carrying UnsafeValueType, as do the other larger records below.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 128)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord01
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord03
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord04
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord05
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct NativeRecord07
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord08
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord09
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord0A
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord0B
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0D
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0E
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0F
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord0G
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0H
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0I
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0J
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0K
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0L
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0M
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord0N
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0O
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 496)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord0Q
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 152)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord0R
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 480)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord0S
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord0T
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord0U
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0V
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord0W
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord0X
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord0Y
{
	private long data;
}
/// <summary>
/// The nested struct is a separate 32-byte type and adds nothing to the outer record's 64 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeRecord0Z
{
	private long data;

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct NativeRecord0ZInner
	{
		private long data;
	}
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeRecord10
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord11
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct NativeRecord12
{
	private long data;
}
/// <summary>
/// Built on an int field, so its 60-byte size need not be a multiple of eight, unlike the
/// long-based records.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
internal struct NativeRecord13
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
internal struct NativeRecord15
{
	private int data;
}
/// <summary>
/// The outer struct declares no fields and no layout attribute; only its nested 200-byte type
/// reserves space.
/// </summary>
[NativeCppClass]
internal struct NativeRecord1A
{
	[StructLayout(LayoutKind.Sequential, Size = 200)]
	[UnsafeValueType]
	[CLSCompliant(false)]
	[NativeCppClass]
	public struct NativeRecord1AInner
	{
		private long data;
	}
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord1B
{
	private long data;
}
/// <summary>
/// A 72-byte record with its own separate nested 8-byte type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeRecord1C
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeRecord1CInner
	{
		private long data;
	}
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord1D
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct NativeRecord1F
{
	private long data;
}
/// <summary>
/// Uses a double instead of a long field, which still fills exactly the declared 8 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeRecord1G
{
	private double data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeRecord1I
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeRecord1J
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord1K
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeRecord1L
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord1M
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct NativeRecord1O
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord1Q
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord1R
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord1S
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord1T
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord1U
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord1V
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord1W
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord1Z
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord20
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord21
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord22
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeRecord23
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord24
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord25
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord26
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord27
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord28
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord29
{
	private long data;
}
/// <summary>
/// 84 bytes reserved behind a single long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 84)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord2A
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord2I
{
	private long data;
}
/// <summary>
/// Another 16-byte opaque block, sized the same as NativeRecord0D and the other 16-byte records.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord2J
{
	private long data;
}
