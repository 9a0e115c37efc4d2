using System;
using System.Collections.Generic;

namespace pelriVio.Core.Localization
{
  /// <summary>The languages the product can show and print in, and the chosen display language.</summary>
  public interface ILanguagesManager
  {
    event EventHandler<LanguageChangedEventArgs> DisplayLanguageChanged;

    event EventHandler<LanguageChangedEventArgs> PrintLanguageChanged;

    IReadOnlyList<LanguageAbbreviation> GetAvailableDisplayLanguages();

    IReadOnlyList<LanguageAbbreviation> GetAvailablePrintLanguages();

    LanguageAbbreviation GetDisplayLanguage();

    void ResetDisplayLanguage();
  }
}
