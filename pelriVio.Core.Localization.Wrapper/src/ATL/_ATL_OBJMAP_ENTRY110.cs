/*
 * Sequential 64-byte native C++ class layout; only its size is declared here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 64)]
  internal struct _ATL_OBJMAP_ENTRY110
  {
    private long data;
  }
}
