/*
 * Implements the Revit side of a native CAD-wrapper interface as static functions on Module1 that
 * each take a CADWrapper pointer, plus managed helpers for editing label families and measuring
 * MEP connectors. Many entries return a fixed answer. The ones that do work reach the Revit
 * session through shared App state (App.m_uiApp, App.GetDocument(), App.m_strRegAppName) and the
 * static s_instanceHandle. Native string handles are turned into managed strings with
 * GetStringBuffer and, where they name elements, into ids with Utilities.ToElementId before the
 * document is queried. View queries dereference the active UI document directly, so they need a
 * running UI session with a document open.
 */
#define DEBUG

using liNear.Revit.Common;
using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using liNear.Revit.CadWrapper;
using RevitCadWrapper;
using System.Diagnostics;
using Autodesk.Revit.DB.Mechanical;

internal partial class Module1
{
    internal static unsafe void DrawLine(CADWrapper* wrapper, linBasePoint3d* pt1, linBasePoint3d* pt2,
                                    int clr, int hl)
    {
    }

    internal static unsafe void RefreshDisplay(CADWrapper* wrapper)
    {

    }

    internal static unsafe void ExportIdsToFile(CADWrapper* wrapper,
                                                     CStringArray* idArray,
                                                     NativeHandle* sFilepath)
    {
     
    }

    internal static unsafe void AddTextEntity(CADWrapper* wrapper, NativeHandle* text, NativeHandle* layer)
    {
      
    }

    internal static unsafe void ApplyCommandById(CADWrapper* wrapper,
                                                     int nID)
    {
        // The signed id is cast to uint before ShowHelpTopic receives it, together with the help
        // manager and a true flag, so a negative id wraps around; for example, -1 becomes
        // 4294967295.
        ShowHelpTopic(GetHelpManager(), (uint)nID, true);
    }

    internal static unsafe int ResolveStringCode(CADWrapper* wrapper,
                                                             char* pString)
    {
        // The result is the length that GetTextLength reports for the raw character pointer. No
        // code table or lookup is consulted here.
        return GetTextLength(pString);
    }

    internal static unsafe void ShowProjectData(CADWrapper* wrapper,
                                                CWnd* pParentWnd)
    {
        ShowProjektdaten(pParentWnd);
    }

    internal static unsafe void RegisterPickfirstDialog(CADWrapper* wrapper,
                                                     CDialog* pDialog)
    {
        // App registers the dialog to react when the pickfirst selection changes. Removal goes
        // through UnregisterPickfirstDialog with the same dialog pointer.
        App.AddDialogToReactOnPickfirstModified(pDialog);
    }

    internal static unsafe void UnregisterPickfirstDialog(CADWrapper* wrapper,
                                                     CDialog* pDialog)
    {
        App.RemoveDialogToReactOnPickfirstModified(pDialog);
    }

    internal static unsafe int ProcessWildcardMatch(CADWrapper* wrapper,
                                                        NativeHandle* sVarWcMatch,
                                                        CStringList* liste)
    {
        return 0;
    }

    /// <summary>
    /// Reports Revit as the host on every call; the wrapper pointer is not consulted.
    /// </summary>
    internal static unsafe CADWrapper.enAppExt GetAppExtension(CADWrapper* wrapper)
    {
      
        // default
      return CADWrapper.enAppExt.Revit;
    }

    /// <summary>
    /// new string(char*) copies characters up to the first null, so pRegApp must point to a
    /// null-terminated buffer. The copy is kept in App.m_strRegAppName for later readers, and the
    /// method reports success for any input.
    /// </summary>
    internal static unsafe bool SetRegAppName(CADWrapper* wrapper,
                                           char* pRegApp)
    {
      //// set string of registered application (Appext) so it's not saved in a static prop in CADWrapper
      App.m_strRegAppName = new string(pRegApp);
      
        return true;
    }

    internal static unsafe bool CheckAvailable(CADWrapper* wrapper)
    {
      return true;
    }

    /// <summary>
    /// Get the type of the CAD-Drawing (Für Revit ist es immer 3 dimensional)
    /// </summary>
    internal static unsafe CADWrapper.enDrawingType GetDrawingType(CADWrapper* wrapper)
    {
        // Revit ist immer 3-dimensional!
      return CADWrapper.enDrawingType.drawing3D;
    }

