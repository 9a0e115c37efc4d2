/*
 * Sequential 20-byte native C++ class layout, declared with one int field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeFlagSet
{
  private int data;
}
