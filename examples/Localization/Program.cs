using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using pelriVio.Core.Localization;

// The parts as the program takes them: a MEF container over the localization module.
using CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof (ILanguagesManager).Assembly));
ILanguagesManager languages = container.GetExportedValue<ILanguagesManager>();
ITranslationService translation = container.GetExportedValue<ITranslationService>();

Console.WriteLine("Available: " + string.Join(", ", languages.GetAvailableDisplayLanguages().Select(l => l.Abbreviation)));
// The display language setting is the PELRIVIO_DISPLAY_LANGUAGE environment variable; unset means English.
foreach (string language in new[] { "de", "fr" })
{
  Environment.SetEnvironmentVariable("PELRIVIO_DISPLAY_LANGUAGE", language);
  Console.WriteLine($"{languages.GetDisplayLanguage().Abbreviation}: {translation.Translate("@welcome@Welcome, {0}!", "Anna")}");
}

languages.DisplayLanguageChanged += (sender, args) => Console.WriteLine($"Display language reset: {args.OldLanguage.Abbreviation} -> {args.NewLanguage.Abbreviation}");
languages.ResetDisplayLanguage();
Console.WriteLine($"{languages.GetDisplayLanguage().Abbreviation}: {translation.Translate("@welcome@Welcome, {0}!", "Anna")}");
