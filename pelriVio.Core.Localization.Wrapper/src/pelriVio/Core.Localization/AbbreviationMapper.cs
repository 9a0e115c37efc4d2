/*
 * Exported for composition under IAbbreviationMapper; the class declares no members here.
 */
using pelriVio.Core.Localization;
using System.ComponentModel.Composition;

namespace pelriVio.Core.Localization
{
  [Export(typeof(IAbbreviationMapper))]
  public sealed class AbbreviationMapper : IAbbreviationMapper
  {
  }
}
