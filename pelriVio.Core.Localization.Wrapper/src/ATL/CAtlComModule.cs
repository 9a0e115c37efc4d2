/*
 * Sequential 72-byte native C++ class layout, declared only by its size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 72)]
  internal struct CAtlComModule
  {
    private long data;
  }
}