    internal static unsafe bool TryReadDrawingHeader(CADWrapper* wrapper,
                                                double* scaleFactor,
                                                ColorInfo* clrInfoArray,
                                                CStringArray* strHeader)
    {
        // No header is read, and the scale, color and string out-parameters are left untouched;
        // false tells the caller that nothing was supplied.
        return false;
    }

    internal static unsafe int GetLineWeight(CADWrapper* wrapper,
                                                   int bLW)
    {
        return 0;
    }

    internal static unsafe bool IsValidId(CADWrapper* wrapper,
                                                     NativeHandle* id)
    {
        return true;
    }

    internal static unsafe bool TryGetPointColor(CADWrapper* wrapper,
                                                 linBasePoint3d* pt,
                                                 NativeHandle* layer,
                                                 int* color,
                                                 [MarshalAs(UnmanagedType.U1)] bool bCheckLayer)
    {
        return false;
    }

    internal static unsafe double GetScaleFactor(CADWrapper* wrapper,
                                                [MarshalAs(UnmanagedType.U1)] bool bRecalc)
    {

        return 0.0;
    }

    internal static unsafe bool CheckFittingGeometry(CADWrapper* wrapper,
                                                     NativeHandle* id,
                                                     PointBuffer* arr,
                                                     [MarshalAs(UnmanagedType.U1)] bool bRinne,
                                                     double height,
                                                     double length)
    {
        return false;
    }

    internal static unsafe double GetMmToFootFactor(CADWrapper* wrapper,
                                                    [MarshalAs(UnmanagedType.U1)] bool bForceInit)
    {
        // Revit stores lengths in feet, and one foot is 304.8 mm, so the factor is 1/304.8. For
        // example, 1000 mm × 0.003280839895013123 ≈ 3.2808 ft. Because the value is a constant,
        // bForceInit does not change the result.
        return 0.003280839895013123;
    }

    internal static unsafe int GetDefaultMode(CADWrapper* wrapper)
    {
        return 1;
    }

    internal static unsafe bool ContainsLayerName(CADWrapper* wrapper,
                                                  CStringList* strLayerNames,
                                                  char* pszIdentifier)
    {
        return false;
    }

    internal static unsafe void DrawRingSegment(CADWrapper* wrapper,
                                                [MarshalAs(UnmanagedType.U1)] bool bRing,
                                                PointBuffer* ptLeft,
                                                PointBuffer* ptRight)
    {
    }

    internal static unsafe void SelectByLayerFilter(CADWrapper* wrapper,
                                                    double* tol,
                                                    CStringList* strLayerFilter)
    {
    }

    internal static unsafe void PlaceLabelAt(CADWrapper* wrapper,
                                             NativeHandle* id,
                                             linBasePoint3d* ptLabel)
    {
    }

    internal static unsafe bool RemoveAutoLayers(CADWrapper* wrapper,
                                            CADWrapper.enModuletype eRohrnetz,
                                                     CStringList* strAutoLayerList,
                                                     [MarshalAs(UnmanagedType.U1)] bool bRemoveAll)
    {

      return false;
    }

    internal static unsafe bool FamilyExistsByName(CADWrapper* wrapper, NativeHandle* labelname)
    {

       
        
        // The native handle is read as StringData so that its character buffer can be copied into
        // a managed string for comparison.
        string strComponentFamily = new string(GetStringBuffer((StringData*)labelname));
        var fec = new FilteredElementCollector(App.GetDocument());

        // Restricting the collector to the Family class matches loaded family definitions, not
        // their types or placed instances.
        fec.WherePasses(new ElementClassFilter(typeof(Family)));

        foreach (var element in fec)
        {
            // The comparison is exact and case-sensitive. The first family with a matching Name
            // ends the scan with true, and a collector that runs out gives false.
            if (element.Name == strComponentFamily)
            {
                return true;
            }
        }
        return false;
      
    }

    internal static unsafe void SyncCoordinateSystems(CADWrapper* wrapper,
                                          linBasePlane3d* actUCS,
                                          linBasePlane3d* actViewportCS)
    {

       
    }

    /// <summary>
    /// Checks if the label-file of the given CString is already created.
    /// </summary>
    internal static bool labelFileAlreadyCreated()
    {

        return false;
    }

