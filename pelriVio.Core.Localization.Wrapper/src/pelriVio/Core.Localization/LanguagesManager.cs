using pelriVio.Core.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;

namespace pelriVio.Core.Localization
{
  [Export(typeof(ILanguagesManager))]
  public sealed partial class LanguagesManager : ILanguagesManager
  {
    private EventHandler<LanguageChangedEventArgs> displayLanguageChanged_;
    private EventHandler<LanguageChangedEventArgs> printLanguageChanged_;

    [ImportingConstructor]
    private LanguagesManager()
    {
    }

    public event EventHandler<LanguageChangedEventArgs> DisplayLanguageChanged
    {
      add
      {
        this.displayLanguageChanged_ = (EventHandler<LanguageChangedEventArgs>) Delegate.Combine((Delegate) this.displayLanguageChanged_, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.displayLanguageChanged_ = (EventHandler<LanguageChangedEventArgs>) Delegate.Remove((Delegate) this.displayLanguageChanged_, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    public void raise_DisplayLanguageChanged(object sender, LanguageChangedEventArgs args)
    {
      EventHandler<LanguageChangedEventArgs> languageChanged = this.displayLanguageChanged_;
      languageChanged?.Invoke(sender, args);
      GC.KeepAlive((object) this);
    }

    public event EventHandler<LanguageChangedEventArgs> PrintLanguageChanged
    {
      add
      {
        this.printLanguageChanged_ = (EventHandler<LanguageChangedEventArgs>) Delegate.Combine((Delegate) this.printLanguageChanged_, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.printLanguageChanged_ = (EventHandler<LanguageChangedEventArgs>) Delegate.Remove((Delegate) this.printLanguageChanged_, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    public void raise_PrintLanguageChanged(object sender, LanguageChangedEventArgs args)
    {
      EventHandler<LanguageChangedEventArgs> languageChanged = this.printLanguageChanged_;
      languageChanged?.Invoke(sender, args);
      GC.KeepAlive((object) this);
    }

    public IReadOnlyList<LanguageAbbreviation> GetAvailableDisplayLanguages()
    {
      IReadOnlyList<LanguageAbbreviation> availableLanguages = this.GetAvailableLanguages(LanguageKind.Display);
      GC.KeepAlive((object) this);
      return availableLanguages;
    }

    public IReadOnlyList<LanguageAbbreviation> GetAvailablePrintLanguages()
    {
      IReadOnlyList<LanguageAbbreviation> availableLanguages = this.GetAvailableLanguages(LanguageKind.Print);
      GC.KeepAlive((object) this);
      return availableLanguages;
    }

    public unsafe void ResetDisplayLanguage()
    {
      LanguageAbbreviation displayLanguage1 = this.GetDisplayLanguage();
      Module1.ResetDisplayLanguage(Module1.GetTranslationManager());
      LanguageAbbreviation displayLanguage2 = this.GetDisplayLanguage();
      this.raise_DisplayLanguageChanged((object) this, new LanguageChangedEventArgs(displayLanguage1, displayLanguage2));
    }
  }
}
