/*
 * Empty wrapper class; its constructor does nothing and it holds no state.
 */
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;

namespace pelriVio.CommDll {
public class PrintFromNodeStringWrapper
{
    public PrintFromNodeStringWrapper()
    {
    }
}
}
