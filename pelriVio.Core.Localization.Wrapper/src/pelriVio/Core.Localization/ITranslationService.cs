using System.Reflection;

namespace pelriVio.Core.Localization
{
  /// <summary>Translates texts of the form <c>@id@default text</c> through the calling module's translations.</summary>
  public interface ITranslationService
  {
    string Translate(string text);

    string Translate(string text, Assembly callingAssembly);

    string Translate(string formatText, params object[] args);

    string Translate(string formatText, Assembly callingAssembly, params object[] args);
  }
}
