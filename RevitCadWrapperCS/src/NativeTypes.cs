using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native (C++) types of the module. Most are opaque: only their size is known.

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CADWrapper
{
    private long data;

    public enum enModuletype
    {
        mtNetRumxW = 0,
        mtNetHeizung = 1, eHeating = mtNetHeizung, emHeating = mtNetHeizung,
        mtNetTrinkw = 2, eTwPlan = mtNetTrinkw, emPotableWater = mtNetTrinkw,
        mtNetAbw = 3, eAwPlan = mtNetAbw, emWasteWater = mtNetAbw,
        mtNetLuft = 4, eElectro = mtNetLuft, emVENTILATION = mtNetLuft,
        mtNetGas = 5, eRubbishRemoval = mtNetGas, emGAS = mtNetGas,
        mtNetKlte = 6, eKitchen = mtNetKlte, emCOOLING = mtNetKlte,
        mtNetSprinkler = 7, eNForms = mtNetSprinkler, emSPRINKLER = mtNetSprinkler,
        mtNetPa = 8,
    }

    public enum enAppExt
    {
        AutoCAD = 0,
        Revit = 1,
    }

    public enum enDrawingType
    {
        drawing2D = 0,
        drawing3D = 1,
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct linArbData
{
    private long data;

    public enum enWhat
    {
        whatNone = 0,
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CWnd
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CDialog
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct linBasePoint3d
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct CStringList
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct COleVariant
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct linBaseVector3d
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct PointBuffer
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CObject
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CNode
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct CStringArray
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct linBasePlane3d
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct fk
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LabelAttributes
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct tagVARIANT
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct linEntityData
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct et
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct eh
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ef
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ee
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ed
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct __POSITION
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HWND__
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HINSTANCE__
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ColorInfo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CTheCADModule
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CStringFormat
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct CPtrList
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CFilePath
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CException
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CDumpContext
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CDllModule
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CDlgSystemClasses
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CArchive
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct AFX_MSGMAP
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct StringData
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle
{
    private long data;
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fy
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cj
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Container_base0
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct fz
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct gk
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cx
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Fake_proxy_ptr_impl
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct gh
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct cv
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cl
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Fake_allocator
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    internal struct hw
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ha
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct gl
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct gj
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct gb
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ga
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct cy
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cw
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct cu
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ck
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Iterator_base0
    {
        private byte data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    internal struct NativeFunctionBase
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _One_then_variadic_args_t
    {
        private byte data;
    }

}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeHandle
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct StringData
    {
        private long data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct __clr_placement_new_t
{
    private byte data;
}
