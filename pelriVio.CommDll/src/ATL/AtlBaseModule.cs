/*
 * Opaque 96-byte native module layout, held as twelve 64-bit words that nothing reads.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL {
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal unsafe struct CAtlBaseModule {


    private fixed long __opaque_[12];

} // struct CAtlBaseModule

}
