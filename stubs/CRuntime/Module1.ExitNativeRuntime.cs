// Stand-in for the C runtime of RevitMain's original mixed-mode module, which is not rebuilt:
// App.OnShutdown calls ExitNativeRuntime, which has nothing native to tear down here.
internal partial class Module1
{
    internal static void ExitNativeRuntime()
    {
    }
}
