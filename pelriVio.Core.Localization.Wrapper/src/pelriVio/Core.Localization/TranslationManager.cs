/*
 * Translates text by finding or creating a translation module for the assembly that asks, exported
 * under both ITranslationManager and ITranslationService. Each managed Module is turned into an
 * instance handle through Module1.GetHINSTANCE, and native module pointers are wrapped in
 * TranslationModule. When no module is found, the text comes back with any leading @tag@ prefix
 * removed. The DEBUG define at the top keeps the Debug.Assert call in this file.
 */
#define DEBUG
using pelriVio.Core.Localization;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace pelriVio.Core.Localization
{
  [Export(typeof(ITranslationManager))]
  [Export(typeof(ITranslationService))]
  public sealed partial class TranslationManager : ITranslationManager
  {
    [ImportingConstructor]
    private TranslationManager()
    {
    }

    public ITranslationModule GetOrCreateTranslationModule(Module module, string modulePath)
    {
      // Converts the Module to its instance handle and passes it on to the overload that takes an
      // IntPtr.
      return this.GetOrCreateTranslationModule(Module1.GetHINSTANCE(module), modulePath);
    }

    private unsafe ITranslationModule GetTranslationModule(IntPtr hInstance)
    {
      CTranslationModule* translationModule = Module1.GetTranslationModule(Module1.GetTranslationManager(), (HINSTANCE__*) hInstance.ToPointer());
      // A null native pointer becomes a null result, so callers must check before calling
      // Translate on it.
      return translationModule != null ? new TranslationModule(translationModule) : null;
    }

    public ITranslationModule GetTranslationModule(Module module)
    {
      return this.GetTranslationModule(Module1.GetHINSTANCE(module));
    }

    public string Translate(string formatText, Assembly callingAssembly, params object[] args)
    {
      // Formatting happens after translation, so the {0}-style placeholders in the translated text
      // receive args.
      string str = string.Format(this.Translate(formatText, callingAssembly), args);
      GC.KeepAlive(this);
      return str;
    }

    public string Translate(string formatText, params object[] args)
    {
      // GetCallingAssembly returns the assembly that called this method, which picks the
      // translation module used.
      string str = string.Format(this.Translate(formatText, Assembly.GetCallingAssembly()), args);
      GC.KeepAlive(this);
      return str;
    }

    public string Translate(string text, Assembly callingAssembly)
    {
      // Uses only the first module of the assembly as the key for its translation module.
      Module module = callingAssembly.GetModules()[0];
      ITranslationModule translationModule = this.GetOrCreateTranslationModule(module, callingAssembly.Location);
      if (translationModule != null)
      {
        string str = translationModule.Translate(text);
        GC.KeepAlive(this);
        return str;
      }
      // Asserts in debug builds unless the assembly's full name contains "Sandbox", then falls
      // back to the untranslated text.
      Debug.Assert(callingAssembly.FullName.Contains("Sandbox"), string.Format("No translation for module '{0}'", callingAssembly.FullName));
      int startIndex;
      // Strips a leading @tag@ prefix: for "@abc@Hello", IndexOf("@", 1) returns 4 and the result
      // is "Hello"; "@abc" with no second @ returns -1 and is left as it is.
      if (text != null && text.StartsWith("@") && (startIndex = text.IndexOf("@", 1)) > 0)
        text = text.Substring(startIndex + 1);
      return text;
    }

    public string Translate(string text)
    {
      string str = this.Translate(text, Assembly.GetCallingAssembly());
      GC.KeepAlive(this);
      return str;
    }
  }
}
