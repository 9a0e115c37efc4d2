// Stand-in for the module's native user interface (MFC dialogs, help viewer, online updater),
// which cannot be shown here: each call is recorded and printed instead.
using System;
using System.Collections.Generic;

internal static class NativeUi
{
    internal static readonly List<string> Shown = new List<string>();

    internal static void Record(string what)
    {
        lock (Shown)
            Shown.Add(what);
        Console.WriteLine($"[native UI] {what}");
    }
}
