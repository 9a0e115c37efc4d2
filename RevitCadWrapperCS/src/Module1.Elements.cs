/*
 * Bridges a native CAD-wrapper interface to the Revit API and supplies the small native runtime
 * helpers that interface calls. The Revit-facing methods receive element ids as native strings and
 * turn them into ElementIds. They look elements up in the document held by the shared application
 * object and report results through native out-pointers. Picked element ids travel the other way
 * as unmanaged Unicode buffers. Fitting angles come from the Z axes of connector coordinate
 * systems, and the allocation, comparison, copy and error-check helpers mostly cast or forward
 * their arguments. DEBUG is defined here so that the Debug.Print calls below are compiled in.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

internal partial class Module1
{
internal static unsafe void DumpObject(CObject* a, CDumpContext* dc)
{
}
internal static unsafe void AssertObjectValid(CObject* a)
{
}
internal static unsafe void SerializeObject(CObject* a, CArchive* ar)
{
}
internal static unsafe void DisposeObject(CObject* a)
{
}
/// <summary>
/// Maps a C runtime error code to an exception. 0 and 80 come back unchanged, 12 raises a memory
/// exception, and every other value raises an invalid-argument exception. For example, the 34 that
/// CopyMemorySafe returns for a short destination takes the invalid-argument path. The return after
/// each throw helper is reached only if that helper returns.
/// </summary>
internal static int AfxCrtErrorCheck(int error)
{
    switch (error)
    {
    case 0:
    case 80:
        return error;
    case 12:
        AfxThrowMemoryException();
        return error;
    case 22:
    case 34:
        AfxThrowInvalidArgException();
        return error;
    default: AfxThrowInvalidArgException();
        return error;
    }
}
/// <summary>
/// Empties the array by resizing it to zero elements.
/// </summary>
internal static unsafe void ClearStringArray(CStringArray* a)
{
    SetStringArraySize(a, 0L, -1L);
}
/// <summary>
/// A null part counts as not allowed, so callers need no null check of their own. Otherwise the
/// part's ItemCustomId is tested against the fixed list in IsAllowedCustomId.
/// </summary>
internal static bool HasAllowedCustomId(Autodesk.Revit.DB.FabricationPart fpa)
{
    if (fpa == null) { return false; }
    return IsAllowedCustomId(fpa.ItemCustomId);
}
/// <summary>
/// Returns true only for the twenty listed ids. Every other value is rejected, including the -1
/// that GetItemCustomId returns for non-fabrication elements.
/// </summary>
internal static bool IsAllowedCustomId(int cid)
{
    switch (cid)
    {
    case 3:
    case 4:
    case 17:
    case 20:
    case 32:
    case 54:
    case 61:
    case 95:
    case 108:
    case 109:
    case 377:
    case 523:
    case 807:
    case 831:
    case 943:
    case 952:
    case 953:
    case 1122:
    case 1155:
    case 1201:
        return true;
    default: return false;
    }
}
/// <summary>
/// Returns false for null and for any element that is not a FabricationPart. IsAStraight is
/// consulted only after both checks pass.
/// </summary>
internal static bool IsStraightFabricationPart(Autodesk.Revit.DB.Element elm)
{
    if (elm == null) { return false; }
    Autodesk.Revit.DB.FabricationPart obj = elm as Autodesk.Revit.DB.FabricationPart;
    if (obj == null) { return false; }
    return obj.IsAStraight();
}
/// <summary>
/// Negative ids are invalid, and so are 504 and 580; every other non-negative value passes. The -1
/// sentinel from GetItemCustomId therefore fails this check.
/// </summary>
internal static bool IsValidCustomId(int cid)
{
    if (cid < 0) { return false; }
    else
    {
        switch (cid)
        {
        case 504:
        case 580:
            return false;
        default: return true;
        }
    }
}
/// <summary>
/// The as-cast yields null both for a null element and for a non-FabricationPart, so both cases
/// return the -1 sentinel.
/// </summary>
internal static int GetItemCustomId(Autodesk.Revit.DB.Element elm)
{
    int result;

    Autodesk.Revit.DB.FabricationPart obj = elm as Autodesk.Revit.DB.FabricationPart;
    if (obj == null)
    {
        result = -1;
    }
    else
    {
        result = obj.ItemCustomId;
    }
    return result;
}
internal static string GetFabricationLabel(Autodesk.Revit.DB.FabricationPart fpa)
{
    if (fpa == null) return "";
    return "";
}
internal static unsafe std.cv* AssignString(std.cv* a, std.cw* A_0, std.cx* A_1)
{
    // Returns the same pointer after the helper has filled it, so the call can be used as an
    // expression.
    buh((std.cy*)a, A_0, A_1);
    return a;
}
internal static unsafe pelriVio.Core.Common.TecInfoCollection CreateContainerWrapper(std.cu* container)
{
    return new pelriVio.Core.Common.TecInfoCollection((std.NativeContainer*)container);
}
internal static unsafe std.cx* PassThroughPointer(std.cx* _Val)
{
    return _Val;
}
internal static unsafe void ReleaseIteratorBase(std._Iterator_base0* a, void* A_0)
{
}
internal static unsafe void ReleaseDllModule(CDllModule* a)
{
    DestroyFilePath((CFilePath*)a);
}
internal static unsafe void FreeEntryObject(ee* a)
{
    azg((ed*)a);
}
internal static unsafe void FreeHandleObject(ef* a)
{
    axs((eh*)a);
}
/// <summary>
/// The dialog instance is not used; the class-wide message map is returned.
/// </summary>
internal static unsafe AFX_MSGMAP* GetMessageMap(CDlgSystemClasses* a)
{
    return GetThisMessageMap();
}
internal static unsafe void FreeStringFormat(CStringFormat* a)
{
    DestroyString((ATL.NativeHandle*)a);
}
/// <summary>
/// Compares the first native string with the character data of the second. Equality means the
/// comparison helper returned zero.
/// </summary>
internal static unsafe bool AreStringsEqual(ATL.NativeHandle* str1, ATL.NativeHandle* str2)
{
    return CompareStrings(str1, GetString((ATL.StringData*)str2)) == 0;
}
/// <summary>
/// Orders strings by the sign of the same comparison, so this agrees with AreStringsEqual and
/// IsKeyLessThan.
/// </summary>
internal static unsafe bool IsStringLessThan(ATL.NativeHandle* str1, ATL.NativeHandle* str2)
{
    return CompareStrings(str1, GetString((ATL.StringData*)str2)) < 0;
}
/// <summary>
/// Returns 1 or 0 rather than bool. Null arguments are reported through the invalid-argument
/// exception helper.
/// </summary>
internal static unsafe int AreIntsEqual(int* pElement1, int* pElement2)
{
    if (pElement1 == null || pElement2 == null)
    {
        AfxThrowInvalidArgException();
    }
    return *pElement1 == *pElement2 ? 1 : 0;
}
/// <summary>
/// Dereferences the second argument to get a character pointer and compares that text with the
/// native string. Returns 1 on equality and 0 otherwise.
/// </summary>
internal static unsafe int IsStringEqualToPointer(ATL.NativeHandle* pElement1, char** pElement2)
{
    char* ptr;

    if (pElement1 == null || pElement2 == null)
    {
        AfxThrowInvalidArgException();
    }
    ptr = *pElement2;
    return CompareStrings(pElement1, ptr) == 0 ? 1 : 0;
}
/// <summary>
/// The template id is truncated to its low 16 bits before it is widened. For example, 0x10065 is
/// passed on as 0x65.
/// </summary>
internal static unsafe int CreateDialogById(CDialog* a, uint nIDTemplate, CWnd* pParentWnd)
{
    return CreateDialog(a, (ulong)(ushort)nIDTemplate, pParentWnd);
}
/// <summary>
/// Bounds-checked copy that follows C runtime conventions: each error sets errno, calls the
/// invalid-parameter handler and returns the same code. The checks run in a fixed order. A
/// zero-length copy therefore succeeds even with null pointers, and a null destination is reported
/// before a null source.
/// </summary>
internal static unsafe int CopyMemorySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
{
    if (_SourceSize == 0uL) { return 0; }
    if (_Destination == null)
    {
        *_errno() = 22;
        _invalid_parameter_noinfo();
        return 22;
    }
    if (_Source == null)
    {
        *_errno() = 22;
        _invalid_parameter_noinfo();
        return 22;
    }
    // A destination of 8 bytes with a source of 16 returns 34. Equal sizes are allowed.
    if (_DestinationSize < _SourceSize)
    {
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }
    // memmove is used, so overlapping source and destination regions are copied correctly.
    memmove(_Destination, _Source, _SourceSize);
    return 0;
}
internal static unsafe COleVariant* PassThroughVariant(COleVariant* _Ptr)
{
    return _Ptr;
}
internal static unsafe void ClearVariant(COleVariant* a)
{
    VariantClear((tagVARIANT*)a);
}
/// <summary>
/// Appends through the pointer-list implementation and returns the position of the new tail.
/// </summary>
internal static unsafe __POSITION* AddListTail(et* a, CTheCADModule* newElement)
{
    return AddTail((CPtrList*)a, newElement);
}
/// <summary>
/// Chooses a per-network lock name from the module type. Types with no lock name, such as
/// mtNetRumxW and mtNetSprinkler, return false without touching any lock.
/// </summary>
internal static unsafe bool TryLockModule(CADWrapper.enModuletype moduleType, bool acquire)
{
    char* lockName;

    switch (moduleType)
    {
    case CADWrapper.enModuletype.mtNetHeizung:
        lockName = heatingLockName;
        break;
    case CADWrapper.enModuletype.mtNetTrinkw:
        lockName = potableWaterLockName;
        break;
    case CADWrapper.enModuletype.mtNetAbw:
        lockName = wasteWaterLockName;
        break;
    case CADWrapper.enModuletype.mtNetLuft:
        lockName = ventilationLockName;
        break;
    case CADWrapper.enModuletype.mtNetGas:
        lockName = gasLockName;
        break;
    case CADWrapper.enModuletype.mtNetKlte:
        lockName = coolingLockName;
        break;
    case CADWrapper.enModuletype.mtNetPa:
        lockName = paLockName;
        break;
    default:
        return false;
    }
    // With acquire set, the name goes to CompareTextWithCase; otherwise IsFlagSet is only queried.
    // In both cases a nonzero helper result becomes true.
    if (acquire)
    {
        return CompareTextWithCase(lockName, true) != 0;
    }
    return IsFlagSet(lockName) != 0;
}
internal static unsafe std.fy* CastAllocatorPointer(std.fz* a)
{
    return (std.fy*)a;
}
/// <summary>
/// Only the first argument is used; the tag and _Val1 are ignored.
/// </summary>
internal static unsafe std.fz* ConstructAllocation(std.fz* a, std._One_then_variadic_args_t __unnamed000, std.fy* _Val1)
{
    bzh((std.gb*)a);
    return a;
}
internal static unsafe void DeallocateBuffer(std.ga* a)
{
    ulong _Num;

    // The first 8 bytes of the buffer object supply the value handed to the release helper. A
    // value of zero means there is nothing to release.
    _Num = (ulong)(*(long*)a);
    if (_Num != 0UL)
    {
        bzg(_Num);
    }
}
/// <summary>
/// Fixed limit for 24-byte elements. 768614336404564650 × 24 = 18446744073709551600, which still
/// fits in a 64-bit unsigned value, so the byte count computed in AllocateVariantArray cannot
/// overflow.
/// </summary>
internal static unsafe ulong GetMaxElementCount(std.fy* A_0)
{
    return 768614336404564650uL;
}
internal static unsafe std.fy* ToAllocatorPointer(std.fz* a)
{
    return (std.fy*)a;
}
internal static unsafe COleVariant* AllocateVariantArray(std.fy* _Al, ulong* _Count)
{
    // Counts above the limit go to the bad-array-length handler before the multiplication by the
    // 24-byte element size.
    if (768614336404564650uL < *_Count)
    {
        ThrowBadArrayNewLength();
    }
    return (COleVariant*)AllocateBytes(*_Count * 24uL);
}
/// <summary>
/// A request for zero bytes returns null without allocating. Requests of 4096 bytes or more use the
/// aligned allocator, and smaller ones use plain new.
/// </summary>
internal static unsafe void* AllocateBytes(ulong _Bytes)
{
    if (_Bytes == 0uL)
    {
        return null;
    }
    if (_Bytes >= 4096uL)
    {
        return AllocateAligned(_Bytes);
    }
    return @new(_Bytes);
}
internal static long GetMaxLongValue()
{
    return long.MaxValue;
}
/// <summary>
/// Returns the pointer whose target is smaller. On a tie the left pointer wins: with 5 and 5, _Left
/// is returned.
/// </summary>
internal static unsafe ulong* SelectSmallerPointer(ulong* _Left, ulong* _Right)
{
    ulong* result;
    if (*_Right >= *_Left)
    {
        result = _Left;
    }
    else
    {
        result = _Right;
    }
    return result;
}
internal static unsafe void ReleaseProxyPointer(std._Fake_proxy_ptr_impl* a)
{
}
internal static unsafe std._Fake_proxy_ptr_impl* PassThroughProxyPointer(std._Fake_proxy_ptr_impl* a, std._Fake_allocator* A_0, std._Container_base0* A_1)
{
    return a;
}
internal static unsafe void ReleaseContainerBase(std._Container_base0* a)
{
}
internal static unsafe void delete(void* A_0, void* A_1, __clr_placement_new_t A_2)
{
    return;
}
internal static int _AfxInitManaged()
{
    return 0;
}
/// <summary>
/// Adds ModuleExitHandler to the managed atexit list so that it runs at module shutdown.
/// </summary>
internal static unsafe void RegisterExitHandler()
{
    _atexit_m(&ModuleExitHandler);
}
internal static unsafe std.gh* ConstructStringPair(std.gh* a, std.ck* A_0, std.cj* A_1)
{
    caf((std.gj*)a, A_0, A_1);
    return a;
}
internal static unsafe std.cl* PassThroughValue(std.cl* _Val)
{
    return _Val;
}
internal static unsafe std.cj* PassThroughIteratorBase(std.cj* _Val)
{
    return _Val;
}
internal static unsafe std.cj* PassThroughAllocatorBase(std.cj* _Val)
{
    return _Val;
}
/// <summary>
/// Uses the same ordering as IsStringLessThan; the comparator object itself is not read.
/// </summary>
internal static unsafe bool IsKeyLessThan(std.gk* a, ATL.NativeHandle* _Left, ATL.NativeHandle* _Right)
{
    return CompareStrings(_Left, GetString((ATL.StringData*)_Right)) < 0;
}
internal static unsafe std.gk* CastToKeyCompare(std.gl* a)
{
    return (std.gk*)a;
}
/// <summary>
/// Atan(1) is pi/4, so multiplying by 4 gives pi. The static field holds no pi value until this
/// runs.
/// </summary>
internal static void InitializePiConstant()
{
    pi = Math.Atan(1.0) * 4.0;
}
internal static unsafe void ReleaseVectorBuffer(std.NativeFunction* a)
{
    cbk((std.hw*)a);
}
/// <summary>
/// Succeeds only when exactly one element is selected in the active UI document. That element's id
/// is written to the native string even when it is the invalid id, but in that case false is
/// returned. With zero or several selected elements the string is left untouched.
/// </summary>
internal static unsafe bool PickSelectedElementId(CADWrapper* a, ATL.NativeHandle* id)
{
    bool result;
    if (RevitCadWrapper.App.m_uiApp != null && RevitCadWrapper.App.m_uiApp.ActiveUIDocument != null)
    {
        System.Collections.Generic.IEnumerator<Autodesk.Revit.DB.ElementId> enumerator;
        Autodesk.Revit.DB.ElementId elementId;
        System.Collections.Generic.ICollection<Autodesk.Revit.DB.ElementId> elementIds =
            RevitCadWrapper.App.m_uiApp.ActiveUIDocument.Selection.GetElementIds();
        if (elementIds.Count == 1)
        {
            enumerator = elementIds.GetEnumerator();
            enumerator.MoveNext();
            elementId = enumerator.Current;
            // The managed string is copied into an unmanaged Unicode buffer for SetString, and the
            // buffer is freed as soon as SetString returns.
            System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(
                elementId.ToString());
            SetString(id, (char*)intPtr.ToPointer());
            System.Runtime.InteropServices.Marshal.FreeHGlobal(intPtr);
            return elementId != Autodesk.Revit.DB.ElementId.InvalidElementId;
        }

        result = false;
    }
    else
    {
        result = false;
    }
    return result;
}
/// <summary>
/// Prompts the user to pick an element, passing an empty category array to the picker. A cancelled
/// or empty pick returns false and leaves id untouched.
/// </summary>
internal static unsafe bool PromptPickElementId(CADWrapper* a, ATL.NativeHandle* prompt, ATL.NativeHandle* id)
{
    Autodesk.Revit.DB.Element elem;
    Autodesk.Revit.DB.ElementId parentIdFromInsulationId;
    Autodesk.Revit.DB.ElementId result;
    string text;
    System.IntPtr value;
    Autodesk.Revit.DB.BuiltInCategory[] array = new Autodesk.Revit.DB.BuiltInCategory[0];

    text = new string(GetString((ATL.StringData*)prompt));
    elem = liNear.Revit.Common.GUI.InteractionService.PickElement(RevitCadWrapper.App.m_uiApp.ActiveUIDocument, text, array);
    if (elem == null)
    {
        return false;
    }
    result = elem.Id;
    parentIdFromInsulationId = liNear.Revit.CadWrapper.Utilities.GetHostIdFromInsulation(RevitCadWrapper.App.m_uiApp.ActiveUIDocument.Document.ActiveView, result);
    // The three branches reduce to one rule: report the id from GetHostIdFromInsulation when it is
    // non-null, otherwise the picked id. The first branch only covers the case where the two ids
    // are equal.
    if (parentIdFromInsulationId != null 
        && elem.Id.Equals(parentIdFromInsulationId))
    {
        result = elem.Id;
    }
    else
    {
        if (parentIdFromInsulationId != null)
        {
            result = parentIdFromInsulationId;
        }
        else
        {
            result = elem.Id;
        }
    }
    value = Marshal.StringToHGlobalUni(result.ToString());
    SetString(id, (char*)value.ToPointer());
    Marshal.FreeHGlobal(value);
    return true;
}
/// <summary>
/// Maps each network module type to its data-storage scope. mtNetRumxW, mtNetSprinkler, mtNetPa and
/// any unlisted value all share the General scope.
/// </summary>
internal static liNear.Revit.Common.DataStorage.StorageScope getStorageLocationFromModuleType(CADWrapper.enModuletype moduleType)
{
    switch (moduleType)
    {
    case CADWrapper.enModuletype.mtNetRumxW:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.General;

    case CADWrapper.enModuletype.mtNetHeizung:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.Heating;

    case CADWrapper.enModuletype.mtNetTrinkw:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.PotableWater;

    case CADWrapper.enModuletype.mtNetAbw:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.WasteWater;

    case CADWrapper.enModuletype.mtNetLuft:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.Ventilation;

    case CADWrapper.enModuletype.mtNetGas:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.Gas;

    case CADWrapper.enModuletype.mtNetSprinkler:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.General;

    case CADWrapper.enModuletype.mtNetKlte:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.Cooling;

    case CADWrapper.enModuletype.mtNetPa:
        return liNear.Revit.Common.DataStorage.NetStorageScopes.General;
    }

    return liNear.Revit.Common.DataStorage.NetStorageScopes.General;
}
internal static unsafe bool ReadDictionaryEntry(CADWrapper* a, ATL.NativeHandle* id, ATL.NativeHandle* dictEntryName, linEntityData* data, int* readVersionNr)
{
    return false;
}
/// <summary>
/// Returns null for a null document. Otherwise it returns every element of the document whose
/// category is in the fixed list. One further category is added only while labelOptionFlag is set.
/// </summary>
internal static unsafe ICollection<Autodesk.Revit.DB.Element> getAllLabels(Autodesk.Revit.DB.Document doc)
{
    if (doc == null)
        return null;

    List<Autodesk.Revit.DB.Element> result = new List<Autodesk.Revit.DB.Element>();

    List<Autodesk.Revit.DB.BuiltInCategory> ebics = new List<Autodesk.Revit.DB.BuiltInCategory>();
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2005009));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008047));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008155));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008060));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008056));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008048));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008047));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008003));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008154));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008153));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008061));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008004));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008003));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2005010));
    ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008235));
    if (IsFlagSet(labelOptionFlag) != 0)
    {
        ebics.Add((Autodesk.Revit.DB.BuiltInCategory)(-2008193));
    }

    // The collector has no view or element-type restriction, so element types in these categories
    // are returned along with instances.
    Autodesk.Revit.DB.FilteredElementCollector fec = new Autodesk.Revit.DB.FilteredElementCollector(doc);
    Autodesk.Revit.DB.ElementMulticategoryFilter emcf = new Autodesk.Revit.DB.ElementMulticategoryFilter(ebics);
    foreach (Autodesk.Revit.DB.Element e in fec.WherePasses(emcf))
    {
        if (e != null)
        {
            result.Add(e);
        }
    }

    return result;
}
/// <summary>
/// Passes the utility's integer result straight back to the native caller.
/// </summary>
internal static unsafe int SetInsulationVisibility(CADWrapper* a, bool bHide)
{
    return liNear.Revit.CadWrapper.Utilities.HideShowInsulation(RevitCadWrapper.App.GetDocument(), bHide);
}
/// <summary>
/// Converts AngleTo's radians to degrees. For example, perpendicular vectors give pi/2, which
/// becomes 90.
/// </summary>
internal static double getAngleBetweenInDegree(Autodesk.Revit.DB.XYZ norm1, Autodesk.Revit.DB.XYZ norm2)
{
    return norm1.AngleTo(norm2) * 180 / System.Math.PI;
}
/// <summary>
/// Derives a fitting's angle from the Z axes of its connectors' coordinate systems. The result
/// falls back to 90 when there is no connector manager, when the element is not an elbow, tee or
/// mechanical fitting part, or when the connector count or geometry matches no rule.
/// </summary>
internal static double getFittingAngleInDegree(Autodesk.Revit.DB.Element element)
{
    Autodesk.Revit.DB.ConnectorManager cm = GetConnectorManager(element);
    if (cm == null)
        return 90;

    if (IsElbowFitting(element))
    {
        Autodesk.Revit.DB.XYZ norm1 = new Autodesk.Revit.DB.XYZ();
        Autodesk.Revit.DB.XYZ norm2 = new Autodesk.Revit.DB.XYZ();
        int connectorCount = 0;
        foreach (Autodesk.Revit.DB.Connector connector in cm.Connectors)
        {
            if (connectorCount == 0)
                norm1 = connector.CoordinateSystem.BasisZ;
            else
                norm2 = connector.CoordinateSystem.BasisZ;

            connectorCount = connectorCount + 1;
        }

        // Subtracting from 180 turns the angle between the two connector axes into the bend angle.
        // Axes 135 degrees apart give 45, and axes 90 degrees apart give 90.
        if (connectorCount == 2)
        {
            return 180 - getAngleBetweenInDegree(norm1, norm2);
        }
    }
    else if (IsTeeFitting(element))
    {
        Autodesk.Revit.DB.XYZ norm1 = new Autodesk.Revit.DB.XYZ();
        Autodesk.Revit.DB.XYZ norm2 = new Autodesk.Revit.DB.XYZ();
        Autodesk.Revit.DB.XYZ norm3 = new Autodesk.Revit.DB.XYZ();
        int connectorCount = 0;
        foreach (Autodesk.Revit.DB.Connector connector in cm.Connectors)
        {
            if (connectorCount == 0)
                norm1 = connector.CoordinateSystem.BasisZ;
            else if (connectorCount == 1)
                norm2 = connector.CoordinateSystem.BasisZ;
            else if (connectorCount == 2)
                norm3 = connector.CoordinateSystem.BasisZ;

            connectorCount = connectorCount + 1;
        }

        // The first connector pair whose axes are more than 179 degrees apart is treated as the
        // run. The method returns the smaller of the angles between the third axis and each run
        // axis: 60 and 120 give 60. If no pair exceeds 179, the result falls through to 90.
        if (connectorCount == 3)
        {
            if (getAngleBetweenInDegree(norm1, norm2) > 179)
            {
                if (getAngleBetweenInDegree(norm1, norm3) < getAngleBetweenInDegree(norm2, norm3))
                {
                    return getAngleBetweenInDegree(norm1, norm3);
                }

                return getAngleBetweenInDegree(norm2, norm3);
            }

            if (getAngleBetweenInDegree(norm1, norm3) > 179)
            {
                if (getAngleBetweenInDegree(norm1, norm2) < getAngleBetweenInDegree(norm3, norm2))
                {
                    return getAngleBetweenInDegree(norm1, norm2);
                }

                return getAngleBetweenInDegree(norm3, norm2);
            }

            if (getAngleBetweenInDegree(norm2, norm3) > 179)
            {
                if (getAngleBetweenInDegree(norm2, norm1) <
                    getAngleBetweenInDegree(norm3, norm1))
                {
                    return getAngleBetweenInDegree(norm2, norm1);
                }

                return getAngleBetweenInDegree(norm3, norm1);
            }
        }
    }
    else if (IsMechanicalFittingPart(element))
    {
        Autodesk.Revit.DB.XYZ cs3_BasisZ_1 = new Autodesk.Revit.DB.XYZ();
        Autodesk.Revit.DB.XYZ cs3_BasisZ_2 = new Autodesk.Revit.DB.XYZ();
        Autodesk.Revit.DB.XYZ cs3_BasisZ_3 = new Autodesk.Revit.DB.XYZ();
        Autodesk.Revit.DB.XYZ cs3_BasisZ_4 = new Autodesk.Revit.DB.XYZ();
        int connectorCount = 0;
        foreach (Autodesk.Revit.DB.Connector connector in cm.Connectors)
        {
            if (connectorCount == 0)
                cs3_BasisZ_1 = connector.CoordinateSystem.BasisZ;
            else if (connectorCount == 1)
                cs3_BasisZ_2 = connector.CoordinateSystem.BasisZ;
            else if (connectorCount == 2)
                cs3_BasisZ_3 = connector.CoordinateSystem.BasisZ;
            else if (connectorCount == 3)
                cs3_BasisZ_4 = connector.CoordinateSystem.BasisZ;

            connectorCount = connectorCount + 1;
        }

        // Applies the same run rule to four connectors, testing the pairs in the order 1-2, 1-3,
        // 1-4, 2-3, 2-4. These pairs are compared against connector 3, 2, 2, 1 and 1 respectively.
        // If only connectors 3 and 4 are opposite, no rule matches and 90 is returned.
        if (connectorCount == 4)
        {
            if (getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_2) > 179)
            {
                if (getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_3) <
                    getAngleBetweenInDegree(cs3_BasisZ_2, cs3_BasisZ_3))
                {
                    return getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_3);
                }

                return getAngleBetweenInDegree(cs3_BasisZ_2, cs3_BasisZ_3);
            }

            if (getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_3) > 179)
            {
                if (getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_2) <
                    getAngleBetweenInDegree(cs3_BasisZ_3, cs3_BasisZ_2))
                {
                    return getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_2);
                }

                return getAngleBetweenInDegree(cs3_BasisZ_3, cs3_BasisZ_2);
            }

            if (getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_4) > 179)
            {
                if (getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_2) <
                    getAngleBetweenInDegree(cs3_BasisZ_4, cs3_BasisZ_2))
                {
                    return getAngleBetweenInDegree(cs3_BasisZ_1, cs3_BasisZ_2);
                }

                return getAngleBetweenInDegree(cs3_BasisZ_4, cs3_BasisZ_2);
            }

            if (getAngleBetweenInDegree(cs3_BasisZ_2, cs3_BasisZ_3) > 179)
            {
                if (getAngleBetweenInDegree(cs3_BasisZ_2, cs3_BasisZ_1) <
                    getAngleBetweenInDegree(cs3_BasisZ_3, cs3_BasisZ_1))
                {
                    return getAngleBetweenInDegree(cs3_BasisZ_2, cs3_BasisZ_1);
                }

                return getAngleBetweenInDegree(cs3_BasisZ_3, cs3_BasisZ_1);
            }

            if (getAngleBetweenInDegree(cs3_BasisZ_2, cs3_BasisZ_4) > 179)
            {
                if (getAngleBetweenInDegree(cs3_BasisZ_2, cs3_BasisZ_1) <
                    getAngleBetweenInDegree(cs3_BasisZ_4, cs3_BasisZ_1))
                {
                    return getAngleBetweenInDegree(cs3_BasisZ_2, cs3_BasisZ_1);
                }

                return getAngleBetweenInDegree(cs3_BasisZ_4, cs3_BasisZ_1);
            }
        }
    }

    return 90;
}
/// <summary>
/// An empty id returns false. A non-empty id also returns false after a debug message, and ptInsert
/// is never written.
/// </summary>
internal static unsafe bool GetInsertPositionWithAngle(CADWrapper* a, ATL.NativeHandle* id, linBasePoint3d* ptInsert, double* angle)
{
    if (IsStringEmpty((ATL.StringData*)id))
    {
        return false;
    }
    Debug.Print("getInsertPosition() with angle-param not implemented yet!");
    return false;
}
/// <summary>
/// Parses the native id as a 32-bit integer and looks the element up in the current document. Only
/// elements with a point location succeed. A non-numeric or out-of-range id makes Convert.ToInt32
/// throw, which is caught, printed to debug output and turned into false.
/// </summary>
internal static unsafe bool GetInsertPosition(CADWrapper* a, ATL.NativeHandle* id, linBasePoint3d* ptInsert)
{
    Autodesk.Revit.DB.LocationPoint lp;

    if (IsStringEmpty((ATL.StringData*)id))
    {
        return false;
    }
    try
    {
        Autodesk.Revit.DB.ElementId id_ = new Autodesk.Revit.DB.ElementId(System.Convert.ToInt32(new string(GetString((ATL.StringData*)id))));
        if (id_ == null)
        {
            return false;
        }

        Autodesk.Revit.DB.Element elem = RevitCadWrapper.App.GetDocument().GetElement(id_);
        if (elem == null)
        {
            return false;
        }

        lp = elem.Location as Autodesk.Revit.DB.LocationPoint;
        if (lp == null)
        {
            return false;
        }

        // The Revit X goes to SetPointZ and the Revit Z goes to SetPointX. AddPointHighlight reads
        // the native point with the matching crossed order, GetPointZ into X.
        SetPointZ(ptInsert, lp.Point.X);
        SetPointY(ptInsert, lp.Point.Y);
        SetPointX(ptInsert, lp.Point.Z);
        return true;
    }
    catch (System.Exception e)
    {
        Debug.Print(e.Message);
    }

    return false;
}
internal static unsafe bool IsElementSupported(CADWrapper* a, ATL.NativeHandle* id)
{
    return true;
}
/// <summary>
/// The type test is exact, so only objects whose runtime type is exactly FabricationPart count. An
/// empty id, a missing document or an id that resolves to no element all return false.
/// </summary>
internal static unsafe bool IsFabricationElement(CADWrapper* a, ATL.NativeHandle* id)
{
    if (IsStringEmpty((ATL.StringData*)id))
    {
        return false;
    }

    Autodesk.Revit.DB.Document doc;

    doc = RevitCadWrapper.App.GetDocument();
    if (doc == null)
    {
        return false;
    }

    Autodesk.Revit.DB.Element elem;

    elem = doc.GetElement(liNear.Revit.CadWrapper.Utilities.ToElementId(new string(GetString((ATL.StringData*)id))));
    if (elem == null)
    {
        return false;
    }

    return elem.GetType() == typeof(Autodesk.Revit.DB.FabricationPart);
}
internal static unsafe int GetStatusCode(CADWrapper* a, ATL.NativeHandle* id)
{
    IsStringEmpty((ATL.StringData*)id);
    return 0;
}
/// <summary>
/// Any non-empty id receives the fixed color index 1000. The index is written only on the path that
/// returns true.
/// </summary>
internal static unsafe bool GetColorIndex(CADWrapper* a, ATL.NativeHandle* id, int* colorIdx)
{
    if (IsStringEmpty((ATL.StringData*)id))
    {
        return false;
    }

    *colorIdx = 1000;

    return true;
}
/// <summary>
/// bResetTempViewMode is passed on to RemoveHighlights, and true is returned regardless of the
/// outcome.
/// </summary>
internal static unsafe bool ClearHighlights(CADWrapper* a, bool bResetTempViewMode)
{
    liNear.Revit.CadWrapper.Framework.RemoveHighlights(RevitCadWrapper.App.m_uiApp.ActiveUIDocument, bResetTempViewMode);
    return true;
}
internal static unsafe bool GetPropertyValue(CADWrapper* a, ATL.NativeHandle* id, ATL.NativeHandle* strPropName, double* val)
{
    IsStringEmpty((ATL.StringData*)id);
    return false;
}
/// <summary>
/// The native string is passed to GetMappedParameterNames as a name. Returns true when at least one
/// mapped parameter name comes back; arr is not written.
/// </summary>
internal static unsafe bool HasMappedParameters(CADWrapper* a, ATL.NativeHandle* id, fk* arr)
{
    string bstrPropertyName = new string(GetString((ATL.StringData*)id));

    IEnumerable<string> result = liNear.Revit.Common.DataStorage.SharedParametersManager.GetMappedParameterNames(RevitCadWrapper.App.m_uiApp.ActiveUIDocument.Document, bstrPropertyName);

    return (result.Any());
}
internal static unsafe bool SetModuleElementLabel(CADWrapper* a, CADWrapper.enModuletype moduleType, ATL.NativeHandle* id, fk* arr, bool bElementIsLabel)
{
    return false;
}
/// <summary>
/// Works on the active graphical view and returns false if there is none or if temporary view
/// properties cannot be enabled in it. Setting passes the view's own id and refuses when the mode
/// is already active. Clearing passes InvalidElementId and returns true whether or not the mode was
/// on.
/// </summary>
internal static unsafe bool SetTemporaryViewMode(CADWrapper* a, bool bSet)
{
    Autodesk.Revit.DB.View graphicalView;
    Autodesk.Revit.DB.ElementId elementID;

    Autodesk.Revit.UI.UIDocument uiDoc = RevitCadWrapper.App.m_uiApp.ActiveUIDocument;
    if (uiDoc == null)
    {
        return false;
    }

    graphicalView = uiDoc.ActiveGraphicalView;
    if (graphicalView == null)
    {
        return false;
    }

    if (!graphicalView.CanEnableTemporaryViewPropertiesMode())
    {
        return false;
    }

    if (bSet)
    {
        if (graphicalView.IsInTemporaryViewMode(Autodesk.Revit.DB.TemporaryViewMode.TemporaryViewProperties))
        {
            return false;
        }

        elementID = graphicalView.Id;
    }
    else
    {
        elementID = Autodesk.Revit.DB.ElementId.InvalidElementId;
    }

    graphicalView.EnableTemporaryViewPropertiesMode(elementID);

    return true;
}
internal static unsafe void FreeStringHolder(std.ha* a)
{
    DestroyString((ATL.NativeHandle*)a);
}
/// <summary>
/// Deletes all helper visuals from the active document, then removes highlights with the temporary
/// view mode reset. This is the same call ClearHighlights makes when its flag is true.
/// </summary>
internal static unsafe void ClearAllVisuals(CADWrapper* a)
{
    Autodesk.Revit.UI.UIDocument uiDoc = RevitCadWrapper.App.m_uiApp.ActiveUIDocument;
    liNear.Revit.Common.GUI.VisualHelpers.deleteAll(uiDoc.Document);
    liNear.Revit.CadWrapper.Framework.RemoveHighlights(uiDoc, true);
}
internal static unsafe void AddPointHighlight(CADWrapper* a, linBasePoint3d* point, ATL.NativeHandle* name)
{
    Autodesk.Revit.DB.Document doc = RevitCadWrapper.App.GetDocument();
    // Native coordinates are read in crossed order, matching how GetInsertPosition writes them. A
    // new UIDocument is built around the current document rather than using the active UI
    // document.
    Autodesk.Revit.DB.XYZ xyz = new Autodesk.Revit.DB.XYZ(GetPointZ(point), GetPointY(point), GetPointX(point));
    string bstr_text = new string(GetString((ATL.StringData*)name));
    liNear.Revit.CadWrapper.Framework.AddLocationHighlight(new Autodesk.Revit.UI.UIDocument(doc), xyz, bstr_text);
}
internal static unsafe void DrawPointMarker(CADWrapper* a, linBasePoint3d* p, int* size, double angle, int color)
{
}
/// <summary>
/// Copies the native prompt into a managed string and shows it as an application notification.
/// </summary>
internal static unsafe void ShowPromptNotification(CADWrapper* a, ATL.NativeHandle* strPrompt)
{
    RevitCadWrapper.App.ShowNotification(new string(GetString((ATL.StringData*)strPrompt)));
}
internal static unsafe bool IsCadOperationSupported(CADWrapper* a)
{
    return false;
}
}
