/*
 * Exposes display and print language events, lists the available languages and resets the display
 * language through the native translation manager. Each event keeps its own delegate field, and
 * the matching raise_ method invokes it. Most members end with GC.KeepAlive(this), which keeps the
 * instance reachable until that point. ResetDisplayLanguage reads the language before and after
 * the native reset and reports both values to DisplayLanguageChanged subscribers.
 */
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
        // Delegate.Combine returns the current list unchanged when value is null, so adding null
        // has no effect.
        this.displayLanguageChanged_ = (EventHandler<LanguageChangedEventArgs>) Delegate.Combine(this.displayLanguageChanged_, value);
        GC.KeepAlive(this);
      }
      remove
      {
        // Removing a handler that was never added leaves the list unchanged, and removing the last
        // one sets the field to null.
        this.displayLanguageChanged_ = (EventHandler<LanguageChangedEventArgs>) Delegate.Remove(this.displayLanguageChanged_, value);
        GC.KeepAlive(this);
      }
    }

    public void raise_DisplayLanguageChanged(object sender, LanguageChangedEventArgs args)
    {
      // With no subscribers the field is null, so raising does nothing.
      this.displayLanguageChanged_?.Invoke(sender, args);
      GC.KeepAlive(this);
    }

    public event EventHandler<LanguageChangedEventArgs> PrintLanguageChanged
    {
      add
      {
        this.printLanguageChanged_ = (EventHandler<LanguageChangedEventArgs>) Delegate.Combine(this.printLanguageChanged_, value);
        GC.KeepAlive(this);
      }
      remove
      {
        this.printLanguageChanged_ = (EventHandler<LanguageChangedEventArgs>) Delegate.Remove(this.printLanguageChanged_, value);
        GC.KeepAlive(this);
      }
    }

    public void raise_PrintLanguageChanged(object sender, LanguageChangedEventArgs args)
    {
      this.printLanguageChanged_?.Invoke(sender, args);
      GC.KeepAlive(this);
    }

    public IReadOnlyList<LanguageAbbreviation> GetAvailableDisplayLanguages()
    {
      // Display and print lists come from the same GetAvailableLanguages call and differ only in
      // the LanguageKind passed.
      IReadOnlyList<LanguageAbbreviation> availableLanguages = this.GetAvailableLanguages(LanguageKind.Display);
      GC.KeepAlive(this);
      return availableLanguages;
    }

    public IReadOnlyList<LanguageAbbreviation> GetAvailablePrintLanguages()
    {
      IReadOnlyList<LanguageAbbreviation> availableLanguages = this.GetAvailableLanguages(LanguageKind.Print);
      GC.KeepAlive(this);
      return availableLanguages;
    }

    public unsafe void ResetDisplayLanguage()
    {
      LanguageAbbreviation oldLanguage = this.GetDisplayLanguage();
      // The old language must be read before the native reset, or both event values would show the
      // new one.
      Module1.ResetDisplayLanguage(Module1.GetTranslationManager());
      LanguageAbbreviation newLanguage = this.GetDisplayLanguage();
      // The event is raised even when the old and new languages are equal, so subscribers must
      // accept unchanged values.
      this.raise_DisplayLanguageChanged(this, new LanguageChangedEventArgs(oldLanguage, newLanguage));
    }
  }
}
