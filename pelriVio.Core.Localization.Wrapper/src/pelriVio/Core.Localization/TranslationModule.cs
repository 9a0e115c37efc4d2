/*
 * Holds one native translation module pointer and passes each Translate call to Module1.Translate
 * with it.
 */
using System.Runtime.CompilerServices;

namespace pelriVio.Core.Localization
{
  internal sealed class TranslationModule : ITranslationModule
  {
    /// <summary>
    /// Set once by the constructor; no code in this class frees it.
    /// </summary>
    private unsafe CTranslationModule* translationModuleImpl_;

    public unsafe TranslationModule(CTranslationModule* translationModuleImpl) => this.translationModuleImpl_ = translationModuleImpl;

    public unsafe string Translate(string text) => Module1.Translate(this.translationModuleImpl_, text);
  }
}
