// Stand-in for the product's online updater: records that it was started.
internal partial class Module1
{
    internal static void StartOnlineUpdater(bool silent)
    {
        NativeUi.Record($"online updater: start{(silent ? " (silent)" : string.Empty)}");
    }
}