    /// <summary>
    /// adds parameter to the label family.
    /// </summary>
    /// <param name="familydoc">new created label family</param>
    /// <param name="familymanager">state of the family which is changing</param>
    /// <param name="defFile">stores corresponding parameter</param>
    /// <param name="pStrAttribute">the parameter which needs to be added</param>
    internal static bool addParameterToLabelFamily(Document familydoc, FamilyManager familymanager, DefinitionFile defFile, string pStrAttribute)
    {
        // Any null argument gives false before the shared parameter file is read.
        if (familymanager == null || defFile == null || pStrAttribute == null || familydoc == null)
            return false;
        ExternalDefinition specificDefinition = null;
        // Groups are scanned in file order, and the first definition whose Name equals
        // pStrAttribute exactly wins. The inner break leaves only one group, so the check after
        // the inner loop is what also stops the outer loop.
        foreach (DefinitionGroup group in defFile.Groups)
        {
            if (group == null) continue;
            foreach (ExternalDefinition definition in group.Definitions)
            {
                if (definition.Name == pStrAttribute)
                {
                    specificDefinition = definition;
                    break;
                }
            }
            if (specificDefinition != null) break;
        }


        if (specificDefinition == null)
        {
            // Debug.Write is conditional on the DEBUG symbol, which the #define at the top of this
            // file sets, so these messages are compiled in whatever the build configuration.
            Debug.Write("Keine Definition!\r\n");
            return false;
        }

        // The parameter is added as an instance parameter (third argument true) under the General
        // group. This call and the Regenerate below change the family document, so the caller must
        // have a transaction open on familydoc.
        var newparameter = familymanager.AddParameter(specificDefinition, GroupTypeId.General, true);
        if (newparameter == null)
        {
            Debug.Write("Neuer Parameter wurde NICHT erstellt!\r\n");
            return false;
        }

        familydoc.Regenerate();

        return true;
    }

