namespace pelriVio.Core.Localization
{
  /// <summary>A language by its two-letter abbreviation, e.g. <c>en</c> or <c>de</c>.</summary>
  public sealed record LanguageAbbreviation(string Abbreviation);
}
