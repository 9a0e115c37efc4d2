using System;

namespace pelriVio.Core.Localization
{
  public sealed class RegionChangedEventArgs : EventArgs
  {
  }
}
