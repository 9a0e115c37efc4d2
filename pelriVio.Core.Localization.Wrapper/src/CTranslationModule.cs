/*
 * A 168-byte native C++ layout that TranslationModule reaches through a stored pointer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 168)]
[NativeCppClass]
internal struct CTranslationModule
{
  private long data;
}
