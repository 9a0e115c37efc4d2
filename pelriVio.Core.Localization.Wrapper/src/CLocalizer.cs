/*
 * Sequential 24-byte native C++ class layout, declared only by its size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CLocalizer
{
  private long data;
}
