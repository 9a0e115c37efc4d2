/*
 * Reserves an 8-byte sequential native C++ class layout for pointer use.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  internal struct AtlHandle
  {
    private long data;
  }
}
