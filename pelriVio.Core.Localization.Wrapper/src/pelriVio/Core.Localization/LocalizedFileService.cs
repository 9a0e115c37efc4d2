/*
 * Exported for composition under ILocalizedFileService; the class declares no members.
 */
using pelriVio.Core.Localization;
using System.ComponentModel.Composition;

namespace pelriVio.Core.Localization
{
  [Export(typeof(ILocalizedFileService))]
  public sealed class LocalizedFileService : ILocalizedFileService
  {
  }
}
