using System.Reflection;

namespace pelriVio.Core.Localization
{
  public interface ITranslationManager : ITranslationService
  {
    ITranslationModule GetOrCreateTranslationModule(Module module, string modulePath);

    ITranslationModule GetTranslationModule(Module module);
  }
}
