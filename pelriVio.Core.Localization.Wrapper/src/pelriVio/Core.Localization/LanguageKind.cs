namespace pelriVio.Core.Localization
{
  public enum LanguageKind
  {
    Display,
    Print,
  }
}
