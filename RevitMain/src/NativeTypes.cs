/*
 * Opaque value types that mirror native C++ objects byte for byte, so managed code can hold them
 * by value or by pointer. Each struct declares one small private field and uses the StructLayout
 * Size to reserve its full byte count, so none of its contents can be read through a field from
 * managed code. The field's type only sets alignment: 4 for int, 8 for long and 2 for short.
 * NativeCppClass marks each as a native class, UnsafeValueType asks the runtime to guard the
 * struct's memory against buffer overruns, and only NativeHandle has behavior.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Eight bytes, the same as its single long field, so here the declared Size adds no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle
{
    private long pointer;

    /// <summary>
    /// Takes the struct's address rather than a copy, so the callee works on the caller's memory,
    /// and callers need an unsafe context.
    /// </summary>
    public static unsafe void Release(NativeHandle* handle)
    {
        Module1.ReleaseNativeItem(handle);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16A
{
    private long data;
}

/// <summary>
/// UnsafeValueType makes the runtime add overrun checks around locals of this type, and the int
/// field gives the 36 bytes 4-byte alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord36A
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 232)]
[NativeCppClass]
internal struct NativeRecord232
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 168)]
[NativeCppClass]
internal struct NativeRecord168
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct NativeRecord64A
{
    private long data;
}

/// <summary>
/// Four bytes with an int field, where Size equals the field width and adds nothing.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct NativeRecord4A
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 163)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord163
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 110)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord110
{
    private long data;
}

/// <summary>
/// Same byte count as NativeRecord16A but a separate type, so the compiler won't convert one to the
/// other. The letter suffixes tell apart types that share a size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeRecord40
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct NativeRecord4B
{
    private int data;
}

/// <summary>
/// A 112-byte block held as one unit, which managed code can move or copy but not read through
/// fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct NativeStream
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeRecord20A
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 30)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord30
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeRecord12
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeRecord20B
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord36B
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 58)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord58
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16C
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8C
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeRecord36C
{
    private int data;
}

/// <summary>
/// NativeRecord24A through 24D share one layout yet are distinct types, so a value of one can't be
/// passed where another is expected.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord24A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord24B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord24C
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 47)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord47
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeRecord28
{
    private int data;
}

/// <summary>
/// Same 36 bytes as NativeRecord36A to 36C but with a long field, so it aligns on 8 where those
/// align on 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord36D
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16D
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8D
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8E
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16E
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct NativeRecord64B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord64C
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord24D
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct NativeRecord88
{
    private long data;
}

/// <summary>
/// Sixteen bytes with an int field give 4-byte alignment, where NativeRecord16A to 16E and 16H use
/// long and align on 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord16F
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8F
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeRecord40B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct NativeRecord96
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct NativeRecord64D
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeRecord72A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeRecord72B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord16G
{
    private int data;
}

/// <summary>
/// The short field gives this 64-byte struct 2-byte alignment, unlike the 4 or 8 of the other
/// types.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord64E
{
    private short data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16H
{
    private long data;
}

/// <summary>
/// NativeModule and NativeGCHandle are each 8 bytes, one long wide, the same as NativeHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeModule
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeGCHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8I
{
    private long data;
}
