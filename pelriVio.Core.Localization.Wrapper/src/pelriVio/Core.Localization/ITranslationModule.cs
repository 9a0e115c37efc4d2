namespace pelriVio.Core.Localization
{
  /// <summary>The translations of one module.</summary>
  public interface ITranslationModule
  {
    string Translate(string text);
  }
}
