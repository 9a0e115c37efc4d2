/*
 * Opaque layouts for native records and classes that the wrappers in this assembly refer to. Each
 * struct's size comes from StructLayout.Size. Its single private field only gives it a member and
 * sets its alignment, and managed code never reads the contents. Records marked UnsafeValueType
 * are flagged to the runtime as holding buffers that could overrun, which turns on buffer checks
 * where they are used as locals. The public structs appear in public constructor signatures of
 * wrapper classes, and C# requires those types to be at least as accessible.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// First of seven records marked UnsafeValueType; their sizes run from 30 to 71 bytes and are set
/// only by Size.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 30)]
internal struct NativeRecord30
{
    private long __opaque_;
} // struct NativeRecord30

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 31)]
internal struct NativeRecord31
{
    private long __opaque_;
} // struct NativeRecord31

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeRecord36A
{
    private long __opaque_;
} // struct NativeRecord36A

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 47)]
internal struct NativeRecord47
{
    private long __opaque_;
} // struct NativeRecord47

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 61)]
internal struct NativeRecord61
{
    private long __opaque_;
} // struct NativeRecord61

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 70)]
internal struct NativeRecord70
{
    private long __opaque_;
} // struct NativeRecord70

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 71)]
internal struct NativeRecord71
{
    private long __opaque_;
} // struct NativeRecord71

/// <summary>
/// From here the records hold a 32-bit field, so they align on 4 bytes rather than 8; sizes such as
/// 28 and 20 are multiples of 4.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NativeRecord28A
{
    private int __opaque_;
} // struct NativeRecord28A

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct NativeRecord20
{
    private int __opaque_;
} // struct NativeRecord20

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NativeRecord28B
{
    private int __opaque_;
} // struct NativeRecord28B

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeRecord36B
{
    private int __opaque_;
} // struct NativeRecord36B

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeRecord12
{
    private int __opaque_;
} // struct NativeRecord12

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct CArchive
{
    private long __opaque_;
} // struct CArchive

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CDirPath
{
    private long __opaque_;
} // struct CDirPath

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CDumpContext
{
    private long __opaque_;
} // struct CDumpContext

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CFilePath
{
    private long __opaque_;
} // struct CFilePath

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct CLogger
{
    private long __opaque_;
} // struct CLogger

/// <summary>
/// Holds two nested layouts, CAssoc at 32 bytes and CPair at 16, addressed as
/// NativeRecord56A.CAssoc and NativeRecord56A.CPair.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct NativeRecord56A
{
    private long __opaque_;

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CAssoc
    {
        private long __opaque_;
    } // struct CAssoc

    /// <summary>
    /// Public inside an internal struct, so it is still reachable only within the assembly;
    /// CLSCompliant(false) excludes it from CLS checks.
    /// </summary>
    [NativeCppClass]
    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct CPair
    {
        private long __opaque_;
    } // struct CPair
} // struct NativeRecord56A

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeRecord8A
{
    private long __opaque_;
} // struct NativeRecord8A

/// <summary>
/// This top-level CNode is 152 bytes; the CNode nested in CPtrList is a separate 24-byte type, so
/// the two must not be swapped.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 152)]
internal struct CNode
{
    private long __opaque_;
} // struct CNode

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CObject
{
    private long __opaque_;
} // struct CObject

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CPlex
{
    private long __opaque_;
} // struct CPlex

/// <summary>
/// 56 bytes, like CStringList, NativeRecord56A, NativeRecord56B and NativeCatalogList; its nested
/// CNode is 24 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct CPtrList
{
    private long __opaque_;

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct CNode
    {
        private long __opaque_;
    } // struct CNode
} // struct CPtrList

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct CStdioFile
{
    private long __opaque_;
} // struct CStdioFile

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct CStringList
{
    private long __opaque_;
} // struct CStringList

/// <summary>
/// Public because CatalogInfoCollection and CatalogInfoEnumerator take pointers to it in public
/// constructors; nativeList there aliases this type.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 56)]
public struct NativeCatalogList
{
    private long __opaque_;
} // struct NativeCatalogList

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 232)]
internal struct CWnd
{
    private long __opaque_;
} // struct CWnd

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct EHExceptionRecord
{
    private long __opaque_;
} // struct EHExceptionRecord

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HWND__
{
    private int __opaque_;
} // struct HWND__

/// <summary>
/// ICLRRuntimeHost and ICorRuntimeHost share the same 8-byte opaque layout; only their names tell
/// them apart.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICLRRuntimeHost
{
    private long __opaque_;
} // struct ICLRRuntimeHost

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICorRuntimeHost
{
    private long __opaque_;
} // struct ICorRuntimeHost

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IUnknown
{
    private long __opaque_;
} // struct IUnknown

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct NativeRecord56B
{
    private long __opaque_;
} // struct NativeRecord56B

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _EXCEPTION_POINTERS
{
    private long __opaque_;
} // struct _EXCEPTION_POINTERS

/// <summary>
/// 16 bytes with a 32-bit field, so it aligns on 4; __s_GUID below has the identical layout.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID
{
    private int __opaque_;
} // struct _GUID

/// <summary>
/// A 16-bit field gives 2-byte alignment across 64 bytes.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct _IMAGE_DOS_HEADER
{
    private short __opaque_;
} // struct _IMAGE_DOS_HEADER

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct _RTL_CRITICAL_SECTION
{
    private long __opaque_;
} // struct _RTL_CRITICAL_SECTION

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct __s_GUID
{
    private int __opaque_;
} // struct __s_GUID

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct __std_exception_data
{
    private long __opaque_;
} // struct __std_exception_data

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _ldiv_t
{
    private int __opaque_;
} // struct _ldiv_t

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct _s__CatchableType
{
    private int __opaque_;
} // struct _s__CatchableType

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct _s__RTTIBaseClassDescriptor
{
    private int __opaque_;
} // struct _s__RTTIBaseClassDescriptor

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct _s__RTTIClassHierarchyDescriptor
{
    private int __opaque_;
} // struct _s__RTTIClassHierarchyDescriptor

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct _s__RTTICompleteObjectLocator2
{
    private int __opaque_;
} // struct _s__RTTICompleteObjectLocator2

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct _s__ThrowInfo
{
    private int __opaque_;
} // struct _s__ThrowInfo

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeRecord8B
{
    private long __opaque_;
} // struct NativeRecord8B

/// <summary>
/// Size 64 matches the block SharedParameterValueRestriction allocates and frees; that class reads
/// the first 4 bytes as a CadValueRestriction value.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct linCadValueRestriction
{
    private long __opaque_;
} // struct linCadValueRestriction

/// <summary>
/// Public because CatalogInfo's public constructor takes a pointer to it.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct linCatalogInfo
{
    private long __opaque_;
} // struct linCatalogInfo

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct linCatalogManager
{
    private long __opaque_;
} // struct linCatalogManager

/// <summary>
/// Size 112 matches the allocation and delete size in SharedParameterInfo; the two must change
/// together.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 112)]
public struct sharedParamInfo
{
    private long __opaque_;
} // struct sharedParamInfo

/// <summary>
/// Has no fields and a Size of 1, so it has no contents of its own; CatalogInfoEnumerator holds it
/// only through a position** and frees an 8-byte slot for it.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 1)]
internal struct __POSITION
{
} // struct __POSITION
