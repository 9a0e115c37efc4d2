// Logs, purges old log files and enumerates a native string list with pelriVio.CommDll.
// The log folder is PELRIVIO_LOG_DIR, or <temp>/pelriVio/Logs without it.
using System;
using System.IO;
using System.Runtime.InteropServices;
using pelriVio.CommDll;
using pelriVio.Core.Common;

unsafe
{
    var logger = new Logger();
    Console.WriteLine($"logger started: {logger.Start()}");
    Logger.WriteGlobal("Example", "hello from the CommDll example");

    string folder = Environment.GetEnvironmentVariable("PELRIVIO_LOG_DIR") ?? Path.Combine(Path.GetTempPath(), "pelriVio", "Logs");
    string old = Path.Combine(folder, "pelriVio_20000101.log");
    File.WriteAllText(old, "an old log\n");
    File.SetLastWriteTime(old, DateTime.Now.AddDays(-60));
    logger.PurgeLogFiles(30);
    Console.WriteLine($"old log purged: {!File.Exists(old)}");
    foreach (string file in Directory.GetFiles(folder, "pelriVio_*.log"))
        Console.WriteLine($"log: {file}: {File.ReadAllLines(file)[^1]}");
    logger.Stop();

    // A std::vector<const wchar_t*> (first, last, end) as the native core hands it over.
    string[] names = { "Wall", "Door", "Window" };
    char** items = (char**)NativeMemory.Alloc((nuint)(names.Length * sizeof(char*)));
    for (int i = 0; i < names.Length; i++)
        items[i] = (char*)Marshal.StringToHGlobalUni(names[i]);
    char*** vector = stackalloc char**[3] { items, items + names.Length, items + names.Length };
    foreach (string name in new NativeStringCollection((NativeInterop.NativeBlock*)vector))
        Console.WriteLine($"item: {name}");
}
