/*
 * Opaque 64-byte native object-map entry, stored as eight 64-bit words with no readable members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL {
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)
]
internal unsafe struct _ATL_OBJMAP_ENTRY110
{
    private fixed long __opaque_[8];
} // struct _ATL_OBJMAP_ENTRY110

}
