// Stand-in for the C runtime of RevitMain's original mixed-mode module, which is not rebuilt:
// App.OnShutdown calls InitNativeRuntime, which has nothing native to do here.
internal partial class Module1
{
    internal static void InitNativeRuntime()
    {
    }
}
