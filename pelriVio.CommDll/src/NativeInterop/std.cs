/*
 * Opaque native blocks whose managed size comes only from the Size attribute; the declared fields
 * just give each struct a member and are never read. NativeBlock152, for example, declares a
 * single long yet occupies 152 bytes, so sizeof and any memory laid out over these types follow
 * the native footprint.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace NativeInterop {
/// <summary>
/// Only this block spells out its 16 bytes as two fixed longs; the others rely on Size alone.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)
]
internal unsafe struct NativeBlock16A
{
    private fixed long __opaque_[2];
} // struct NativeBlock16A

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16B
{
    private long __opaque_;
} // struct NativeBlock16B

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16C
{
    private long __opaque_;
} // struct NativeBlock16C

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16D
{
    private long __opaque_;
} // struct NativeBlock16D

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 152)]
internal struct NativeBlock152
{
    private long __opaque_;
} // struct NativeBlock152

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock8A
{
    private long __opaque_;
} // struct NativeBlock8A

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock8B
{
    private long __opaque_;
} // struct NativeBlock8B

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16E
{
    private long __opaque_;
} // struct NativeBlock16E

/// <summary>
/// Same 8-byte opaque layout as NativeBlock8A through NativeBlock8C.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeStringIterator
{
    private long __opaque_;
} // struct NativeStringIterator

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock24
{
    private long __opaque_;
} // struct NativeBlock24

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock16F
{
    private long __opaque_;
} // struct NativeBlock16F

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 120)]
internal struct NativeBlock120
{
    private long __opaque_;
} // struct NativeBlock120

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock8C
{
    private long __opaque_;
} // struct NativeBlock8C

/// <summary>
/// Public, unlike its siblings, because NativeStringCollection's public constructor takes a pointer
/// to it.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct NativeBlock
{
    private long __opaque_;
} // struct NativeBlock

} // namespace NativeInterop
