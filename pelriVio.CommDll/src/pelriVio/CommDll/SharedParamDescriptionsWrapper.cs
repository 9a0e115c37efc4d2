/*
 * Abstract base with no members beyond an empty public constructor; derived classes supply all
 * behaviour.
 */
using pelriVio.CommDll;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;

namespace pelriVio.CommDll {
public abstract class SharedParamDescriptionsWrapper
{
    public SharedParamDescriptionsWrapper()
    {
    }

} // class SharedParamDescriptionsWrapper

} // namespace pelriVio.CommDll
