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
      nint hInstance = Module1.GetHINSTANCE(module);
      return this.GetOrCreateTranslationModule(hInstance, modulePath);
    }

    private unsafe ITranslationModule GetTranslationModule(IntPtr nInst)
    {
      HINSTANCE__* nInst1 = (HINSTANCE__*) nInst.ToPointer();
      CTranslationModule* translationModule = Module1.GetTranslationModule(Module1.GetTranslationManager(), nInst1);
      return translationModule != null ? (ITranslationModule) new TranslationModule(translationModule) : (ITranslationModule) null;
    }

    public ITranslationModule GetTranslationModule(Module module)
    {
      nint hInstance = Module1.GetHINSTANCE(module);
      return this.GetTranslationModule(hInstance);
    }

    public string Translate(string formatText, Assembly callingAssembly, params object[] args)
    {
      string str = string.Format(this.Translate(formatText, callingAssembly), args);
      GC.KeepAlive((object) this);
      return str;
    }

    public string Translate(string formatText, params object[] args)
    {
      string str = string.Format(this.Translate(formatText, Assembly.GetCallingAssembly()), args);
      GC.KeepAlive((object) this);
      return str;
    }

    public string Translate(string text, Assembly callingAssembly)
    {
      Module module = callingAssembly.GetModules()[0];
      ITranslationModule translationModule = this.GetOrCreateTranslationModule(module, callingAssembly.Location);
      if (translationModule != null)
      {
        string str = translationModule.Translate(text);
        GC.KeepAlive((object) this);
        return str;
      }
      string fullName = callingAssembly.FullName;
      string message = string.Format("No translation for module '{0}'", (object) fullName);
      bool condition = callingAssembly.FullName.Contains("Sandbox");
      Debug.Assert(condition, message);
      int startIndex;
      if (text != null && text.StartsWith("@") && (startIndex = text.IndexOf("@", 1)) > 0)
        text = text.Substring(startIndex + 1);
      return text;
    }

    public string Translate(string text)
    {
      string str = this.Translate(text, Assembly.GetCallingAssembly());
      GC.KeepAlive((object) this);
      return str;
    }
  }
}
