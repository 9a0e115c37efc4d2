/*
 * A 24-byte native C++ class layout, declared only by its size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  internal struct logic_error
  {
    private long data;
  }
}
