/*
 * Opaque native exception layouts; each reserves 24 bytes through its Size attribute, whatever
 * fields it declares.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop {
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)
]
internal unsafe struct bad_alloc
{
    private fixed long __opaque_[3];
} // struct bad_alloc

/// <summary>
/// Declares one 8-byte field, but Size pads the struct to 24 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct bad_array_new_length
{
    private long __opaque_;
} // struct bad_array_new_length

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct exception
{
    private long __opaque_;
} // struct exception

} // namespace NativeInterop
