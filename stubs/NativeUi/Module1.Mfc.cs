// Stand-in for the MFC windows and dialogs of the module: records what the original shows.
internal partial class Module1
{
    // CWnd::Invalidate(bErase)
    internal static unsafe void InvalidateWindow(CWnd* wnd, int bErase)
    {
        NativeUi.Record($"invalidate window 0x{(ulong)wnd:X}");
    }

    // AfxGetMainWnd: the host shows no MFC main window.
    internal static unsafe CWnd* AfxGetMainWnd()
    {
        return null;
    }

    // CDlgSystemClasses::DoModal
    internal static void ShowSystemClasses(Autodesk.Revit.UI.UIApplication uiapp)
    {
        NativeUi.Record("dialog: system classes");
    }

    // CDlgWohnungsstation::DoModal
    internal static unsafe void ShowFlatStationsDialog(CWnd* parent)
    {
        NativeUi.Record("dialog: flat stations generator");
    }
}
