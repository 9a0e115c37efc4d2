/*
 * Sequential 8-byte native C++ class layout, declared only by its size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IUnknown
{
  private long data;
}
