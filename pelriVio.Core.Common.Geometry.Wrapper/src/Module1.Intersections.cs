/*
 * Supports a two-operand intersection pass over native polygon, segment and cell data, all reached
 * through raw pointers. Classify reads three orientation signs from an intersection record through
 * the Orientation helpers, then either marks the builder coincident or sets its inside flag. The
 * VisitNextLevel and ProbeNextLevel overloads carry a traversal one level deeper by adding one to
 * depth. The Allocate overloads turn a caller's count into a byte request after an overflow check,
 * and the pointer-copy helpers end in MovePointerRange. Iterator and marker helpers treat the
 * first eight bytes of a native struct as its identity, so the value InitializeIterator writes
 * into a BorderIterator is the one IteratorsDiffer later compares.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Fills start and end from one of two polygons, chosen by the first eight bytes of axes: 0
    /// selects first, 1 selects second. Any other value returns false without calling TryGetPoint,
    /// so start and end are left as they were. The start lookup uses index 0 and the end lookup
    /// uses index 1. A failed start lookup stops the method before the end is tried.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetEndpoints(Polygon2D_Native* first, Polygon2D_Native* second, AxisSet* axes, Point2D_Native* start, Point2D_Native* end)
    {
        // Example: a selector of 1 routes both lookups to second; a selector of 2 reaches the
        // final else and the method returns false.
        long selector = *(long*)axes;
        bool startFound;
        if (selector == 0L)
        {
            startFound = TryGetPoint(first, axes, 0, start);
        }
        else if (selector == 1L)
        {
            startFound = TryGetPoint(second, axes, 0, start);
        }
        else
        {
            startFound = false;
        }
        if (!startFound)
        {
            return false;
        }
        // The selector is read from axes again instead of reusing the local. The end lookup
        // therefore follows whatever axes holds after it was handed to TryGetPoint for the start
        // point.
        selector = *(long*)axes;
        if (selector == 0L)
        {
            return TryGetPoint(first, axes, 1, end);
        }
        if (selector == 1L)
        {
            return TryGetPoint(second, axes, 1, end);
        }
        return false;
    }

    internal static unsafe void DestroyRange(RegionSurface.Info* first, RegionSurface.Info* last, RegionSurfaceVector* allocator)
    {
    }

    internal static unsafe void ReleaseContour(Contour* contour)
    {
    }

    /// <summary>
    /// Each Orientation overload passes three named points of its argument to Orientation, in the
    /// order its suffix spells, here E, F, B. The third point is fetched first and the second next,
    /// so the accessors run in the order B, F, E.
    /// </summary>
    internal static unsafe int OrientationEFB(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointB(edge);
        second = PointF(edge);
        return Orientation(PointE(edge), second, third);
    }

    internal static unsafe int OrientationDEB(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointB(edge);
        second = PointE(edge);
        return Orientation(PointD(edge), second, third);
    }

    internal static unsafe int OrientationBCE(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointE(edge);
        second = PointC(edge);
        return Orientation(PointB(edge), second, third);
    }

    internal static unsafe int OrientationABE(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointE(edge);
        second = PointB(edge);
        return Orientation(PointA(edge), second, third);
    }

    internal static unsafe int OrientationEFC(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointC(edge);
        second = PointF(edge);
        return Orientation(PointE(edge), second, third);
    }

    internal static unsafe int OrientationDEF(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointF(edge);
        second = PointE(edge);
        return Orientation(PointD(edge), second, third);
    }

    internal static unsafe int OrientationABF(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointF(edge);
        second = PointB(edge);
        return Orientation(PointA(edge), second, third);
    }

    internal static unsafe int OrientationDEC(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointC(edge);
        second = PointE(edge);
        return Orientation(PointD(edge), second, third);
    }

    internal static unsafe int OrientationABC(Edge* edge)
    {
        Point2D_Native* second;
        Point2D_Native* third = PointC(edge);
        second = PointB(edge);
        return Orientation(PointA(edge), second, third);
    }

    /// <summary>
    /// Returns a fixed limit that ignores its argument. The 32-byte Allocate overloads check the
    /// same value, and 576460752303423487 × 32 = 18446744073709551584 still fits in a ulong.
    /// </summary>
    internal static unsafe ulong MaxSize(Polygon* vector)
    {
        return 576460752303423487UL;
    }

    /// <summary>
    /// Ignores its argument. The HoleCut Allocate checks the same value, where 153722867280912930 ×
    /// 120 = 18446744073709551600 stays just under ulong.MaxValue.
    /// </summary>
    internal static unsafe ulong MaxSize(PolygonBuilderBase* vector)
    {
        return 153722867280912930UL;
    }

    /// <summary>
    /// Returns 3 whatever the polygon holds.
    /// </summary>
    internal static unsafe ulong GetDimension(PolygonBase* polygon)
    {
        return 3UL;
    }

    /// <summary>
    /// Stores record in the first eight bytes of iterator and returns the same pointer, so the call
    /// can be used inside an expression.
    /// </summary>
    internal static unsafe CellIterator* InitializeIterator(CellIterator* iterator, NativeRecord27* record, IteratorOwner* owner)
    {
        *(NativeRecord27**)iterator = record;
        return iterator;
    }

    internal static unsafe void SiftQueue(BuilderQueue* queue, long* index, BuilderBase* builder, PointComparer* comparer, int depth)
    {
    }

    /// <summary>
    /// Fixed limit, independent of the argument. It equals the BoundsBuilder allocator's limit,
    /// where multiplying by 200 bytes stays within a ulong.
    /// </summary>
    internal static unsafe ulong MaxSize(Polyline* vector)
    {
        return 92233720368547758UL;
    }

    /// <summary>
    /// Forwards the same pointer to ReleaseBorderBuilder.
    /// </summary>
    internal static unsafe void DisposeBorderBuilder(BorderBuilder* builder)
    {
        ReleaseBorderBuilder(builder);
    }

    /// <summary>
    /// Two border iterators differ when the node pointers that InitializeIterator stored in their
    /// first eight bytes differ. The nodes' contents are never compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(BorderIterator* first, BorderIterator* second)
    {
        return *(long*)first != *(long*)second;
    }

    /// <summary>
    /// Lets builder decide which comparison routine ranks first against second. The queue and both
    /// axis sets are passed through unchanged to whichever routine is chosen.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareAxes(BuilderQueue* queue, BuilderBase* builder, AxisSet* first, AxisSet* second)
    {
        if (UsesAlternateOrder(builder))
        {
            return CompareAlternate(queue, builder, first, second);
        }
        return CompareDefault(queue, builder, first, second);
    }

    /// <summary>
    /// Writes the value ReadHeader returns for the same memory, viewed as a Geometry, back into the
    /// first eight bytes of polyline.
    /// </summary>
    internal static unsafe void InitializePolylinePlus(PolylinePlus* polyline)
    {
        *(long*)polyline = ReadHeader((Geometry*)polyline);
    }

    /// <summary>
    /// Stores node in the first eight bytes, the field IteratorsDiffer and equality checks read,
    /// and returns iterator so the call can be chained.
    /// </summary>
    internal static unsafe BorderIterator* InitializeIterator(BorderIterator* iterator, BorderList.Node* node, IteratorOwner* owner)
    {
        *(BorderList.Node**)iterator = node;
        return iterator;
    }

    /// <summary>
    /// Tests the first coordinate of point against bounds in the direction of travel. With
    /// direction 1 the point is outside when it lies below the lower bound; with -1, when it lies
    /// above the upper bound. Every other direction gives false. Example: direction 1, coordinate
    /// 2.0 and lower bound 5.0 give true; with direction -1 the same point depends only on the
    /// upper bound.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOutsideInDirection(int direction, Point2D_Native* point, BoundingBox2D_Native* vertex, BoundingBox2D_Native* bounds)
    {
        // The comparisons are strict, so a point lying exactly on a bound counts as not outside.
        if (direction == 1 && *(double*)point < GetLowerBound(bounds))
        {
            return true;
        }
        if (direction == -1 && *(double*)point > GetUpperBound(bounds))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each VisitNextLevel and ProbeNextLevel overload forwards its arguments unchanged to
    /// VisitLevel or ProbeLevel, except depth, which grows by one. Each nested call thus sees its
    /// own level while limit stays the same through the whole descent. Example: a call at depth 2
    /// hands depth 3 to VisitLevel.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VisitNextLevel(BoundingBox2D_Native* vertex, NativeRecord0U* first, NativeRecord0U* last, ulong depth, ulong limit, IntersectResults* data, CellInfo* partA, CellInfo2* infoA, CellInfo* partB, CellInfo2* infoB, Context2* context)
    {
        return VisitLevel(vertex, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// Index-range form: a Range with first and last Index3 bounds takes the place of the bounding
    /// box and cell records. The type of data picks which VisitLevel overload runs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VisitNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, IterationData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return VisitLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// True when Compare places point at or after the definition. A result of exactly 0 counts as
    /// true, so a point equal to the reference passes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOnOrAfter(Point2D_Native* point, ShapeDefinition* definition, ShapeDefinitionData* data)
    {
        return Compare(point, definition, data) >= 0;
    }

    /// <summary>
    /// Probe counterpart of the visit forwarding: the call goes to ProbeLevel with depth plus one,
    /// and the CutData payload selects the overload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, CutData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return ProbeLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// Returns false for every input and reads none of its arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryResolveDirect(DualOperand* first, DualOperand* second, BuilderBase* builder, NativeRecord0R* record, Cell2* cell, StandardIntersection* results, EmitSink* sink)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanShortcut(NativeRecord0R* record, DualOperand* operand)
    {
        return false;
    }

    /// <summary>
    /// Records the relation kind on builder, then decides how the two operands meet from three
    /// signs read from results. EFC is the cross sign, and ABC and ABF are the signs for each
    /// operand alone. A zero cross sign with equal single signs marks the pair coincident.
    /// Otherwise the cross sign decides inside, unless the single signs are opposite, in which case
    /// the first operand's sign decides.
    /// </summary>
    internal static unsafe void Classify(DualOperand* first, DualOperand* second, BuilderBase* builder, NativeRecord0R* record, Cell2* cell, StandardIntersection* results, EmitSink* sink)
    {
        SetClassification(builder, Flag.Relation, record, GetRecordKind(record));
        // GetDimension returns 3 for a DualOperand, so both flags come out true and all three
        // orientations are computed. An operand reporting 2 would have its signs forced to 0.
        bool firstHasArea = GetDimension(first) != 2UL;
        bool secondHasArea = GetDimension(second) != 2UL;
        int crossSide = firstHasArea && secondHasArea ? OrientationEFC(results) : 0;
        int firstSide = firstHasArea ? OrientationABC(results) : 0;
        int secondSide = secondHasArea ? OrientationABF(results) : 0;
        // Example: crossSide 0 with firstSide and secondSide both 1 gives Coincident, and so do
        // three zero signs.
        if (crossSide == 0 && firstSide == secondSide)
        {
            SetAction(builder, Action.Coincident);
        }
        else if (secondSide * firstSide != -1)
        {
            // Reached when the single signs are not opposite, for example 1 and 0, or 1 and 1 with
            // a nonzero cross sign. A cross sign of 1 or 0 then sets inside, and -1 clears it.
            SetInside(crossSide != -1, builder);
        }
        else
        {
            // Only a product of -1 lands here, meaning one single sign is 1 and the other is -1.
            // Example: firstSide -1 with secondSide 1 gives SetInside(false) whatever crossSide
            // is.
            SetInside(firstSide != -1, builder);
        }
    }

    internal static unsafe void CompleteReverse(DualOperand* first, DualOperand* second, BuilderBase builder, OperationArgs* args, OperandResult* result)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VisitNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, DuplicateData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return VisitLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    internal static unsafe void Complete(DualOperand* first, DualOperand* second, BuilderBase builder, OperationArgs* args, OperandResult* result)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VisitNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, ReturnData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return VisitLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// Compares both buffers through their BufferBase view, so equality is whatever that overload
    /// decides.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreSame(PolygonBuffer* first, PolygonBuffer* second)
    {
        return AreSame((BufferBase*)first, (BufferBase*)second);
    }

    /// <summary>
    /// Turns a count of HoleCut items into a request of 120 bytes each. The count is read as a
    /// signed long and reinterpreted, so a negative count becomes a huge ulong that fails the limit
    /// check. The limit is the largest count whose byte size, 18446744073709551600, fits in a
    /// ulong. A count of zero passes and requests zero bytes.
    /// </summary>
    internal static unsafe HoleCut* Allocate(HoleCutAllocator* allocator, ulong* count)
    {
        ulong requested = (ulong)(*(long*)count);
        if (requested > 153722867280912930UL)
        {
            ThrowLengthError();
        }
        return (HoleCut*)AllocateBytes(requested * 120UL);
    }

    /// <summary>
    /// Same pattern at 32 bytes per entry. 576460752303423487 × 32 = 18446744073709551584, the
    /// largest multiple of 32 that fits in a ulong.
    /// </summary>
    internal static unsafe OperationResults.Entry* Allocate(OperationResultsAllocator* allocator, ulong* count)
    {
        ulong requested = (ulong)(*(long*)count);
        if (requested > 576460752303423487UL)
        {
            ThrowLengthError();
        }
        return (OperationResults.Entry*)AllocateBytes(requested * 32UL);
    }

    /// <summary>
    /// Eight bytes per pointer. The limit times 8 is 18446744073709551608, so no count that passes
    /// can wrap the byte size.
    /// </summary>
    internal static unsafe Contour** Allocate(ContourPointerAllocator* allocator, ulong* count)
    {
        ulong requested = (ulong)(*(long*)count);
        if (requested > 2305843009213693951UL)
        {
            ThrowLengthError();
        }
        return (Contour**)AllocateBytes(requested * 8UL);
    }

    /// <summary>
    /// Passes through CopyPointerRangeUnchecked to MovePointerRange and returns whatever that
    /// routine returns for the same three pointers.
    /// </summary>
    internal static unsafe Contour** CopyPointerRange(Contour** first, Contour** last, Contour** destination)
    {
        return CopyPointerRangeUnchecked(first, last, destination);
    }

    /// <summary>
    /// Looks up index 0 into start and index 1 into end from the same slot. The &amp;&amp; skips
    /// the end lookup once the start fails, so this call leaves end unwritten in that case. The int
    /// and byte steps only reduce the outcome to 1 or 0 before it becomes the bool result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetEndpoints(Polygon2D_Native* slot, ShapeDefinition* definition, AxisSet* axes, Point2D_Native* start, Point2D_Native* end)
    {
        int found;
        if (TryGetPoint(slot, definition, axes, 0, start) && TryGetPoint(slot, definition, axes, 1, end))
        {
            found = 1;
        }
        else
        {
            found = 0;
        }
        return (byte)found != 0;
    }

    internal static unsafe void DestroyRange(BorderList.Node* first, BorderList.Node* last, BorderNodeAllocator* allocator)
    {
    }

    /// <summary>
    /// Destroys through DestroyAdjusted with freeMemory set, then returns the pointer it was given
    /// rather than the 16-byte-adjusted one.
    /// </summary>
    internal static unsafe DerivedBuilder* DestroyCopy(GeometryCopy* copy)
    {
        DestroyAdjusted((DerivedBuilder*)copy, true);
        return (DerivedBuilder*)copy;
    }

    internal static unsafe void ReleaseBuilder(BuilderBase* builder)
    {
    }

    internal static unsafe void ResetBuilder(BuilderBase* builder)
    {
    }

    /// <summary>
    /// StandardIntersection versions of the nine orientations. They follow the Edge pattern but
    /// work on the Interval values that results exposes, fetching the third value first and the
    /// second next.
    /// </summary>
    internal static unsafe int OrientationEFB(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointB(results);
        second = PointF(results);
        return Orientation(PointE(results), second, third);
    }

    internal static unsafe int OrientationDEB(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointB(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationBCE(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointE(results);
        second = PointC(results);
        return Orientation(PointB(results), second, third);
    }

    internal static unsafe int OrientationABE(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointE(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    /// <summary>
    /// Supplies crossSide to both StandardIntersection Classify overloads.
    /// </summary>
    internal static unsafe int OrientationEFC(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointF(results);
        return Orientation(PointE(results), second, third);
    }

    internal static unsafe int OrientationDEF(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointF(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    /// <summary>
    /// Supplies secondSide to Classify.
    /// </summary>
    internal static unsafe int OrientationABF(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointF(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    internal static unsafe int OrientationDEC(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    /// <summary>
    /// Supplies firstSide to Classify.
    /// </summary>
    internal static unsafe int OrientationABC(StandardIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    /// <summary>
    /// Returns the 32-byte-element limit regardless of vector.
    /// </summary>
    internal static unsafe ulong MaxSize(BuilderVector* vector)
    {
        return 576460752303423487UL;
    }

    /// <summary>
    /// Returns 3 for every operand. Classify tests against 2, so firstHasArea and secondHasArea are
    /// always true for DualOperand.
    /// </summary>
    internal static unsafe ulong GetDimension(DualOperand* operand)
    {
        return 3UL;
    }

    /// <summary>
    /// Fixed limit that ignores vector.
    /// </summary>
    internal static unsafe ulong MaxSize(LargeRecordVector* vector)
    {
        return 49060489557738169UL;
    }

    /// <summary>
    /// Reads the position through a VecHolder view of copy.
    /// </summary>
    internal static unsafe Point2D_Native* GetPosition(GeometryCopy* copy)
    {
        return GetPosition((VecHolder*)copy);
    }

    /// <summary>
    /// Same header write as InitializePolylinePlus, but reading through the Instance view of point.
    /// </summary>
    internal static unsafe void InitializeInstancePoint(InstancePoint* point)
    {
        *(long*)point = ReadHeader((Instance*)point);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, RetrievalData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return ProbeLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// Cell-based probe: a bounding box and a NativeRecord0U range take the place of Range and
    /// Index3, with the same depth step.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(BoundingBox2D_Native* vertex, NativeRecord0U* first, NativeRecord0U* last, ulong depth, ulong limit, FastResults* data, CellInfo* partA, CellInfo2* infoA, CellInfo* partB, CellInfo2* infoB, Context2* context)
    {
        return ProbeLevel(vertex, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// Unlike the PolygonBuffer overload, this compares only the two buffers' headers through
    /// HeadersEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreSame(PointBuffer* first, PointBuffer* second)
    {
        return HeadersEqual((BufferHeader*)first, (BufferHeader*)second);
    }

    /// <summary>
    /// 32 bytes per item under the same overflow-safe limit as the other 32-byte allocators. A
    /// negative count also fails the check through the ulong cast.
    /// </summary>
    internal static unsafe RegionSurface.Info* Allocate(RegionSurfaceVector* allocator, ulong* count)
    {
        ulong requested = (ulong)(*(long*)count);
        if (requested > 576460752303423487UL)
        {
            ThrowLengthError();
        }
        return (RegionSurface.Info*)AllocateBytes(requested * 32UL);
    }

    /// <summary>
    /// Both CopyPointerRange overloads end here, delegating to MovePointerRange.
    /// </summary>
    internal static unsafe Contour** CopyPointerRangeUnchecked(Contour** first, Contour** last, Contour** destination)
    {
        return MovePointerRange(first, last, destination);
    }

    /// <summary>
    /// Destroys and frees through the 16-byte step in DestroyAdjusted. Unlike DestroyCopy, it
    /// returns nothing.
    /// </summary>
    internal static unsafe void DestroyAndFree(DerivedBuilder* builder)
    {
        DestroyAdjusted(builder, true);
    }

    /// <summary>
    /// Eight-byte pointer slots under the same limit as the Contour pointer allocator.
    /// </summary>
    internal static unsafe BuilderBase** Allocate(BuilderPointerAllocator* allocator, ulong* count)
    {
        ulong requested = (ulong)(*(long*)count);
        if (requested > 2305843009213693951UL)
        {
            ThrowLengthError();
        }
        return (BuilderBase**)AllocateBytes(requested * 8UL);
    }

    internal static unsafe BuilderBase** CopyPointerRange(BuilderBase** first, BuilderBase** last, BuilderBase** destination)
    {
        return CopyPointerRangeUnchecked(first, last, destination);
    }

    /// <summary>
    /// Steps the pointer back 16 bytes before calling Destroy, so callers pass the address 16 bytes
    /// past the one Destroy receives. DestroyCopy and DestroyAndFree both go through here and pass
    /// true for freeMemory.
    /// </summary>
    internal static unsafe void DestroyAdjusted(DerivedBuilder* builder, [MarshalAs(UnmanagedType.U1)] bool freeMemory)
    {
        builder = (DerivedBuilder*)((byte*)builder - 16);
        Destroy(builder, freeMemory);
    }

    internal static unsafe ulong MaxSize(BorderBuilder* builder)
    {
        return 576460752303423487UL;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VisitNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, IndexVertexData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return VisitLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(BoundingBox2D_Native* vertex, NativeRecord0U* first, NativeRecord0U* last, ulong depth, ulong limit, IntersectResults* data, CellInfo* partA, CellInfo2* infoA, CellInfo* partB, CellInfo2* infoB, Context2* context)
    {
        return ProbeLevel(vertex, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, IterationData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return ProbeLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// Returns false for any input, matching CanResolve for a TaggedHandle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryResolveHandle(DualOperand* first, TaggedHandle* second, BuilderBase* builder, NativeRecord0R* record, Cell2* cell, HandleIntersection* results, EmitSink* sink)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanResolve(NativeRecord0R* record, TaggedHandle* handle)
    {
        return false;
    }

    /// <summary>
    /// Applies the same three-sign decision to a DualOperand and a TaggedHandle over a
    /// HandleIntersection. GetDimension returns 3 for both types, so all three signs are read from
    /// results.
    /// </summary>
    internal static unsafe void Classify(DualOperand* first, TaggedHandle* second, BuilderBase* builder, NativeRecord0R* record, Cell2* cell, HandleIntersection* results, EmitSink* sink)
    {
        SetClassification(builder, Flag.Relation, record, GetRecordKind(record));
        bool firstHasArea = GetDimension(first) != 2UL;
        bool secondHasArea = GetDimension(second) != 2UL;
        // Example: crossSide 1 with firstSide and secondSide both -1 gives a product of 1, so the
        // cross sign decides and inside is set.
        int crossSide = firstHasArea && secondHasArea ? OrientationEFC(results) : 0;
        int firstSide = firstHasArea ? OrientationABC(results) : 0;
        int secondSide = secondHasArea ? OrientationABF(results) : 0;
        if (crossSide == 0 && firstSide == secondSide)
        {
            SetAction(builder, Action.Coincident);
        }
        else if (secondSide * firstSide != -1)
        {
            SetInside(crossSide != -1, builder);
        }
        else
        {
            SetInside(firstSide != -1, builder);
        }
    }

    internal static unsafe void Complete(DualOperand* first, TaggedHandle* second, BuilderBase builder, OperationArgs* args, HandleResult* result)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VisitNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, SelfResults* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return VisitLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// Two tagged handles over a PassIntersection, decided by the same three-sign rule.
    /// </summary>
    internal static unsafe void Classify(TaggedHandle* first, TaggedHandle* second, BuilderBase* builder, NativeRecord0R* record, Cell2* cell, PassIntersection* results, EmitSink* sink)
    {
        SetClassification(builder, Flag.Relation, record, GetRecordKind(record));
        bool firstHasArea = GetDimension(first) != 2UL;
        bool secondHasArea = GetDimension(second) != 2UL;
        // Example: crossSide -1, firstSide 1, secondSide 0 gives a product of 0, so crossSide -1
        // leaves inside cleared.
        int crossSide = firstHasArea && secondHasArea ? OrientationEFC(results) : 0;
        int firstSide = firstHasArea ? OrientationABC(results) : 0;
        int secondSide = secondHasArea ? OrientationABF(results) : 0;
        if (crossSide == 0 && firstSide == secondSide)
        {
            SetAction(builder, Action.Coincident);
        }
        else if (secondSide * firstSide != -1)
        {
            SetInside(crossSide != -1, builder);
        }
        else
        {
            SetInside(firstSide != -1, builder);
        }
    }

    internal static unsafe void Complete(TaggedHandle* first, TaggedHandle* second, BuilderBase builder, OperationArgs* args, PassResult* result)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, DuplicateData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return ProbeLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, ReturnData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return ProbeLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    /// <summary>
    /// Builds span from one cursor or from both. useLower wins when both flags are set, and both
    /// cursors are combined only when both flags are false. Each point contributes only its first
    /// double. The lower path takes p0, p2 and p3 with true; the upper path takes p2, p0 and p1
    /// with false, so the leading two values swap between the single-cursor cases.
    /// </summary>
    internal static unsafe Clipper.Span* BuildSpan(Clipper.Span* span, Cursor2* lower, Cursor2* upper, Point2D_Native* p0, Point2D_Native* p1, Point2D_Native* p2, Point2D_Native* p3, [MarshalAs(UnmanagedType.U1)] bool useLower, [MarshalAs(UnmanagedType.U1)] bool useUpper)
    {
        if (useLower)
        {
            InitializeFromCursor(span, lower, *(double*)p0, *(double*)p2, *(double*)p3, true);
            return span;
        }
        if (useUpper)
        {
            InitializeFromCursor(span, upper, *(double*)p2, *(double*)p0, *(double*)p1, false);
            return span;
        }
        // Neither flag is set: both cursors are used with all four first coordinates, in order p0
        // to p3.
        InitializeFromCursors(span, lower, upper, *(double*)p0, *(double*)p1, *(double*)p2, *(double*)p3);
        return span;
    }

    /// <summary>
    /// 32 bytes per node, with the same count limit and negative-count behaviour as the other
    /// 32-byte allocators.
    /// </summary>
    internal static unsafe BorderList.Node* Allocate(BorderNodeAllocator* allocator, ulong* count)
    {
        ulong requested = (ulong)(*(long*)count);
        if (requested > 576460752303423487UL)
        {
            ThrowLengthError();
        }
        return (BorderList.Node*)AllocateBytes(requested * 32UL);
    }

    internal static unsafe BuilderBase** CopyPointerRangeUnchecked(BuilderBase** first, BuilderBase** last, BuilderBase** destination)
    {
        return MovePointerRange(first, last, destination);
    }

    /// <summary>
    /// Two markers are equal when their first eight bytes match bit for bit. The rest of each
    /// marker plays no part.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreSame(Marker* first, Marker* second)
    {
        return *(long*)first == *(long*)second;
    }

    /// <summary>
    /// PassIntersection versions of the nine orientations. The Classify for two tagged handles
    /// reads EFC, ABC and ABF from this set.
    /// </summary>
    internal static unsafe int OrientationEFB(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointB(results);
        second = PointF(results);
        return Orientation(PointE(results), second, third);
    }

    internal static unsafe int OrientationDEB(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointB(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationBCE(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointE(results);
        second = PointC(results);
        return Orientation(PointB(results), second, third);
    }

    internal static unsafe int OrientationABE(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointE(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    internal static unsafe int OrientationEFC(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointF(results);
        return Orientation(PointE(results), second, third);
    }

    internal static unsafe int OrientationDEF(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointF(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationABF(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointF(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    internal static unsafe int OrientationDEC(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationABC(PassIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    /// <summary>
    /// PartialIntersection forms use the same fetch order: third point first, then second, then
    /// first.
    /// </summary>
    internal static unsafe int OrientationEFB(PartialIntersection* results)
    {
        Interval* second;
        Interval* third = PointB(results);
        second = PointF(results);
        return Orientation(PointE(results), second, third);
    }

    internal static unsafe int OrientationDEB(PartialIntersection* results)
    {
        Interval* second;
        Interval* third = PointB(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationBCE(PartialIntersection* results)
    {
        Interval* second;
        Interval* third = PointE(results);
        second = PointC(results);
        return Orientation(PointB(results), second, third);
    }

    internal static unsafe int OrientationABE(PartialIntersection* results)
    {
        Interval* second;
        Interval* third = PointE(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    internal static unsafe int OrientationDEF(PartialIntersection* results)
    {
        Interval* second;
        Interval* third = PointF(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationABF(PartialIntersection* results)
    {
        Interval* second;
        Interval* third = PointF(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    /// <summary>
    /// HandleIntersection set, read by the Classify that pairs a DualOperand with a TaggedHandle.
    /// </summary>
    internal static unsafe int OrientationEFB(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointB(results);
        second = PointF(results);
        return Orientation(PointE(results), second, third);
    }

    internal static unsafe int OrientationDEB(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointB(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationBCE(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointE(results);
        second = PointC(results);
        return Orientation(PointB(results), second, third);
    }

    internal static unsafe int OrientationABE(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointE(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    internal static unsafe int OrientationEFC(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointF(results);
        return Orientation(PointE(results), second, third);
    }

    internal static unsafe int OrientationDEF(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointF(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationABF(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointF(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    internal static unsafe int OrientationDEC(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointE(results);
        return Orientation(PointD(results), second, third);
    }

    internal static unsafe int OrientationABC(HandleIntersection* results)
    {
        Interval* second;
        Interval* third = PointC(results);
        second = PointB(results);
        return Orientation(PointA(results), second, third);
    }

    /// <summary>
    /// Returns 3 for every handle, so the secondHasArea and firstHasArea checks in Classify come
    /// out true for tagged handles.
    /// </summary>
    internal static unsafe ulong GetDimension(TaggedHandle* handle)
    {
        return 3UL;
    }

    /// <summary>
    /// Keeps the signed byte stored in digit when it lies in 50 to 57 inclusive, and otherwise
    /// overwrites it with 50. Example: 49 and 58 both become 50, 57 stays 57, and a negative byte
    /// falls outside the range and becomes 50.
    /// </summary>
    internal static unsafe void NormalizeDigit(PrecisionDigit* digit)
    {
        sbyte value = *(sbyte*)digit;
        if (50 > value || value > 57)
        {
            *(sbyte*)digit = 50;
        }
    }

    /// <summary>
    /// Returns a pointer to the smaller value rather than a copy of it. The test is strict, so
    /// equal values return first. If either value is NaN the comparison is false, so first is
    /// returned then too.
    /// </summary>
    internal static unsafe double* MinValueRef(double* first, double* second)
    {
        double* smaller;
        if (*second < *first)
        {
            smaller = second;
        }
        else
        {
            smaller = first;
        }
        return smaller;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, IndexVertexData* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return ProbeLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanResolve(NativeRecord0R* record, DualOperand* operand)
    {
        return false;
    }

    /// <summary>
    /// Bounds-builder variant, with the same three-sign decision as the BuilderBase overload for
    /// two DualOperands.
    /// </summary>
    internal static unsafe void Classify(DualOperand* first, DualOperand* second, BoundsBuilder* builder, NativeRecord0R* record, Cell2* cell, StandardIntersection* results, EmitSink* sink)
    {
        SetClassification(builder, Flag.Relation, record, GetRecordKind(record));
        bool firstHasArea = GetDimension(first) != 2UL;
        bool secondHasArea = GetDimension(second) != 2UL;
        int crossSide = firstHasArea && secondHasArea ? OrientationEFC(results) : 0;
        int firstSide = firstHasArea ? OrientationABC(results) : 0;
        int secondSide = secondHasArea ? OrientationABF(results) : 0;
        if (crossSide == 0 && firstSide == secondSide)
        {
            SetAction(builder, Action.Coincident);
        }
        else if (secondSide * firstSide != -1)
        {
            SetInside(crossSide != -1, builder);
        }
        else
        {
            SetInside(firstSide != -1, builder);
        }
    }

    internal static unsafe void Complete(DualOperand* first, DualOperand* second, BoundsBuilder builder, BoundsArgs* args, OperandResult* result)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProbeNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, SelfResults* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return ProbeLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    internal static unsafe void ReleaseBounds(BoundsBuilder* builder)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VisitNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, ListResults* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return VisitLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    internal static unsafe void Complete(DualOperand* first, DualOperand* second, BoundsBuilder builder, BoundsArgs2* args, OperandResult* result)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VisitNextLevel(Range* range, Index3* first, Index3* last, ulong depth, ulong limit, PassInitResults* data, SegmentPart* partA, SegmentInfo* infoA, SegmentPart* partB, SegmentInfo* infoB, Context2* context)
    {
        return VisitLevel(range, first, last, depth + 1UL, limit, data, partA, infoA, partB, infoB, context);
    }

    internal static unsafe void ResetBounds(BoundsBuilder* builder)
    {
    }

    /// <summary>
    /// Same limit as the BoundsBuilder allocator below, where 200-byte items keep the product
    /// within a ulong.
    /// </summary>
    internal static unsafe ulong MaxSize(BoundsVector* vector)
    {
        return 92233720368547758UL;
    }

    internal static unsafe ulong MaxSize(BoundsPlusVector* vector)
    {
        return 92233720368547758UL;
    }

    /// <summary>
    /// Allocates 200 bytes per builder. 92233720368547758 × 200 = 18446744073709551600, the largest
    /// multiple of 200 not above ulong.MaxValue. A negative count read through the cast fails this
    /// check.
    /// </summary>
    internal static unsafe BoundsBuilder* Allocate(BoundsBuilderAllocator* allocator, ulong* count)
    {
        ulong requested = (ulong)(*(long*)count);
        if (requested > 92233720368547758UL)
        {
            ThrowLengthError();
        }
        return (BoundsBuilder*)AllocateBytes(requested * 200UL);
    }
}
