/*
 * Declares a 96-byte sequential native C++ class layout, known only by size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
  [StructLayout(LayoutKind.Sequential, Size = 96)]
  [NativeCppClass]
  internal struct CAtlBaseModule
  {
    private long data;
  }
}
