/*
 * A 4-byte native layout; TranslationManager casts instance handles to pointers of this type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HINSTANCE__
{
  private int data;
}