    /// <summary>
    /// Get new family path
    /// </summary>
    internal static unsafe string getNewFamilyPath([MarshalAs(UnmanagedType.U1)] bool bRechts, LabelAttributes* labelAttrList)
    {
        // The folder lies next to the executing assembly. For an assembly in folder X the result
        // is X/Rohrnetz Heating/User-standards/LabelsRevit/2017/ with a trailing separator, so a
        // file name can be appended by plain string concatenation. Neither argument changes the
        // result.
        return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Module1).Assembly.Location),
            "Rohrnetz Heating", "User-standards", "LabelsRevit", "2017") + System.IO.Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Gets the new family name
    /// </summary>
    internal static unsafe string getNewFamilyName([MarshalAs(UnmanagedType.U1)] bool bRechts, LabelAttributes* labelAttrList)
    {
        // Every call yields the same literal name, whatever the side flag and the label
        // attributes.
        return "LIN_HT_LABELTEMPLATE_changed";
    }

    /// <summary>
    /// Changes the text of the first text element in the label family.
    /// </summary>
    internal static bool changeTextelementName(Document familydoc, string pStrNewTextelementName)
    {
        if (pStrNewTextelementName == null || familydoc == null)
            return false;
        
        TextElement specificTextelement = null;
        // The first non-null TextElement in collector order is taken. With several text elements
        // in the family, the collector decides which one is renamed, not their place in the label.
        foreach (TextElement te in new FilteredElementCollector(familydoc).OfClass(typeof(TextElement)))
        {
            if (te == null) continue;
            specificTextelement = te;
            break;
        }

        if (specificTextelement == null)
        {
            return false;
        }

        // Setting Text changes the family document, so a transaction must be open. The method
        // gives false only for null input or for a family without any text element.
        specificTextelement.Text = pStrNewTextelementName;
        return true;
    }

    internal static unsafe bool IsActiveViewPlan(CADWrapper* wrapper)
    {

        // The result is true only when the active graphical view is a 3D view; plans, sections and
        // sheets give false. ActiveUIDocument is used without a null check, so a document must be
        // open.
        var view3D = App.m_uiApp.ActiveUIDocument.ActiveGraphicalView;
        return view3D.ViewType == ViewType.ThreeD;
    }

    internal static unsafe bool IsActiveViewLocked(CADWrapper* wrapper)
    {


        // Any view that is not a View3D, plan views included, is reported as locked. For 3D views,
        // the view's own IsLocked flag decides.
        var view3D = App.m_uiApp.ActiveUIDocument.ActiveGraphicalView as View3D;
        if (view3D == null)
        {
            return true;
        }
        return view3D.IsLocked;
    }


    internal static unsafe bool TryFindNode(CADWrapper* wrapper,
                                                 NativeHandle* sObjId,
                                                 CNode** pNode)
    {
        return false;
    }

    internal static unsafe bool RemoveNode(CADWrapper* wrapper,
                                        NativeHandle* sObjId,
                                        CNode* pNode)
    {
       
        return false;
    }


    internal static unsafe bool TryReadArbData(CADWrapper* wrapper,
                                                 NativeHandle* id,
                                                 linArbData.enWhat what,
                                                 void* value)
    {
        return false;
    }

    internal static unsafe bool TryWriteArbData(CADWrapper* wrapper,
                                                 NativeHandle* id,
                                                 linArbData.enWhat what,
                                                 void* value)
    {
        return false;
      
    }


    internal static unsafe bool InsertBlockFromPath(CADWrapper* wrapper,
                                            NativeHandle* strBlockPathName,
                                            double* scaleFactor,
                                            NativeHandle* strNewId)
    {
       
        return true;
    }

    internal static unsafe bool RenameBlockReference(CADWrapper* wrapper,
                                       NativeHandle* id,
                                       NativeHandle* strBlockPathName,
                                       NativeHandle* strNewId)
    {

       return true;
    }

    internal static unsafe bool InsertBlockAt(CADWrapper* wrapper,
                                            NativeHandle* strId,
                                            linBasePoint3d* pInsert,
                                            linBaseVector3d* vecNormal,
                                            double* rotation)
    {

        return false;
    }

    internal static unsafe bool CalculateBlockOrientation(CADWrapper* wrapper,
                                        linBasePoint3d* pBase,
                                        linBaseVector3d* vNormal,
                                        double* rotation,
                                        linBaseVector3d* vDir)
    {
       
        return false;
    }

    internal static double getAngleOfElbow(Element element, XYZ zDirectionConn1, XYZ zDirectionConn2)
    {
        // Any null argument yields -1 without the fitting being measured.
        if (element != null && zDirectionConn1 != null && zDirectionConn2 != null)
        {
            var angle = getFittingAngleInDegree(element);
            // The angle comes from getFittingAngleInDegree. Both 0 and 180 are mapped to -1, so
            // callers get -1 for bad input and for those two angles alike, while any other value,
            // for example 90, is passed through unchanged.
            if (angle != 0 && angle != 180)
                return angle;
            else 
                return -1;
        }
        return -1;
    }

    /// <summary>
    /// Check if the given element has the given SpecType
    /// </summary>
    /// <param name="definition">The parameter definition.</param>
    /// <param name="specTypeId">The spec type id.</param>
    /// <returns>True if it has</returns>
    internal static bool HasSpecType(Definition definition, ForgeTypeId specTypeId)
    {
        // The definition's data type is compared with the spec id by ForgeTypeId equality.
        // definition is dereferenced directly, so it must not be null.
        return definition.GetDataType() == specTypeId;
    }

    internal static double GetConnectorHalfSize(Connector conn)
    {
        // Round connectors report Radius. Every other profile is sized by half its Width and
        // Height is ignored; for example, a 0.4 by 0.2 ft rectangular connector gives 0.2.
        if (conn.Shape == ConnectorProfileType.Round)
        {
            return conn.Radius;
        }

        return conn.Width * 0.5;
    }

    internal static bool AreConnectorsAligned(ref Connector conn1,
                                      ref Connector conn2,
                                      ref Connector conn3)
    {
        // Each pair of connector Z axes is compared with IsAlmostEqualTo, and the first pair that
        // matches returns true. Opposite directions do not count: (0,0,1) against (0,0,-1) is no
        // match. The ref parameters are only read.
        XYZ direction1 = conn1.CoordinateSystem.BasisZ;
        XYZ direction2 = conn2.CoordinateSystem.BasisZ;
        if (direction1.IsAlmostEqualTo(direction2))
        {
            return true;
        }

        direction1 = conn1.CoordinateSystem.BasisZ;
        XYZ direction3 = conn3.CoordinateSystem.BasisZ;
        if (direction1.IsAlmostEqualTo(direction3))
        {
            return true;
        }

        direction1 = conn2.CoordinateSystem.BasisZ;
        XYZ direction3b = conn3.CoordinateSystem.BasisZ;
        if (direction1.IsAlmostEqualTo(direction3b))
        {
            return true;
        }

        return false;
    }

    internal static double GetConnectorOuterRadius(Connector conn)
    {
        // Uses the same rule as GetConnectorHalfSize: Radius for round profiles, half the Width
        // otherwise.
        if (conn.Shape == ConnectorProfileType.Round)
        {
            return conn.Radius;
        }

        return conn.Width * 0.5;
    }

    internal static double GetConnectorDistance(Connector conn1,
                                            Connector conn2)
    {
        XYZ direction = conn1.CoordinateSystem.BasisZ;

        Autodesk.Revit.DB.XYZ pt1 = conn1.Origin;
        Autodesk.Revit.DB.XYZ pt2 = conn2.Origin;
        // The offset between the two origins is projected onto conn1's Z axis, a unit vector, and
        // made positive, so only the distance along conn1's facing direction counts. For example,
        // conn1 at (0,0,0) facing +X and conn2 at (3,4,0) give 3, and the sideways offset of 4 is
        // ignored.
        return System.Math.Abs(direction.DotProduct(pt2 - pt1));
    }

    internal static double GetConnectorClearance(Connector conn1,
                                            Connector conn2)
    {
        double radius;

        // conn2's half size is taken the same way as in GetConnectorHalfSize.
        if (conn2.Shape == ConnectorProfileType.Round)
        {
            radius = conn2.Radius;
        }
        else
        {
            radius = conn2.Width * 0.5;
        }

        XYZ direction = conn1.CoordinateSystem.BasisZ;
        
        Autodesk.Revit.DB.XYZ pt1 = conn1.Origin;
        Autodesk.Revit.DB.XYZ pt2 = conn2.Origin;
        var pt2pt1 = pt2 - pt1;

        
        // The result is the axial distance minus conn2's half size. For example, an axial distance
        // of 3 and a round conn2 of radius 0.5 give 2.5. The result is negative when the half size
        // exceeds the axial distance.
        return System.Math.Abs(direction.DotProduct(pt2pt1)) - radius;
    }

    internal static unsafe bool IsPositionValid(CADWrapper* wrapper,
                                                         NativeHandle* id,
                                                         PointBuffer* ansPos)
    {
        
        return true;
    }
    
    /// <summary>
    /// Gets the negated view direction of the active view.
    /// </summary>
    /// <param name="wrapper">The CADWrapper</param>
    /// <param name="vecView">The resulting vector.</param>
    internal static unsafe void SetViewDirectionFromActive(CADWrapper* wrapper,
                                              linBaseVector3d* vecView)
    {
        // ActiveView is read here, not ActiveGraphicalView as in the other view queries.
        var originVwDir = App.m_uiApp.ActiveUIDocument.ActiveView.ViewDirection;
        
        SetVectorComponents(vecView, originVwDir.X, originVwDir.Y, originVwDir.Z);
        // The components are first copied into the native vector and then negated in place, so a
        // view direction of (0,0,1) arrives as (0,0,-1).
        NegateVector(vecView);
    }

    /// <summary>
    /// Gets main window of the Revit Application.
    /// </summary>
    /// <param name="wrapper">The CADWrapper</param>
    /// <returns>Main window</returns>
    internal static unsafe CWnd* GetMainWindow(CADWrapper* wrapper)
    {
            
        // When there is no UI application, or Revit reports a zero main window handle, the window
        // comes from MFC's AfxGetMainWnd instead.
        if (App.m_uiApp != null)
        {
            // The IntPtr handle is reinterpreted as a native HWND so that GetWindowFromHandle can
            // map it to a CWnd.
            var mainWindowPtr = (HWND__*)App.m_uiApp.MainWindowHandle.ToPointer();
            if (mainWindowPtr != null)
            {
                return GetWindowFromHandle(mainWindowPtr);
            }
        }
        return AfxGetMainWnd();
    }

    /// <summary>
    /// Gets the instance of the current application.
    /// </summary>
    /// <param name="wrapper">The CADWrapper</param>
    internal static unsafe HINSTANCE__* GetInstanceHandle(CADWrapper* wrapper)
    {
        // The handle is whatever value was stored in the static s_instanceHandle before this call.
        return s_instanceHandle;
    }

    /// <summary>
    /// Navigates to the reports tab.
    /// </summary>
    /// <param name="wrapper">The CADWrapper</param>
    internal static unsafe void ShowReportsTab(CADWrapper* wrapper)
    {
        liNear.Revit.CadWrapper.Framework.NavigateToReportsTab();
    }

    /// <summary>
    /// Gets the level number
    /// </summary>
    /// <param name="wrapper">The CADWrapper</param>
    /// <param name="geschossId">The id</param>
    internal static unsafe int CountLevelsBelow(CADWrapper* wrapper,
                                                        NativeHandle* geschossId)
    {
        var document = App.GetDocument();
        if (document == null)
        {
            // -1 marks a missing document, and also an id that does not resolve to a Level, which
            // keeps failure apart from a valid count of 0.
            return -1;
        }

        var collector = new FilteredElementCollector(document);

        // Only level instances are collected, because WhereElementIsNotElementType excludes level
        // types.
        collector.OfCategory(BuiltInCategory.OST_Levels).WhereElementIsNotElementType();

        int counter = 0;
        // The native handle holds the element id as text, which Utilities.ToElementId converts
        // before the lookup.
        var idToFind = Utilities.ToElementId(new string(GetStringBuffer((StringData*)geschossId)));
        var levelToFind = document.GetElement(idToFind) as Level;
        if (levelToFind == null)
        {
            return -1;
        }
        foreach (Level e in collector)
        {
            if (e == null) continue;
            var param = e.get_Parameter(BuiltInParameter.LEVEL_IS_BUILDING_STORY);

            // A level counts when its Building Story flag is nonzero and its elevation is strictly
            // lower than the target's. For example, story levels at 0, 3 and 6 with the target at
            // 6 give 2. The target itself, levels at an equal elevation and non-story levels below
            // are not counted.
            if (param != null && param.AsInteger() != 0 && e.Elevation < levelToFind.Elevation)
            {
                counter++;
            }
        }

        return counter;
    }

    internal static unsafe double GetPipeLengthInRoom(CADWrapper* wrapper,
                                                    NativeHandle* elementId,
                                                     NativeHandle* roomId)
    {
        // Every guard below returns 0.0, so a failed lookup cannot be told apart from a pipe that
        // lies outside the space.
        var document = App.GetDocument();
        if (document == null)
        {
            return 0.0;
        }

        var eidLine = Utilities.ToElementId(new string(GetStringBuffer((StringData*)elementId)));

        // A null result from Utilities.ToElementId is treated as an unusable id string.
        if (eidLine == null)
        {
            // @String invalid
            return 0.0;
        }

        var element = document.GetElement(eidLine);
        if (element == null)
        {
            // Not existing
            return 0.0;
        }

        var mepCurve = element as MEPCurve;

        // Pipes, ducts and other MEPCurve elements pass this check; any other element type ends
        // here with 0.0.
        if (mepCurve == null)
        {
            // Not a MEPCurve
            return 0.0;
        }

        var eidSpace = Utilities.ToElementId(new string(GetStringBuffer((StringData*)roomId)));

        if (eidSpace == null)
        {
            // @String invalid
            return 0.0;
        }

        // The second id must name a mechanical Space. An architectural Room is not a Space, so its
        // id gives 0.0.
        var space = document.GetElement(eidSpace) as Space;
        if (space == null)
        {
            // Not a Mechanical.Space
            return 0.0;
        }

        // A space with zero volume returns 0.0 before the geometry calculation runs.
        if (space.Volume == 0.0)
        {
            // No volume
            return 0.0;
        }

        var opt = new SpatialElementGeometryCalculator(document);
        // SpatialElementGeometryCalculator builds the space's solid, and GetGeometry returns it as
        // a Solid that the pipe's curve can be intersected with.
        var geometryElement = opt.CalculateSpatialElementGeometry(space).GetGeometry();

        if (geometryElement == null)
        {
            // no geometry info
            return 0.0;
        }

        var lineLocation = mepCurve.Location as LocationCurve;
        // Only elements placed along a curve have a LocationCurve; any other location gives 0.0.
        if (lineLocation == null)
        {
            return 0.0;
        }

        var lineCurve = lineLocation.Curve;
        var options = new SolidCurveIntersectionOptions();
        var intersection = geometryElement.IntersectWithCurve(lineCurve, options);

        var ans = 0.0;

        // The pipe's location curve is intersected with the space solid, and the lengths of the
        // returned segments are summed in feet. For example, a pipe crossing a space with 4 ft
        // inside gives 4.0, and a pipe that passes through twice gets both pieces added together.
        foreach (Curve curve in intersection)
        {
            ans += curve.Length;
        }

        return ans;
    }

    internal static unsafe bool IsNameValid(CADWrapper* wrapper,
                                                         char* pszName)
    {
        
        // Every name is reported invalid, whatever pszName holds.
        return false;
    }

    internal static unsafe CNode* CreateNode(CADWrapper* wrapper,
                                                   char* pszName,
                                                   CNode* pPar,
                                                   [MarshalAs(UnmanagedType.U1)] bool bMessage)
    {
       
      // A null CNode pointer is returned, so callers must check for null before dereferencing the
      // result.
      return null;

    }
}
