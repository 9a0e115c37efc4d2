/*
 * Sequential 8-byte native C++ class layout in the CrtImplementationDetails namespace.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct LanguageSupport
  {
    private long data;
  }
}
