using System;

namespace pelriVio.Core.Localization
{
  public sealed class LanguageChangedEventArgs : EventArgs
  {
    public LanguageChangedEventArgs(LanguageAbbreviation oldLanguage, LanguageAbbreviation newLanguage)
    {
      this.OldLanguage = oldLanguage;
      this.NewLanguage = newLanguage;
    }

    public LanguageAbbreviation OldLanguage { get; }

    public LanguageAbbreviation NewLanguage { get; }
  }
}
