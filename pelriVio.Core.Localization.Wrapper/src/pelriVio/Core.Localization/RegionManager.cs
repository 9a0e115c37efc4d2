/*
 * Exported for composition under IRegionManager, it keeps one RegionChanged event in a private
 * delegate field. raise_RegionChanged invokes the current subscribers, and GC.KeepAlive(this)
 * keeps the instance reachable until each accessor finishes.
 */
using pelriVio.Core.Localization;
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;

namespace pelriVio.Core.Localization
{
  [Export(typeof(IRegionManager))]
  public sealed class RegionManager : IRegionManager
  {
    private EventHandler<RegionChangedEventArgs> regionChanged_;

    [ImportingConstructor]
    private RegionManager()
    {
    }

    public event EventHandler<RegionChangedEventArgs> RegionChanged
    {
      add
      {
        this.regionChanged_ = (EventHandler<RegionChangedEventArgs>) Delegate.Combine(this.regionChanged_, value);
        GC.KeepAlive(this);
      }
      remove
      {
        this.regionChanged_ = (EventHandler<RegionChangedEventArgs>) Delegate.Remove(this.regionChanged_, value);
        GC.KeepAlive(this);
      }
    }

    public void raise_RegionChanged(object sender, RegionChangedEventArgs args)
    {
      // With no subscribers the field is null and nothing runs; the sender and arguments pass
      // through unchanged.
      this.regionChanged_?.Invoke(sender, args);
      GC.KeepAlive(this);
    }
  }
}
