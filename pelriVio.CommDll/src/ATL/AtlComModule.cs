/*
 * Opaque 72-byte native module layout, held as nine 64-bit words with no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL {
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal unsafe struct CAtlComModule
{
    private fixed long __opaque_[9];

} // struct CAtlComModule

}
