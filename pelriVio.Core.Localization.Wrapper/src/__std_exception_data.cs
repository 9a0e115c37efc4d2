/*
 * Sequential 16-byte native C++ class layout with one declared field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct __std_exception_data
{
  private long data;
}
