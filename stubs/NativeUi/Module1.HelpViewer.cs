// Stand-in for the module's help viewer and web pages: records what the original opens.
using System;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
    private static IntPtr s_helpPath;

    // the help file beside the module
    internal static unsafe char* GetHelpPath()
    {
        if (s_helpPath == IntPtr.Zero)
            s_helpPath = Marshal.StringToHGlobalUni(Path.Combine(Path.GetDirectoryName(typeof(Module1).Assembly.Location), "Help", "RevitCadWrapper.chm"));
        return (char*)s_helpPath;
    }

    internal static unsafe void OpenHelp(char* path)
    {
        NativeUi.Record($"help: {new string(path)}");
    }

    internal static void ShowNewFeatures()
    {
        NativeUi.Record("web page: new features");
    }

    internal static void ShowTutorials()
    {
        NativeUi.Record("web page: tutorials");
    }

    internal static void ShowIdeaChannel()
    {
        NativeUi.Record("web page: idea channel");
    }
}
