/*
 * A 64-byte native C++ class layout with a short field, marked unsafe.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct _IMAGE_DOS_HEADER
{
  private short data;
}
