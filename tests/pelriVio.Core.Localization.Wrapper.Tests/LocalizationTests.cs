using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using pelriVio.Core.Localization;
using Xunit;

// The display language is a process-wide setting: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pelriVio.Core.Localization.Wrapper.Tests
{
  public sealed class LocalizationTests : IDisposable
  {
    // The parts as the program takes them: a MEF container over the module's assembly.
    private readonly CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof (ILanguagesManager).Assembly));

    public LocalizationTests() => Environment.SetEnvironmentVariable("PELRIVIO_DISPLAY_LANGUAGE", "de");

    public void Dispose()
    {
      Environment.SetEnvironmentVariable("PELRIVIO_DISPLAY_LANGUAGE", null);
      this.container.Dispose();
    }

    private ITranslationService Translation => this.container.GetExportedValue<ITranslationService>();

    [Fact]
    public void AvailableLanguagesAreTheDefaultAndTheInstalledTranslations()
    {
      ILanguagesManager languages = this.container.GetExportedValue<ILanguagesManager>();
      string[] expected = { "en", "de" };
      Assert.Equal(expected, languages.GetAvailableDisplayLanguages().Select(l => l.Abbreviation));
      Assert.Equal(expected, languages.GetAvailablePrintLanguages().Select(l => l.Abbreviation));
    }

    [Fact]
    public void ResetDisplayLanguageDropsTheChoiceAndRaisesTheChange()
    {
      ILanguagesManager languages = this.container.GetExportedValue<ILanguagesManager>();
      Assert.Equal(new LanguageAbbreviation("de"), languages.GetDisplayLanguage());
      LanguageChangedEventArgs change = null;
      languages.DisplayLanguageChanged += (sender, args) => change = args;

      languages.ResetDisplayLanguage();

      Assert.Equal(new LanguageAbbreviation("de"), change.OldLanguage);
      Assert.Equal(new LanguageAbbreviation("en"), change.NewLanguage);
      Assert.Equal(new LanguageAbbreviation("en"), languages.GetDisplayLanguage());
      Assert.Null(Environment.GetEnvironmentVariable("PELRIVIO_DISPLAY_LANGUAGE"));
    }

    [Fact]
    public void TranslateUsesTheCallingModulesTranslations()
    {
      Assembly self = typeof (LocalizationTests).Assembly;
      Assert.Equal("Hallo", this.Translation.Translate("@hello@Hello"));
      Assert.Equal("Hallo", this.Translation.Translate("@hello@Hello", self));
      Assert.Equal("Hallo Anna", this.Translation.Translate("@greet@Hello {0}", "Anna"));
      Assert.Equal("Hallo Anna", this.Translation.Translate("@greet@Hello {0}", self, "Anna"));
    }

    [Fact]
    public void TranslationModuleExistsOnceCreated()
    {
      ITranslationManager manager = this.container.GetExportedValue<ITranslationManager>();
      Assembly assembly = typeof (FactAttribute).Assembly;
      Module module = assembly.GetModules()[0];
      Assert.Null(manager.GetTranslationModule(module));

      ITranslationModule created = manager.GetOrCreateTranslationModule(module, assembly.Location);

      Assert.NotNull(created);
      Assert.Equal("Hello", manager.GetTranslationModule(module).Translate("@hello@Hello"));
    }

    [Fact]
    public void TextWithoutIdStaysAsItIs()
    {
      Assert.Equal("Hello", this.Translation.Translate("Hello"));
      Assert.Equal("@Hello", this.Translation.Translate("@Hello"));
    }

    [Fact]
    public void MissingIdGivesTheDefaultText() => Assert.Equal("Goodbye", this.Translation.Translate("@bye@Goodbye"));

    [Fact]
    public void ModuleWithoutFileLosesTheIdPrefix()
    {
      AssemblyBuilder sandbox = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Sandbox"), AssemblyBuilderAccess.Run);
      sandbox.DefineDynamicModule("Sandbox");
      Assert.Equal("Hello", this.Translation.Translate("@hello@Hello", sandbox));
    }
  }
}
