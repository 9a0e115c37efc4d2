/*
 * A 56-byte native C++ class layout that nests a 24-byte CNode layout, both declared only by size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct CStringList
{
  private long data;

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal struct CNode
  {
    private long data;
  }
}
