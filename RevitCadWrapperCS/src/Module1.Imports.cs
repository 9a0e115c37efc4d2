using System.Runtime.InteropServices;

// The native functions and data of the module's native side, which only its internal functions reach.
// They are declared as imports.
internal partial class Module1
{
    internal static unsafe char* paLockName, coolingLockName, gasLockName, ventilationLockName, wasteWaterLockName, potableWaterLockName, heatingLockName;
    internal static unsafe char* labelOptionFlag;
    internal static unsafe char* optionFlag;
    internal static double pi;
    internal static unsafe HINSTANCE__* s_instanceHandle;

    [DllImport("KERNEL32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    internal extern static unsafe int DeleteFileW(char* lpFileName);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "btr", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SetStringArraySize(CStringArray* p0, long p1, long p2);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void buh(std.cy* p0, std.cw* p1, std.cx* p2);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "bwg", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void DestroyFilePath(CFilePath* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void azg(ed* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void axs(eh* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "awx", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe AFX_MSGMAP* GetThisMessageMap();

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "bub", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void DestroyString(ATL.NativeHandle* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "AppendText", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int CompareStrings(ATL.NativeHandle* p0, char* p1);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "btz", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe char* GetString(ATL.StringData* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void AfxThrowInvalidArgException();

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void AfxThrowMemoryException();

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "azi", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int CreateDialog(CDialog* p0, ulong p1, CWnd* p2);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int* _errno();

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void _invalid_parameter_noinfo();

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void* memmove(void* p0, void* p1, ulong p2);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int VariantClear(tagVARIANT* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "bzb", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe __POSITION* AddTail(CPtrList* p0, CTheCADModule* p1);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int CompareTextWithCase(char* p0, bool p1);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void bzh(std.gb* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void bzg(ulong p0);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "bar", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void ThrowBadArrayNewLength();

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "bas", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void* AllocateAligned(ulong p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int _atexit_m(delegate*<void> p0);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "bbe", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void ModuleExitHandler();

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void caf(std.gj* p0, std.ck* p1, std.cj* p2);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void cbk(std.hw* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "bui", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SetString(ATL.NativeHandle* p0, char* p1);

    [DllImport("RevitCadWrapperCS.Native.dll", EntryPoint = "byq", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe bool IsStringEmpty(ATL.StringData* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SetPointX(linBasePoint3d* p0, double p1);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SetPointY(linBasePoint3d* p0, double p1);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SetPointZ(linBasePoint3d* p0, double p1);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe double GetPointX(linBasePoint3d* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe double GetPointY(linBasePoint3d* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe double GetPointZ(linBasePoint3d* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe string GetExceptionMessage(CException* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe System.Collections.Generic.IList<Autodesk.Revit.DB.Element> GetElementsFromSelection(Autodesk.Revit.DB.Document p0, CStringList* p1, NativeHandle* p2);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe System.Collections.Generic.IList<Autodesk.Revit.DB.Element> GetElementsFromCollector(Autodesk.Revit.DB.Document p0, CStringList* p1, CStringList* p2);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void* GetHelpManager();

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void ShowHelpTopic(void* p0, uint p1, bool p2);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int GetTextLength(char* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void ShowProjektdaten(CWnd* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe char* GetStringBuffer(StringData* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SetVectorComponents(linBaseVector3d* p0, double p1, double p2, double p3);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void NegateVector(linBaseVector3d* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe CWnd* GetWindowFromHandle(HWND__* p0);

    [DllImport("RevitCadWrapperCS.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void FreeBuffer(void* p0);
}
