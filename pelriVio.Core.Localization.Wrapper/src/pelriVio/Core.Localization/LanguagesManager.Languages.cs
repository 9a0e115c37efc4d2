using System.Collections.Generic;

namespace pelriVio.Core.Localization
{
  public sealed partial class LanguagesManager
  {
    private unsafe IReadOnlyList<LanguageAbbreviation> GetAvailableLanguages(LanguageKind kind)
    {
      List<LanguageAbbreviation> languages = new List<LanguageAbbreviation>();
      foreach (string abbreviation in Module1.GetAvailableLanguages(Module1.GetTranslationManager(), kind))
        languages.Add(new LanguageAbbreviation(abbreviation));
      return languages;
    }

    public unsafe LanguageAbbreviation GetDisplayLanguage() => new LanguageAbbreviation(Module1.GetDisplayLanguage(Module1.GetTranslationManager()));
  }
}
