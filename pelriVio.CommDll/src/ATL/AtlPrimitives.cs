/*
 * Three 8-byte opaque native structs, each keeping one private 64-bit field that no member reads.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL {
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OpaqueHandle
{
    private long __opaque_;

    /// <summary>
    /// Passes the handle pointer unchanged to Module1.me and returns nothing.
    /// </summary>
    public static unsafe void Destroy(OpaqueHandle* handle) {
        Module1.me(handle);
    }
} // struct OpaqueHandle

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CStringW
{
    private long __opaque_;
} // struct CStringW

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IAtlStringMgr
{
    private long __opaque_;
} // struct IAtlStringMgr

} // namespace ATL
