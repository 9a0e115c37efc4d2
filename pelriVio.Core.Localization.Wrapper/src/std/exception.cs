/*
 * Sequential 24-byte native C++ class layout inside the std namespace.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  internal struct exception
  {
    private long data;
  }
}
