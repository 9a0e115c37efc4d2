using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using ATL;
using pelriVio.Core.Localization;

// Managed behaviour of this assembly's native functions: the C++ CTranslationManager and CTranslationModule.
// A native object is a NativeMemory block of its struct's size whose first field holds a GCHandle to its managed state.
internal partial class Module1
{
  // The setting for the chosen display language (a two-letter abbreviation); unset means the default language.
  internal const string DisplayLanguageVariable = "PELRIVIO_DISPLAY_LANGUAGE";
  internal const string DefaultLanguage = "en";
  // The translations of a module for one language: "<module name>.<language>.lang" beside the module, "id=text" lines (UTF-8).
  internal const string TranslationFileExtension = ".lang";

  private sealed class TranslationManagerState
  {
    internal readonly Dictionary<nint, nint> modules = new Dictionary<nint, nint>();
  }

  private sealed class TranslationModuleState
  {
    internal string modulePath;
    internal readonly Dictionary<string, Dictionary<string, string>> languages = new Dictionary<string, Dictionary<string, string>>();
  }

  private static readonly unsafe CTranslationManager* translationManager = (CTranslationManager*) Module1.CreateNative(sizeof (CTranslationManager), new TranslationManagerState());

  private static unsafe void* CreateNative(int size, object state)
  {
    void* native = NativeMemory.AllocZeroed((nuint) size);
    *(nint*) native = GCHandle.ToIntPtr(GCHandle.Alloc(state));
    return native;
  }

  private static unsafe T StateOf<T>(void* native) where T : class => (T) GCHandle.FromIntPtr(*(nint*) native).Target;

  private static readonly Dictionary<Module, nint> moduleInstances = new Dictionary<Module, nint>();

  // The module's HINSTANCE: CoreCLR on Linux answers -1 to Marshal.GetHINSTANCE for every module, so each module gets its own native block here.
  internal static unsafe nint GetHINSTANCE(Module module)
  {
    lock (Module1.moduleInstances)
    {
      if (!Module1.moduleInstances.TryGetValue(module, out nint hInstance))
        Module1.moduleInstances.Add(module, hInstance = (nint) NativeMemory.AllocZeroed((nuint) sizeof (HINSTANCE__)));
      return hInstance;
    }
  }

  // CTranslationManager::Instance(): the process's translation manager.
  internal static unsafe CTranslationManager* GetTranslationManager() => Module1.translationManager;

  // CTranslationManager::ResetDisplayLanguage(): drops the chosen display language.
  internal static unsafe void ResetDisplayLanguage(CTranslationManager* manager) => Environment.SetEnvironmentVariable(Module1.DisplayLanguageVariable, null);

  // CTranslationManager::GetDisplayLanguage(): the chosen language, or the default when none is chosen.
  internal static unsafe string GetDisplayLanguage(CTranslationManager* manager)
  {
    string language = Environment.GetEnvironmentVariable(Module1.DisplayLanguageVariable);
    return string.IsNullOrEmpty(language) ? Module1.DefaultLanguage : language;
  }

  // CTranslationManager::GetAvailableLanguages(kind): the default language, then each language with translations installed beside the modules, in order.
  internal static unsafe List<string> GetAvailableLanguages(CTranslationManager* manager, LanguageKind kind)
  {
    List<string> languages = new List<string>() { Module1.DefaultLanguage };
    string directory = Path.GetDirectoryName(typeof (Module1).Assembly.Location);
    foreach (string file in Directory.EnumerateFiles(directory, "*" + Module1.TranslationFileExtension))
    {
      string language = Path.GetExtension(Path.GetFileNameWithoutExtension(file)).TrimStart('.');
      if (language.Length > 0 && !languages.Contains(language))
        languages.Add(language);
    }
    languages.Sort(1, languages.Count - 1, StringComparer.Ordinal);
    return languages;
  }

  // CTranslationManager::GetTranslationModule(hInstance): the loaded module's translations, or null.
  internal static unsafe CTranslationModule* GetTranslationModule(CTranslationManager* manager, HINSTANCE__* hInstance)
  {
    TranslationManagerState state = Module1.StateOf<TranslationManagerState>(manager);
    lock (state)
      return state.modules.TryGetValue((nint) hInstance, out nint module) ? (CTranslationModule*) module : null;
  }

  // CTranslationManager::GetOrCreateTranslationModule(hInstance, modulePath): null for a module without a file.
  internal static unsafe CTranslationModule* GetOrCreateTranslationModule(CTranslationManager* manager, HINSTANCE__* hInstance, string modulePath)
  {
    if (string.IsNullOrEmpty(modulePath))
      return null;
    TranslationManagerState state = Module1.StateOf<TranslationManagerState>(manager);
    lock (state)
    {
      if (!state.modules.TryGetValue((nint) hInstance, out nint module))
      {
        module = (nint) Module1.CreateNative(sizeof (CTranslationModule), new TranslationModuleState() { modulePath = modulePath });
        state.modules.Add((nint) hInstance, module);
      }
      return (CTranslationModule*) module;
    }
  }

  // CTranslationModule::Translate(text): "@id@default text" in the display language, the default text where the id has no translation.
  internal static unsafe string Translate(CTranslationModule* module, string text)
  {
    int end;
    if (text == null || !text.StartsWith("@") || (end = text.IndexOf("@", 1)) <= 0)
      return text;
    string id = text.Substring(1, end - 1);
    Dictionary<string, string> translations = Module1.TranslationsOf(Module1.StateOf<TranslationModuleState>(module), Module1.GetDisplayLanguage(Module1.GetTranslationManager()));
    return translations.TryGetValue(id, out string translation) ? translation : text.Substring(end + 1);
  }

  private static Dictionary<string, string> TranslationsOf(TranslationModuleState state, string language)
  {
    lock (state)
    {
      if (!state.languages.TryGetValue(language, out Dictionary<string, string> translations))
      {
        translations = new Dictionary<string, string>();
        string file = Path.Combine(Path.GetDirectoryName(state.modulePath), Path.GetFileNameWithoutExtension(state.modulePath) + "." + language + Module1.TranslationFileExtension);
        if (File.Exists(file))
        {
          foreach (string line in File.ReadLines(file))
          {
            int separator = line.IndexOf('=');
            if (separator > 0)
              translations[line.Substring(0, separator)] = line.Substring(separator + 1);
          }
        }
        state.languages.Add(language, translations);
      }
      return translations;
    }
  }

  // ATL::CHandle::~CHandle(): releases the handle the object holds and clears it.
  internal static unsafe void DestroyHandle(CHandle* handle)
  {
    nint value = *(nint*) handle;
    if (value != 0)
    {
      GCHandle.FromIntPtr(value).Free();
      *(nint*) handle = 0;
    }
  }
}
