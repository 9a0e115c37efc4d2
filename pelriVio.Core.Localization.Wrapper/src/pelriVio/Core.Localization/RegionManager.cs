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
        this.regionChanged_ = (EventHandler<RegionChangedEventArgs>) Delegate.Combine((Delegate) this.regionChanged_, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.regionChanged_ = (EventHandler<RegionChangedEventArgs>) Delegate.Remove((Delegate) this.regionChanged_, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    public void raise_RegionChanged(object sender, RegionChangedEventArgs args)
    {
      EventHandler<RegionChangedEventArgs> regionChanged = this.regionChanged_;
      regionChanged?.Invoke(sender, args);
      GC.KeepAlive((object) this);
    }
  }
}
