/*
 * A 352-byte native C++ class layout, also marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 352)]
[UnsafeValueType]
[NativeCppClass]
internal struct CLangFilter
{
  private long data;
}
