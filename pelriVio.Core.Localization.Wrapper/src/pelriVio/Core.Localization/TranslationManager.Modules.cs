using System;

namespace pelriVio.Core.Localization
{
  public sealed partial class TranslationManager
  {
    private unsafe ITranslationModule GetOrCreateTranslationModule(IntPtr hInstance, string modulePath)
    {
      CTranslationModule* translationModule = Module1.GetOrCreateTranslationModule(Module1.GetTranslationManager(), (HINSTANCE__*) hInstance.ToPointer(), modulePath);
      return translationModule != null ? new TranslationModule(translationModule) : null;
    }
  }
}
