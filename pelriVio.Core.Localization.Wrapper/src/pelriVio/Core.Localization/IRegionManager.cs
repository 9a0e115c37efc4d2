using System;

namespace pelriVio.Core.Localization
{
  public interface IRegionManager
  {
    event EventHandler<RegionChangedEventArgs> RegionChanged;
  }
}
