/*
 * Static helpers for Revit MEP elements: category lists for collectors, resolving an element's
 * system name, measuring pairs of end connectors, locating a solid fill pattern, and thin
 * native-style shims for memory copy, file deletion and rounding. Most results come back through
 * pointer out-parameters, so callers must pass valid storage. GetConnectorManager gives
 * TryGetConnectorPair its connectors. MeasureConnectorOffsets hands its geometry to
 * GetMaxOffsetAngle, which calls GetAngleToPlane once per local axis. GetSystemName tries several
 * sources in turn and can call itself on a connected fabrication part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using liNear.Revit.Common;
using liNear.Revit.Common.DataStorage;

internal partial class Module1
{
    internal static unsafe void SyncContainerBases(std._Container_base0* a, std._Container_base0* A_0)
    {
    }

    internal static unsafe void AttachAllocator(std._Container_base0* a, std._Fake_allocator* A_0)
    {
    }

    /// <summary>
    /// Hands back the same pointer it receives, unchanged.
    /// </summary>
    internal static unsafe NativeHandle* PassNativeString(NativeHandle* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards to the Win32 DeleteFileW and returns its result unchanged: nonzero on success, zero
    /// on failure.
    /// </summary>
    internal static unsafe int DeleteFile(char* lpFileName)
    {
        return DeleteFileW(lpFileName);
    }

    /// <summary>
    /// Validates the arguments, then copies with memmove, so overlapping source and destination
    /// ranges are allowed. Returns 0 on success or the error code it also writes to errno.
    /// </summary>
    internal static unsafe int SafeMemoryCopy(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        // A zero-length copy succeeds before any null check, so null pointers are accepted when
        // there is nothing to copy.
        if (_SourceSize == 0UL)
        {
            return 0;
        }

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

        // Checked only after both pointers are known non-null. For example, a destination size of
        // 8 with a source size of 16 gives 34 and copies nothing.
        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }

        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    /// <summary>
    /// The flag is read through its pointer. When it is set, elements come from the user's
    /// selection and the prompt is used; otherwise a collector applies the system filter. The
    /// element filter is passed on in both cases.
    /// </summary>
    internal static unsafe IList<Element> SelectElementsByMode(Document doc, bool* bSelectionManually, CStringList* systemFilter,
        CStringList* elementFilter, NativeHandle* strPrompt)
    {
        if (*bSelectionManually)
        {
            return GetElementsFromSelection(doc, elementFilter, strPrompt);
        }

        return GetElementsFromCollector(doc, systemFilter, elementFilter);
    }

    /// <summary>
    /// Builds a fresh list on every call, so callers may modify it. Seven named categories and one
    /// numeric id are always added.
    /// </summary>
    internal static unsafe List<BuiltInCategory> GetDefaultCategories()
    {
        List<BuiltInCategory> list = new List<BuiltInCategory>();
        list.Add(BuiltInCategory.OST_DuctAccessory);
        list.Add(BuiltInCategory.OST_DuctFitting);
        list.Add(BuiltInCategory.OST_DuctTerminal);
        list.Add(BuiltInCategory.OST_MechanicalEquipment);
        list.Add(BuiltInCategory.OST_PipeAccessory);
        list.Add(BuiltInCategory.OST_PipeFitting);
        list.Add(BuiltInCategory.OST_PlumbingFixtures);
        list.Add((BuiltInCategory)(-2008234));
        // An extra numeric category is added only when the option flag is set, giving nine entries
        // instead of eight.
        if (IsFlagSet(optionFlag) != 0)
        {
            list.Add((BuiltInCategory)(-2008193));
        }

        return list;
    }

    /// <summary>
    /// Returns three categories: one numeric id, then duct curves and pipe curves.
    /// </summary>
    internal static List<BuiltInCategory> GetSecondaryCategories()
    {
        List<BuiltInCategory> list = new List<BuiltInCategory>();
        list.Add((BuiltInCategory)(-2008132));
        list.Add(BuiltInCategory.OST_DuctCurves);
        list.Add(BuiltInCategory.OST_PipeCurves);
        return list;
    }

    /// <summary>
    /// Returns only the flexible duct and flexible pipe curve categories.
    /// </summary>
    internal static List<BuiltInCategory> GetTertiaryCategories()
    {
        List<BuiltInCategory> list = new List<BuiltInCategory>();
        list.Add(BuiltInCategory.OST_FlexDuctCurves);
        list.Add(BuiltInCategory.OST_FlexPipeCurves);
        return list;
    }

    internal static List<BuiltInCategory> GetSingleCategory()
    {
        List<BuiltInCategory> list = new List<BuiltInCategory>();
        list.Add((BuiltInCategory)(-2003600));
        return list;
    }

    /// <summary>
    /// Fourteen categories covering both the duct and the pipe side. Some are given as raw numeric
    /// ids cast to BuiltInCategory.
    /// </summary>
    internal static List<BuiltInCategory> GetAllCategories()
    {
        List<BuiltInCategory> list = new List<BuiltInCategory>();
        list.Add(BuiltInCategory.OST_FlexDuctCurves);
        list.Add(BuiltInCategory.OST_DuctCurves);
        list.Add(BuiltInCategory.OST_DuctFitting);
        list.Add(BuiltInCategory.OST_MechanicalEquipment);
        list.Add(BuiltInCategory.OST_DuctAccessory);
        list.Add((BuiltInCategory)(-2008193));
        list.Add(BuiltInCategory.OST_FlexPipeCurves);
        list.Add(BuiltInCategory.OST_PipeCurves);
        list.Add((BuiltInCategory)(-2008208));
        list.Add(BuiltInCategory.OST_PipeFitting);
        list.Add((BuiltInCategory)(-2008161));
        list.Add(BuiltInCategory.OST_PipeAccessory);
        list.Add(BuiltInCategory.OST_PlumbingFixtures);
        list.Add((BuiltInCategory)(-2008234));
        return list;
    }

    /// <summary>
    /// Fourteen categories, all given as raw numeric ids.
    /// </summary>
    internal static List<BuiltInCategory> GetDetailCategories()
    {
        List<BuiltInCategory> list = new List<BuiltInCategory>();
        list.Add((BuiltInCategory)(-2008123));
        list.Add((BuiltInCategory)(-2008063));
        list.Add((BuiltInCategory)(-2008067));
        list.Add((BuiltInCategory)(-2008198));
        list.Add((BuiltInCategory)(-2008065));
        list.Add((BuiltInCategory)(-2008124));
        list.Add((BuiltInCategory)(-2008068));
        list.Add((BuiltInCategory)(-2008064));
        list.Add((BuiltInCategory)(-2008220));
        list.Add((BuiltInCategory)(-2008122));
        list.Add((BuiltInCategory)(-2008221));
        list.Add((BuiltInCategory)(-2008071));
        list.Add((BuiltInCategory)(-2008070));
        list.Add((BuiltInCategory)(-2008073));
        return list;
    }

    /// <summary>
    /// Tries each source in a fixed order and returns the first hit, or "" when none applies. Each
    /// stage swallows its own exceptions, so a failure only moves on to the next stage.
    /// </summary>
    internal static string GetSystemName(Element elm)
    {
        Document document = elm.Document;
        try
        {
            // The parameter's element id must resolve to a PipingSystemType; any other element
            // type falls through to the mechanical check.
            Parameter parameter = elm.get_Parameter((BuiltInParameter)(-1140334));
            if (parameter != null &&
                document.GetElement(parameter.AsElementId()) is PipingSystemType pipingSystemType)
            {
                return pipingSystemType.Name;
            }
        }
        catch (Exception)
        {
        }

        try
        {
            Parameter parameter2 = elm.get_Parameter((BuiltInParameter)(-1140333));
            if (parameter2 != null &&
                document.GetElement(parameter2.AsElementId()) is MechanicalSystemType mechanicalSystemType)
            {
                return mechanicalSystemType.Name;
            }
        }
        catch (Exception)
        {
        }

        // For a family instance, the system type names of all connectors that have a system are
        // joined, each followed by ";". For example, two such connectors give "Supply;Return;".
        try
        {
            string text2 = null;
            object obj2;
            if (elm is FamilyInstance familyInstance)
            {
                if (familyInstance.MEPModel != null && familyInstance.MEPModel.ConnectorManager != null)
                {
                    IEnumerator enumerator = familyInstance.MEPModel.ConnectorManager.Connectors.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            Connector connector = (Connector)enumerator.Current;
                            // A connector with no system is followed through its references. The
                            // first reference owned by exactly a FabricationPart ends the whole
                            // search with that part's name, even if names were already collected.
                            if (connector.MEPSystem == null)
                            {
                                IEnumerator enumerator2 = connector.AllRefs.GetEnumerator();
                                try
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        Connector connector2 = (Connector)enumerator2.Current;
                                        if (connector2.Owner != null &&
                                            connector2.Owner.GetType() == typeof(FabricationPart))
                                        {
                                            return GetSystemName(connector2.Owner);
                                        }
                                    }
                                }
                                finally
                                {
                                    obj2 = enumerator2;
                                    if (obj2 is IDisposable)
                                    {
                                        ((IDisposable)obj2).Dispose();
                                    }
                                }
                            }
                            else
                            {
                                // A system type id that resolves to no element adds nothing to the
                                // collected text.
                                Element element = document.GetElement(connector.MEPSystem.GetTypeId());
                                if (element == null)
                                {
                                    continue;
                                }

                                text2 = text2 + element.Name + ";";
                            }
                        }
                    }
                    finally
                    {
                        obj2 = enumerator;
                        if (obj2 is IDisposable)
                        {
                            ((IDisposable)obj2).Dispose();
                        }
                    }
                }
            }

            // text2 stays null when no connector contributed a name, and the next stage runs.
            if (text2 != null)
            {
                return text2;
            }
        }
        catch (Exception)
        {
        }

        try
        {
            // An exact type match is used, so FabricationPart subclasses are skipped. The value is
            // looked up in the application's document by the element id string.
            if (elm.GetType() == typeof(FabricationPart))
            {
                string value = null;
                if (
                    SharedParametersManager.TryGetParameterValue(RevitCadWrapper.App.GetDocument(), elm.Id.ToString(),
                        "LIN_FABRICATION_SYSTEM", ref value))
                {
                    return value;
                }
            }
        }
        catch (Exception)
        {
        }

        return "";
    }

    /// <summary>
    /// Rounds half up by scaling with a power of ten. For 1.236 and 2 decimals, 123.6 + 0.5 floors
    /// to 124, giving 1.24. Because Floor is used, -1.5 with 0 decimals gives -1.
    /// </summary>
    internal static unsafe double RoundToDecimals(double* value, int* nachkommastellen)
    {
        double num = Math.Pow(10.0, *nachkommastellen);
        return Math.Floor(*value * num + 0.5) / num;
    }

    internal static unsafe void ShowError(CException* e)
    {
        // Displays the text obtained from GetExceptionMessage in a WPF message box.
        System.Windows.MessageBox.Show(GetExceptionMessage(e));
    }

    /// <summary>
    /// Picks the first two End connectors, orders them, and reports the half-extents of each in
    /// internal units. Returns true only when the pair is coaxial-parallel and its sizes differ.
    /// </summary>
    internal static unsafe bool TryGetConnectorPair(Element element, Connector* conn1, Connector* conn2,
        double* referenceValueInXConn1, double* referenceValueInYConn1, double* referenceValueInXConn2,
        double* referenceValueInYConn2)
    {
        // The connector outputs are left untouched on the two early exits; they are cleared only
        // once a connector manager exists.
        if (element == null)
        {
            return false;
        }

        ConnectorManager connectorManager = GetConnectorManager(element);
        if (connectorManager == null)
        {
            return false;
        }

        *conn1 = null;
        *conn2 = null;
        IEnumerator enumerator = connectorManager.Connectors.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                Connector connector = (Connector)enumerator.Current;
                // Only End connectors count, and scanning stops at the second one, so any later
                // End connectors are ignored.
                if (connector != null && connector.ConnectorType == ConnectorType.End)
                {
                    if (*conn1 == null)
                    {
                        *conn1 = connector;
                    }
                    else
                    {
                        *conn2 = connector;
                        break;
                    }
                }
            }
        }
        finally
        {
            object obj = enumerator;
            if (obj is IDisposable)
            {
                ((IDisposable)obj).Dispose();
            }
        }

        Connector val = *conn1;
        if (val != null && *conn2 != null)
        {
            // Ordering rule: a non-round connector goes first when paired with a round one. An
            // oval is placed after a rectangular one, and of two rectangles the wider one comes
            // first, with height deciding ties. For example, 300x200 against 400x200 is swapped so
            // 400x200 is conn1.
            if (val.Shape == ConnectorProfileType.Round &&
                (*conn2).Shape != ConnectorProfileType.Round)
            {
                *conn1 = *conn2;
                *conn2 = val;
            }
            else if (((*conn1).Shape == ConnectorProfileType.Oval &&
                      (*conn2).Shape == ConnectorProfileType.Rectangular) ||
                     ((*conn1).Shape == ConnectorProfileType.Rectangular &&
                      (*conn2).Shape == ConnectorProfileType.Rectangular &&
                      ((*conn1).Width < (*conn2).Width ||
                       ((*conn1).Width == (*conn2).Width &&
                        (*conn1).Height < (*conn2).Height))))
            {
                Connector val2 = *conn1;
                *conn1 = *conn2;
                *conn2 = val2;
            }

            XYZ coordinateSystemZ = (*conn1).CoordinateSystem.BasisZ;
            XYZ basisZ = (*conn2).CoordinateSystem.BasisZ;
            double num = coordinateSystemZ.DotProduct(basisZ);
            // The connector axes must be parallel or antiparallel: |dot| must be within 1e-9 of 1.
            // Otherwise the pair is rejected.
            if (Math.Abs(Math.Abs(num) - 1.0) > 1e-9)
            {
                return false;
            }

            // A round connector reports its radius on both axes; the other shapes report half
            // width on X and half height on Y.
            if ((*conn1).Shape == ConnectorProfileType.Round)
            {
                *referenceValueInXConn1 = (*conn1).Radius;
                *referenceValueInYConn1 = (*conn1).Radius;
            }
            else
            {
                *referenceValueInXConn1 = (*conn1).Width * 0.5;
                *referenceValueInYConn1 = (*conn1).Height * 0.5;
            }

            if ((*conn2).Shape == ConnectorProfileType.Round)
            {
                *referenceValueInXConn2 = (*conn2).Radius;
                *referenceValueInYConn2 = (*conn2).Radius;
            }
            else
            {
                *referenceValueInXConn2 = (*conn2).Width * 0.5;
                *referenceValueInYConn2 = (*conn2).Height * 0.5;
            }

            // Equal half-extents on both axes mean no size change, so the pair is rejected. For
            // example, 400x200 against 300x200 gives 200/100 versus 150/100 and returns true.
            if (*referenceValueInXConn1 == *referenceValueInXConn2 && *referenceValueInYConn1 == *referenceValueInYConn2)
            {
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Any null input returns without writing the outputs.
    /// </summary>
    internal static unsafe void ComputeOppositeLeg(XYZ connOrigin, XYZ edgePointConn, XYZ mainDirection,
        XYZ coordinateSystemZ, XYZ perpendicularDirection, double referenceValueConn2, double* gegenkathete,
        XYZ* ankathetenVektor)
    {
        if (connOrigin == null || edgePointConn == null || mainDirection == null || coordinateSystemZ == null ||
            perpendicularDirection == null)
        {
            return;
        }

        double num = 1.0;
        // The point from GetIntersectionLineWithPlane, with conn's axis as both direction and
        // normal, serves as the foot point for both legs.
        XYZ intersectionLineWithPlane =
            SimpleLinearAlgebra.GetIntersectionLineWithPlane(connOrigin, coordinateSystemZ, edgePointConn,
                coordinateSystemZ);
        // A vector already supplied by the caller is kept; it is only computed when the slot is
        // null.
        if (*ankathetenVektor == null)
        {
            *ankathetenVektor = intersectionLineWithPlane - edgePointConn;
        }

        XYZ xYZ = SimpleLinearAlgebra.GetIntersectionLineWithPlane(connOrigin, perpendicularDirection,
            intersectionLineWithPlane, perpendicularDirection) - connOrigin;
        // The measured leg counts as negative when it points against mainDirection. With a
        // reference of 0.5 and a leg length of 0.2, the result is 0.3 along the direction and 0.7
        // against it.
        if (xYZ.Normalize().IsAlmostEqualTo(mainDirection.Negate()))
        {
            num = -1.0;
        }

        *gegenkathete = referenceValueConn2 - xYZ.GetLength() * num;
    }

    /// <summary>
    /// Measures two end connectors of a family instance: the axial distance in mm, the edge offset
    /// dE in mm, and the larger offset angle in degrees. Returns false for non-parallel axes, a
    /// missing or coincident intersection, or an offset in both local axes.
    /// </summary>
    internal static unsafe bool MeasureConnectorOffsets(FamilyInstance element, Connector* conn1,
        Connector* conn2, double* distanceBetweenConnectorsInDuctDirection_mm, double* dE, double* offsetAngle_degree)
    {
        if (element != null && element.MEPModel != null && element.MEPModel.ConnectorManager != null &&
            element.MEPModel.ConnectorManager.Connectors != null)
        {
            *conn1 = null;
            *conn2 = null;
            IEnumerator enumerator = element.MEPModel.ConnectorManager.Connectors.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Connector val = (Connector)enumerator.Current;
                    if (val != null && val.ConnectorType == ConnectorType.End)
                    {
                        if (*conn1 == null)
                        {
                            *conn1 = val;
                        }
                        else
                        {
                            *conn2 = val;
                            break;
                        }
                    }
                }
            }
            finally
            {
                object obj = enumerator;
                if (obj is IDisposable)
                {
                    ((IDisposable)obj).Dispose();
                }
            }

            Connector val2 = *conn1;
            if (val2 != null && *conn2 != null)
            {
                XYZ coordinateSystemZ = val2.CoordinateSystem.BasisZ;
                XYZ basisZ = (*conn2).CoordinateSystem.BasisZ;
                double num = coordinateSystemZ.DotProduct(basisZ);
                if (Math.Abs(Math.Abs(num) - 1.0) > 1e-9)
                {
                    return false;
                }

                XYZ basisZConn2 = (*conn2).CoordinateSystem.BasisZ;
                XYZ origin2 = (*conn2).Origin;
                XYZ basisZ2 = (*conn1).CoordinateSystem.BasisZ;
                // The intersection found from conn1's origin and axis against conn2's origin and
                // axis must exist and must differ from conn1's origin. Otherwise the method
                // returns false and the remaining outputs are not written.
                XYZ intersectionLineWithPlane =
                    SimpleLinearAlgebra.GetIntersectionLineWithPlane((*conn1).Origin, basisZ2, origin2,
                        basisZConn2);
                if (intersectionLineWithPlane == null)
                {
                    return false;
                }

                if (intersectionLineWithPlane.IsAlmostEqualTo((*conn1).Origin))
                {
                    return false;
                }

                XYZ basisZ3 = (*conn1).CoordinateSystem.BasisZ;
                XYZ origin3 = (*conn1).Origin;
                // The axial distance is the projection of origin2 - origin1 onto conn1's axis. Its
                // absolute value is taken, so the direction of the axis does not matter.
                XYZ b = (*conn2).Origin - origin3;
                *distanceBetweenConnectorsInDuctDirection_mm = Math.Abs(basisZ3.DotProduct(b));
                *distanceBetweenConnectorsInDuctDirection_mm = UnitUtils.ConvertFromInternalUnits(*distanceBetweenConnectorsInDuctDirection_mm, UnitTypeId.Millimeters);
                XYZ basisX = (*conn1).CoordinateSystem.BasisX;
                XYZ basisY = (*conn1).CoordinateSystem.BasisY;
                XYZ origin4 = (*conn1).Origin;
                XYZ origin5 = (*conn2).Origin;
                // The offsets are measured in conn1's local X and Y directions, in internal units
                // (feet).
                double offsetX = basisX.DotProduct(origin5 - origin4);
                XYZ origin6 = (*conn1).Origin;
                XYZ origin7 = (*conn2).Origin;
                double offsetY = basisY.DotProduct(origin7 - origin6);
                // Floor(|offset| * 10) is nonzero once an offset reaches 0.1 ft. An offset of that
                // size along both axes is rejected.
                double roundedOffsetX = Math.Floor(Math.Abs(offsetX) * 10.0);
                if (roundedOffsetX != 0.0 && Math.Floor(Math.Abs(offsetY) * 10.0) != 0.0)
                {
                    return false;
                }

                // X is chosen when it carries the offset; otherwise Y is used, including when both
                // offsets are below the threshold.
                bool offsetAlongX = roundedOffsetX > 0.0;
                double halfSize1;
                if ((*conn1).Shape == ConnectorProfileType.Round)
                {
                    halfSize1 = (*conn1).Radius;
                }
                else
                {
                    halfSize1 = (offsetAlongX ? ((*conn1).Width * 0.5) : ((*conn1).Height * 0.5));
                }

                double halfSize2;
                if ((*conn2).Shape == ConnectorProfileType.Round)
                {
                    halfSize2 = (*conn2).Radius;
                }
                else
                {
                    halfSize2 = (offsetAlongX ? ((*conn2).Width * 0.5) : ((*conn2).Height * 0.5));
                }

                double offset;
                if (offsetAlongX)
                {
                    offset = offsetX;
                }
                else
                {
                    offset = offsetY;
                }

                *dE = halfSize1 - offset - halfSize2;
                *dE = UnitUtils.ConvertFromInternalUnits(*dE, UnitTypeId.Millimeters);
                XYZ basisY2 = (*conn1).CoordinateSystem.BasisY;
                XYZ basisX2 = (*conn1).CoordinateSystem.BasisX;
                XYZ origin8 = (*conn1).Origin;
                // The angle uses the axial distance already converted to mm as the adjacent leg.
                double ankathete_mm = *distanceBetweenConnectorsInDuctDirection_mm;
                *offsetAngle_degree =
                    GetMaxOffsetAngle(ankathete_mm, origin8, intersectionLineWithPlane,
                        basisX2, basisY2);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the larger of the angles measured against conn1's X and Y planes. It returns -1 if
    /// any input is null, and that -1 is also what each per-plane failure yields.
    /// </summary>
    internal static double GetMaxOffsetAngle(double ankathete_mm, XYZ origin,
        XYZ intersection, XYZ basisX, XYZ basisY)
    {
        if (origin != null && intersection != null && basisX != null && basisY != null)
        {
            double offset = GetAngleToPlane(ankathete_mm, origin, intersection, basisX);
            double offset2 = GetAngleToPlane(ankathete_mm, origin, intersection, basisY);
            return Math.Max(offset, offset2);
        }

        return -1.0;
    }

    /// <summary>
    /// Takes the distance in mm from origin to the point that GetIntersectionLineWithPlane gives
    /// for this basis, and returns atan(distance / adjacent leg) in degrees. For example, 100 mm
    /// over 100 mm gives 45. A zero adjacent leg with a nonzero distance gives 90.
    /// </summary>
    internal static double GetAngleToPlane(double ankathete_mm, XYZ origin, XYZ intersection, XYZ basisEbene)
    {
        if (origin != null && intersection != null && basisEbene != null)
        {
            double num = 0.0;
            XYZ intersectionLineWithPlane =
                SimpleLinearAlgebra.GetIntersectionLineWithPlane(origin, basisEbene, intersection, basisEbene);
            if (intersectionLineWithPlane == null)
            {
                // -1 signals that no intersection point was found.
                return -1.0;
            }

            num = (intersectionLineWithPlane - origin).GetLength();
            num = UnitUtils.ConvertFromInternalUnits(num, UnitTypeId.Millimeters);
            return Math.Abs(Math.Atan(num / ankathete_mm)) * 180.0 / Math.PI;
        }

        return -1.0;
    }

    /// <summary>
    /// Returns the first solid FillPatternElement in the active document, or null when no document
    /// is active.
    /// </summary>
    internal static ElementId GetSolidFillPatternId()
    {
        UIDocument activeUIDocument = RevitCadWrapper.App.m_uiApp.ActiveUIDocument;
        if (activeUIDocument == null)
        {
            return null;
        }

        Document document = activeUIDocument.Document;
        if (document == null)
        {
            return null;
        }

        FilteredElementCollector filteredElementCollector = new FilteredElementCollector(document);
        filteredElementCollector.OfClass(typeof(FillPatternElement));
        IEnumerator<Element> enumerator = filteredElementCollector.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                FillPatternElement fillPatternElement = (FillPatternElement)enumerator.Current;
                if (fillPatternElement.GetFillPattern().IsSolidFill)
                {
                    return fillPatternElement.Id;
                }
            }
        }
        finally
        {
            if (enumerator != null)
            {
                enumerator.Dispose();
            }
        }

        // When the document has no solid fill pattern, the graphic override is initialised with
        // magenta (255, 0, 255). Its surface foreground pattern id is then returned.
        RevitCadWrapper.App.InitShowElementsGrOverride(new Color(byte.MaxValue, 0, byte.MaxValue));
        return RevitCadWrapper.App.overrideGrSettings_.SurfaceForegroundPatternId;
    }

    /// <summary>
    /// Uses exact type checks, so subclasses of FamilyInstance or FabricationPart are not handled
    /// by those branches and go to the MEPCurve cast.
    /// </summary>
    internal static ConnectorManager GetConnectorManager(Element element)
    {
        if (element == null)
        {
            return null;
        }

        if (element.GetType() == typeof(FamilyInstance))
        {
            FamilyInstance familyInstance = element as FamilyInstance;
            if (familyInstance == null)
            {
                return null;
            }

            MEPModel mEPModel = familyInstance.MEPModel;
            if (mEPModel == null)
            {
                return null;
            }

            return mEPModel.ConnectorManager;
        }

        if (element.GetType() == typeof(FabricationPart))
        {
            return ((FabricationPart)element).ConnectorManager;
        }

        // Any element that is not an MEPCurve makes the cast throw. The exception is caught, and
        // null is returned.
        try
        {
            MEPCurve mEPCurve = (MEPCurve)element;
            if (mEPCurve != null)
            {
                return mEPCurve.ConnectorManager;
            }
        }
        catch (Exception)
        {
        }

        return null;
    }

    /// <summary>
    /// True only for an element whose exact type is FamilyInstance and whose MEPModel is a
    /// MechanicalFitting of part type Elbow.
    /// </summary>
    internal static bool IsElbowFitting(Element element)
    {
        if (element == null)
        {
            return false;
        }

        if (element.GetType() != typeof(FabricationPart) &&
            element.GetType() == typeof(FamilyInstance) &&
            (element as FamilyInstance).MEPModel is MechanicalFitting mechanicalFitting)
        {
            return mechanicalFitting.PartType == PartType.Elbow;
        }

        return false;
    }

    /// <summary>
    /// Same exact-type test as IsElbowFitting, but matching part type Tee.
    /// </summary>
    internal static bool IsTeeFitting(Element element)
    {
        if (element == null)
        {
            return false;
        }

        if (element.GetType() != typeof(FabricationPart) &&
            element.GetType() == typeof(FamilyInstance) &&
            (element as FamilyInstance).MEPModel is MechanicalFitting mechanicalFitting)
        {
            return mechanicalFitting.PartType == PartType.Tee;
        }

        return false;
    }
}
