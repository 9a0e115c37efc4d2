internal partial class Module1
{
  internal static unsafe Orientation ClassifyOrientation(Point2D_Native* first, Point2D_Native* second, Point2D_Native* third, Transform* transform)
  {
    // c's result picks the case: -1 gives Clockwise, 1 gives CounterClockwise, and any other value
    // falls through to the collinear test.
    int side = Module1.c(first, second, third);
    Orientation turn;
    Orientation result;
    if (side == -1)
    {
      result = global::Orientation.Clockwise;
    }
    else
    {
      if (side == 1)
      {
        turn = global::Orientation.CounterClockwise;
      }
      else
      {
        Orientation collinear;
        // Only in the collinear case is aky consulted. A result of 1 gives CollinearInside, and
        // anything else gives CollinearOutside.
        if (Module1.aky(first, second, third) == 1)
        {
          collinear = global::Orientation.CollinearInside;
        }
        else
        {
          collinear = global::Orientation.CollinearOutside;
        }
        turn = collinear;
      }
      result = turn;
    }
    return result;
  }

  internal static unsafe void AppendOrderedPoints(Triangle* triangle, Point2D_Native* first, Point2D_Native* second, Point2D_Native* third, Point2D_Native* fourth, SignPolicy policy, Scalar* scalar, PointVector_Native* accumulator)
  {
    // The scalar is read as a double and its magnitude is taken twice. The two magnitudes feed the
    // swap test below.
    double value = *(double*)scalar;
    int firstNegative;
    if (value < 0)
    {
      firstNegative = 1;
    }
    else
    {
      firstNegative = 0;
    }
    double magnitudeB;
    double magnitudeA;
    if (firstNegative != 0)
    {
      magnitudeA = System.Math.Abs(value);
    }
    else
    {
      magnitudeA = value;
    }
    int secondNegative;
    if (value < 0)
    {
      secondNegative = 1;
    }
    else
    {
      secondNegative = 0;
    }
    if (secondNegative != 0)
    {
      magnitudeB = System.Math.Abs(value);
    }
    else
    {
      magnitudeB = value;
    }
    int swap;
    if (policy == SignPolicy.Lower && magnitudeB < 0 && -magnitudeB > magnitudeA || policy == SignPolicy.Upper && magnitudeA < 0 && -magnitudeA > magnitudeB)
    {
      swap = 1;
    }
    else
    {
      swap = 0;
    }
    // When swap is set, fourth is appended to the accumulator before second; otherwise second
    // comes first. Either way exactly these two points are appended through b, and first and third
    // are not appended.
    if (swap != 0)
    {
      Module1.b(accumulator, fourth);
      Module1.b(accumulator, second);
    }
    else
    {
      Module1.b(accumulator, second);
      Module1.b(accumulator, fourth);
    }
  }

  internal static double TwoPi()
  {
    // Computed on every call rather than stored; the result is about 6.2832.
    return 2 * System.Math.PI;
  }

  internal static unsafe bool CheckThreeAxes(Bounds* first, Bounds* second, AxisSet* axes, Point2D_Native* x, Point2D_Native* y, Point2D_Native* z)
  {
    int matched;
    // The && chain short-circuits, so axis 1 is checked only if axis 0 passes, and axis 2 only if
    // axis 1 passes. The checks run in index order 0, 1, 2, each paired with x, y and z
    // respectively.
    if (Module1.a(first, second, axes, 0, x) && Module1.a(first, second, axes, 1, y) && Module1.a(first, second, axes, 2, z))
    {
      matched = 1;
    }
    else
    {
      matched = 0;
    }
    return matched != 0;
  }

  /// <summary>
  /// Copies the leading 8 bytes of source into target and returns target so the call can be
  /// chained. No other bytes are touched.
  /// </summary>
  internal static unsafe NativeRecord0A* AssignFromIndex3(NativeRecord0A* target, Index3* source)
  {
    *(long*)target = *(long*)source;
    return target;
  }

  internal static unsafe LongRef* AssignFromIndex2(LongRef* target, Index2* source)
  {
    *(long*)target = *(long*)source;
    return target;
  }

  internal static unsafe bool MatchesContext(BoundingBox2D_Native* vertex, Context* context)
  {
    // The context pointer is reinterpreted as a point, so only the leading bytes of the context
    // are compared with the vertex.
    return Module1.c((Point2D_Native*)context, vertex);
  }

  internal static unsafe bool MatchesVertex(Point2D_Native* vector, BoundingBox2D_Native* vertex)
  {
    return Module1.c(vector, vertex);
  }

  internal static unsafe double Measure(Point2D_Native* first, Point2D_Native* second)
  {
    return Module1.g(first, second);
  }

  internal static unsafe bool DiffersFromVertex(Point2D_Native* vector, BoundingBox2D_Native* vertex, Tolerance* tolerance)
  {
    // Returns the exact negation of MatchesVertex's test; the tolerance argument plays no part in
    // the result.
    return !Module1.c(vector, vertex);
  }

  internal static unsafe void FreeHeader(Buffer* buffer, Header* header)
  {
    // The header is released with a fixed size of 104 bytes passed along with it. The buffer
    // argument is not used.
    Module1.OperatorDelete(header, 104ul);
  }

  internal static unsafe Array* AllocateArrayItems(ArrayInfo* info, ulong* count)
  {
    // The count is read as a signed long and reinterpreted as ulong, so a negative count becomes a
    // very large value and trips the limit check. The limit times 16 is 18446744073709551600,
    // which still fits in a ulong, so the multiplication below cannot wrap once the check has
    // passed.
    ulong size = (ulong)(*(long*)count);
    if (size > 1152921504606846975ul)
    {
      Module1.cx();
    }
    return (Array*)Module1.AllocateBytes(size * 16);
  }

  internal static unsafe void InitializeArrayRange(Array* first, Array* last, ArrayInfo* info)
  {
  }

  internal static unsafe int CompareCrossing(Point2D_Native* pivot, Point2D_Native* before, Point2D_Native* after, bool atStart, bool atEnd)
  {
    // Only the leading double of each point is compared. At the start, the result is +1 if after
    // lies above pivot and -1 otherwise. At the end, the result is -1 if before lies above pivot
    // and +1 otherwise.
    double pivotValue = *(double*)pivot;
    double afterValue;
    double beforeValue = *(double*)before;
    afterValue = *(double*)after;
    int crossing;
    int middle;
    int inner;
    int result;
    if (atStart)
    {
      int startSign;
      if (afterValue > pivotValue)
      {
        startSign = 1;
      }
      else
      {
        startSign = -1;
      }
      result = startSign;
    }
    else
    {
      // atStart is tested first, so if both flags are set the start rule wins.
      if (atEnd)
      {
        int endSign;
        if (beforeValue > pivotValue)
        {
          endSign = -1;
        }
        else
        {
          endSign = 1;
        }
        inner = endSign;
      }
      else
      {
        // For interior positions, a strict crossing is reported as ±2: before 1, pivot 2, after 3
        // gives 2, and before 3, pivot 2, after 1 gives -2. Touching the pivot value, or staying
        // on one side of it, gives 0.
        if (beforeValue < pivotValue && afterValue > pivotValue)
        {
          middle = 2;
        }
        else
        {
          if (afterValue < pivotValue && beforeValue > pivotValue)
          {
            crossing = -2;
          }
          else
          {
            crossing = 0;
          }
          middle = crossing;
        }
        inner = middle;
      }
      result = inner;
    }
    return result;
  }

  internal static unsafe void EvaluateComparison(Comparison* comparison, int* result)
  {
    int sign;
    long right;
    long left = Module1.d(comparison);
    right = Module1.c(comparison);
    // The sign is 1 when c exceeds d. Otherwise lower starts at -1, and when the two are equal
    // ~(-1) flips it to 0. For example, d=5 with c=3 gives -1, and d=5 with c=5 gives 0.
    if (right > left)
    {
      sign = 1;
    }
    else
    {
      int lower = -1;
      if (right >= left)
      {
        lower = ~lower;
      }
      sign = lower;
    }
    *result = sign;
    // The sign is stored through result before a receives the same pointer, so a sees the value
    // already written.
    Module1.a(comparison, result);
  }

  internal static unsafe bool IsFullyEqual(Comparison* comparison)
  {
    // True only when c and d agree and HasEqualEnds also holds. Because && short-circuits, the
    // second test runs only after the first passes.
    return Module1.c(comparison) == Module1.d(comparison) && Module1.HasEqualEnds(comparison);
  }

  internal static unsafe void SetRangeBounds(Range* range, Interval* lower, Interval* upper, Pair* pair)
  {
    // The lower bound is handed to a before the upper bound is handed to b. The pair argument is
    // not used.
    Module1.a(lower, range);
    Module1.b(range, upper);
  }

  internal static unsafe ulong ReadCounter(Ring2D_Native* counter)
  {
    return Module1.e(counter);
  }

  internal static unsafe Block2* AllocateBlock2Items(BlockPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // The limit times 72 stays within ulong range, so size * 72 cannot wrap once the check passes.
    // As elsewhere, a negative count read as ulong also exceeds the limit.
    if (size > 256204778801521550)
    {
      Module1.cx();
    }
    return (Block2*)Module1.AllocateBytes(size * 72);
  }

  internal static unsafe void ReleaseRecord0J(NativeRecord0J* record)
  {
    Module1.b((NativeRecord0K*)record);
  }

  internal static unsafe void ReleaseRecord0L(NativeRecord0L* record)
  {
    Module1.b((NativeRecord0M*)record);
  }

  internal static unsafe void ReleaseRecord0N(NativeRecord0N* record)
  {
  }

  internal static unsafe bool RangesSeparate(Range* first, Range* second)
  {
    // The ranges are separate if first's c value lies before second's start, or if first's start
    // lies after second's c value. Only when both of these fail does RangesApart compare the
    // second pair of values.
    if (Module1.c(first) < Module1.RangeStart(second))
    {
      return true;
    }
    if (Module1.RangeStart(first) > Module1.c(second))
    {
      return true;
    }
    return Module1.RangesApart(first, second);
  }

  internal static unsafe void ReleaseRecord0U(NativeRecord0U* record)
  {
    Module1.a(record);
  }

  internal static unsafe ulong MaxVertex2Count(Vertex2* items)
  {
    // A fixed cap that equals the 8-byte-element limit used by AllocateIndexArrays and
    // AllocateIds; it does not depend on items.
    return 2305843009213693951ul;
  }

  internal static unsafe ulong MaxEdge2Count(Edge2* items)
  {
    return 2305843009213693951ul;
  }

  internal static unsafe ulong MaxIndex2Count(Index2* items)
  {
    return 2305843009213693951ul;
  }

  internal static unsafe ulong MaxIndex3Count(Index3* items)
  {
    return 2305843009213693951ul;
  }

  internal static unsafe ulong MaxLimitsCount(Limits* items)
  {
    // Equals the limit checked in AllocateCounters for its 24-byte elements.
    return 768614336404564650ul;
  }

  internal static unsafe void ReleaseRecord0V(NativeRecord0V* record)
  {
    Module1.b((NativeRecord0K*)record);
  }

  internal static unsafe void ReleaseRecord0W(NativeRecord0W* record)
  {
    Module1.b((NativeRecord0M*)record);
  }

  internal static unsafe long RangeStart(Range* range)
  {
    // The start is simply the leading long stored in the range.
    return *(long*)range;
  }

  internal static unsafe bool RangesApart(Range* first, Range* second)
  {
    // Uses the same two-sided test as RangesSeparate, applied to the values from bpy and b: apart
    // if first's bpy value is below second's b value, or first's b value is above second's bpy
    // value.
    if (Module1.bpy(first) < Module1.b(second))
    {
      return true;
    }
    return Module1.b(first) > Module1.bpy(second);
  }

  internal static unsafe Id* AssignId(Id* target, Block2* source, amw* tag)
  {
    *(long*)target = (long)(void*)source;
    return target;
  }

  internal static unsafe ulong MaxLargeRecordCount(axk* items)
  {
    return 177372539170284150ul;
  }

  internal static unsafe ulong MaxBlockCount(aue* items)
  {
    return 288230376151711743ul;
  }

  internal static unsafe void ReleaseRecord0Y(NativeRecord0Y* record)
  {
    Module1.a((StorageInfo*)record);
  }

  internal static unsafe void ReleaseRecord00(NativeRecord00* record)
  {
    Module1.a(record);
  }

  internal static unsafe bool Record04Differ(NativeRecord04* first, NativeRecord04* second)
  {
    return *(long*)first != *(long*)second;
  }

  internal static unsafe bool TryMatch(Matcher* matcher, Context* context, AxisSet* first, AxisSet* second)
  {
    return Module1.a(matcher, context, first, second);
  }

  internal static unsafe NativeRecord04* AssignRecord04(NativeRecord04* target, NativeRecord0Z.NativeRecord0ZInner* source, amw* tag)
  {
    *(long*)target = (long)(void*)source;
    return target;
  }

  internal static unsafe Point2D_Native* GetFirstVector(Ring2D_Native* counter)
  {
    return *(Point2D_Native**)counter;
  }

  internal static unsafe bool DescendSegmentsAlternate(Range* range, Index3* first, Index3* last, ulong depth, ulong maxDepth, Segment* segment, SegmentPart* firstPart, SegmentInfo* firstInfo, SegmentPart* secondPart, SegmentInfo* secondInfo, Context2* context)
  {
    // Forwards every argument unchanged to b, except depth, which goes one level deeper. The
    // increment is what lets maxDepth bound the recursion.
    return Module1.b(range, first, last, depth + 1, maxDepth, segment, firstPart, firstInfo, secondPart, secondInfo, context);
  }

  internal static unsafe bool TryHandlePlanePair(Plane* first, Plane* second, Context* context, NativeRecord0R* record, Cell2* cell, NativeRecord0T* signs, EmitSink* sink)
  {
    return false;
  }

  internal static unsafe bool Record0RAcceptsPlane(NativeRecord0R* record, Plane* plane)
  {
    return false;
  }

  internal static unsafe void HandlePlanePair(Plane* first, Plane* second, Context* context, NativeRecord0R* record, Cell2* cell, NativeRecord0T* signs, EmitSink* sink)
  {
    // The intersection flag is recorded on the context first, using a value taken from the record,
    // before any sign is examined.
    Module1.a(context, Flag.Intersection, record, Module1.a(record));
    int signB;
    int signC;
    // Three orientation signs are taken from the sign record. Coplanar is reported only when signA
    // is 0 and signB equals signC.
    int signA = Module1.SignEFC(signs);
    signB = Module1.SignABC(signs);
    signC = Module1.SignABF(signs);
    if (signA == 0 && signB == signC)
    {
      Module1.a(context, Action.Coplanar);
    }
    else
    {
      byte fromSecond;
      // If signB and signC are not strictly opposite (their product is not -1), the flag passed to
      // a is signA != -1. Otherwise it is signB != -1. For example, signB=1 and signC=-1 give a
      // product of -1, so true is passed.
      if (signC * signB != -1)
      {
        byte notNegative;
        if (signA == -1)
        {
          notNegative = 0;
        }
        else
        {
          notNegative = 1;
        }
        byte fromFirst = notNegative;
        Module1.a(fromFirst != 0, context);
      }
      else
      {
        byte notNegative;
        if (signB == -1)
        {
          notNegative = 0;
        }
        else
        {
          notNegative = 1;
        }
        fromSecond = notNegative;
        Module1.a(fromSecond != 0, context);
      }
    }
  }

  internal static unsafe void EmitPlanePair(Plane* first, Plane* second, Context context, EmitState* state, NativeRecord0Q* record)
  {
  }

  internal static unsafe bool DescendEdges(BoundingBox2D_Native* vertex, Index2* first, Edge2* last, ulong depth, ulong maxDepth, Edge4* edge, EdgePart* firstPart, EdgeInfo* firstInfo, EdgePart2* secondPart, EdgeInfo2* secondInfo, Context2* context)
  {
    // Like the other Descend methods, this passes all arguments through to d with depth increased
    // by one.
    return Module1.d(vertex, first, last, depth + 1, maxDepth, edge, firstPart, firstInfo, secondPart, secondInfo, context);
  }

  internal static unsafe bool DescendFaces(BoundingBox2D_Native* vertex, Index2* first, Vertex2* last, ulong depth, ulong maxDepth, Edge3* edge, EdgePart* edgePart, FacePart* facePart, FaceInfo* faceInfo, Face* face, Context2* context)
  {
    return Module1.d(vertex, first, last, depth + 1, maxDepth, edge, edgePart, facePart, faceInfo, face, context);
  }

  internal static unsafe Cursor* GetCursorAt(Offset* offset, long* index)
  {
    // The offset's leading long serves as the base position; a combines it with the index to give
    // the cursor.
    long start = *(long*)offset;
    return Module1.a((OffsetBase*)offset, start, index);
  }

  internal static unsafe void CompareRecord0O(NativeRecord0O* record, int* result)
  {
    int sign;
    double right;
    // Compares the two doubles from d and c: the result is 1 when c is larger, -1 when it is
    // smaller, and 0 when they are equal. If either value is NaN, both comparisons fail and 0 is
    // written.
    double left = Module1.d(record);
    right = Module1.c(record);
    if (right > left)
    {
      sign = 1;
    }
    else
    {
      int lower;
      if (right < left)
      {
        lower = -1;
      }
      else
      {
        lower = 0;
      }
      sign = lower;
    }
    *result = sign;
  }

  internal static unsafe void LinkVertex(BoundingBox2D_Native* vertex, Point2D_Native* first, Point2D_Native* second, Link* link)
  {
    // The vertex is linked to first through bqm before it is linked to second through bqf. The
    // link argument is not used.
    Module1.bqm(first, vertex);
    Module1.bqf(vertex, second);
  }

  internal static unsafe bool HasEqualEnds(Comparison* comparison)
  {
    // True when the values from a and b are equal.
    long end = Module1.a(comparison);
    return Module1.b(comparison) == end;
  }

  internal static unsafe IndexArray* AllocateIndexArrays(IndexPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // The limit times 8 is 2^64 - 8, so the byte size cannot wrap. The same check and limit appear
    // in the three allocators that follow.
    if (size > 2305843009213693951ul)
    {
      Module1.cx();
    }
    return (IndexArray*)Module1.AllocateBytes(size * 8);
  }

  internal static unsafe OffsetArray* AllocateOffsetArrays(OffsetPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    if (size > 2305843009213693951ul)
    {
      Module1.cx();
    }
    return (OffsetArray*)Module1.AllocateBytes(size * 8);
  }

  internal static unsafe WeightArray* AllocateWeightArrays(WeightPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    if (size > 2305843009213693951ul)
    {
      Module1.cx();
    }
    return (WeightArray*)Module1.AllocateBytes(size * 8);
  }

  internal static unsafe FlagArray* AllocateFlagArrays(FlagPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    if (size > 2305843009213693951ul)
    {
      Module1.cx();
    }
    return (FlagArray*)Module1.AllocateBytes(size * 8);
  }

  internal static unsafe Ring2D_Native* AllocateCounters(VertexPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // The limit times 24 is 18446744073709551600, which keeps size * 24 within ulong range.
    if (size > 768614336404564650ul)
    {
      Module1.cx();
    }
    return (Ring2D_Native*)Module1.AllocateBytes(size * 24);
  }

  internal static unsafe double PointDot(Point* first, Point* second)
  {
    double secondValue;
    double firstValue = *(double*)first;
    secondValue = *(double*)second;
    // Multiplies the leading doubles of the two points and adds e's result for the same pair.
    return Module1.e(first, second) + secondValue * firstValue;
  }

  internal static unsafe void InitializeIdRange(Id* first, Id* last, Meta* meta)
  {
  }

  internal static unsafe bool CheckTwoAxes(Bounds* first, Bounds* second, AxisSet* axes, Point2D_Native* x, Point2D_Native* y)
  {
    int matched;
    // A two-axis version of CheckThreeAxes: axis 1 is tested only if axis 0 passes.
    if (Module1.a(first, second, axes, 0, x) && Module1.a(first, second, axes, 1, y))
    {
      matched = 1;
    }
    else
    {
      matched = 0;
    }
    return matched != 0;
  }

  internal static unsafe void InitializeInnerRange(NativeRecord0Z.NativeRecord0ZInner* first, NativeRecord0Z.NativeRecord0ZInner* last, EntryMeta* meta)
  {
  }

  internal static unsafe bool VectorsMatch(Point2D_Native* first, Point2D_Native* second)
  {
    return Module1.p(first, second);
  }

  internal static unsafe void ReadCursorLow(Cursor2* cursor, Point2D_Native* target)
  {
    *(double*)target = Module1.c(cursor);
    Module1.a(cursor, target);
  }

  internal static unsafe void ReadCursorHigh(Cursor2* cursor, Point2D_Native* target)
  {
    *(double*)target = Module1.b(cursor);
    Module1.b(cursor, target);
  }

  internal static unsafe ulong SelectCount(Selector* selector, bool useSelected)
  {
    ulong count;
    // SelectorCount itself returns c(selector), so both branches produce the same value.
    if (useSelected)
    {
      count = Module1.SelectorCount(selector);
    }
    else
    {
      count = Module1.c(selector);
    }
    return count;
  }

  internal static unsafe void ResetContext(Context* context)
  {
  }

  internal static unsafe int SignEFB(NativeRecord0T* signs)
  {
    Interval* middle;
    // Each Sign method fetches three intervals from the record and passes them to b as (first,
    // middle, last). Only the choice of accessors differs from one method to the next. Here the
    // order is e, f, b.
    Interval* last = Module1.b(signs);
    middle = Module1.f(signs);
    return Module1.b(Module1.e(signs), middle, last);
  }

  internal static unsafe int SignDEB(NativeRecord0T* signs)
  {
    Interval* middle;
    Interval* last = Module1.b(signs);
    middle = Module1.e(signs);
    return Module1.b(Module1.d(signs), middle, last);
  }

  internal static unsafe int SignBCE(NativeRecord0T* signs)
  {
    Interval* middle;
    Interval* last = Module1.e(signs);
    middle = Module1.c(signs);
    return Module1.b(Module1.b(signs), middle, last);
  }

  internal static unsafe int SignABE(NativeRecord0T* signs)
  {
    Interval* middle;
    Interval* last = Module1.e(signs);
    middle = Module1.b(signs);
    return Module1.b(Module1.a(signs), middle, last);
  }

  internal static unsafe int SignEFC(NativeRecord0T* signs)
  {
    Interval* middle;
    // Called by HandlePlanePair as signA, with the intervals taken in the order e, f, c.
    Interval* last = Module1.c(signs);
    middle = Module1.f(signs);
    return Module1.b(Module1.e(signs), middle, last);
  }

  internal static unsafe int SignDEF(NativeRecord0T* signs)
  {
    Interval* middle;
    Interval* last = Module1.f(signs);
    middle = Module1.e(signs);
    return Module1.b(Module1.d(signs), middle, last);
  }

  internal static unsafe int SignABF(NativeRecord0T* signs)
  {
    Interval* middle;
    Interval* last = Module1.f(signs);
    middle = Module1.b(signs);
    return Module1.b(Module1.a(signs), middle, last);
  }

  internal static unsafe int SignDEC(NativeRecord0T* signs)
  {
    Interval* middle;
    Interval* last = Module1.c(signs);
    middle = Module1.e(signs);
    return Module1.b(Module1.d(signs), middle, last);
  }

  internal static unsafe int SignABC(NativeRecord0T* signs)
  {
    Interval* middle;
    // Called by HandlePlanePair as signB; the intervals come in the order a, b, c.
    Interval* last = Module1.c(signs);
    middle = Module1.b(signs);
    return Module1.b(Module1.a(signs), middle, last);
  }

  internal static unsafe ulong MaxStorageCount(StorageInfo* items)
  {
    // Matches the limit that AllocateNode2Items checks for its 112-byte elements.
    return 164703072086692425ul;
  }

  internal static unsafe ulong MaxWideRecordCount(att* items)
  {
    return 153722867280912930ul;
  }

  internal static unsafe ulong MaxHugeBlockCount(atx* items)
  {
    return 72057594037927935ul;
  }

  internal static unsafe ulong MaxMediumRecordCount(atf* items)
  {
    return 384307168202282325ul;
  }

  internal static unsafe az5* AssignIndexRef(az5* target, IndexArray* source, amw* tag)
  {
    *(long*)target = (long)(void*)source;
    return target;
  }

  internal static unsafe az7* AssignOffsetRef(az7* target, OffsetArray* source, amw* tag)
  {
    *(long*)target = (long)(void*)source;
    return target;
  }

  internal static unsafe LongRef* AssignWeightRef(LongRef* target, WeightArray* source, amw* tag)
  {
    *(long*)target = (long)(void*)source;
    return target;
  }

  internal static unsafe NativeRecord0A* AssignFlagRef(NativeRecord0A* target, FlagArray* source, amw* tag)
  {
    *(long*)target = (long)(void*)source;
    return target;
  }

  internal static unsafe as4* AssignNodeRef(as4* target, Node* source, amw* tag)
  {
    *(long*)target = (long)(void*)source;
    return target;
  }

  internal static unsafe void RefreshDataRef(DataRef* data)
  {
    *(long*)data = Module1.a((DataInfo*)data);
  }

  internal static unsafe bool IsOutsideInDirection(int direction, Interval* interval, Range* other, Range* range)
  {
    int outside;
    // With direction 1, the interval is outside when its leading long is before the range start.
    // With direction -1, it is outside when that long is after c(range). Any other direction value
    // gives false, and other is not consulted.
    if (direction == 1 && *(long*)interval < Module1.RangeStart(range) || direction == -1 && *(long*)interval > Module1.c(range))
    {
      outside = 1;
    }
    else
    {
      outside = 0;
    }
    return outside != 0;
  }

  internal static unsafe Record* AllocateRecordItems(RecordPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // The limit times 120 is 18446744073709551600, so size * 120 cannot wrap. AllocateNodeItems
    // uses the same bound.
    if (size > 153722867280912930ul)
    {
      Module1.cx();
    }
    return (Record*)Module1.AllocateBytes(size * 120);
  }

  internal static unsafe Block* AllocateBlockItems(BlockPool2* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // 256 bytes per element; the limit times 256 equals 2^64 - 256.
    if (size > 72057594037927935ul)
    {
      Module1.cx();
    }
    return (Block*)Module1.AllocateBytes(size * 256);
  }

  internal static unsafe Polygon2D_Native* AllocateSlotItems(SlotPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // The limit times 48 is 18446744073709551600, within ulong range.
    if (size > 384307168202282325ul)
    {
      Module1.cx();
    }
    return (Polygon2D_Native*)Module1.AllocateBytes(size * 48);
  }

  internal static unsafe Node2* AllocateNode2Items(NodePool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // The limit times 112 is 18446744073709551600, within ulong range.
    if (size > 164703072086692425ul)
    {
      Module1.cx();
    }
    return (Node2*)Module1.AllocateBytes(size * 112);
  }

  internal static unsafe ulong SelectorCount(Selector* selector)
  {
    return Module1.c(selector);
  }

  internal static unsafe void AdvanceRecord1F(NativeRecord1F* record)
  {
    *(long*)record += 16;
    Module1.a(record, true);
  }

  internal static unsafe bool VerticesApart(BoundingBox2D_Native* first, BoundingBox2D_Native* second)
  {
    double firstLow;
    // Tests the f/e pair first and returns true as soon as either side shows a gap. Only if both
    // tests fail does it fall back to VerticesApartPrimary, which tests the c/d pair.
    double firstHigh = Module1.f(first);
    if (firstHigh < Module1.e(second))
    {
      return true;
    }
    firstLow = Module1.e(first);
    if (firstLow > Module1.f(second))
    {
      return true;
    }
    return Module1.VerticesApartPrimary(first, second);
  }

  internal static unsafe bool Record1JDiffer(NativeRecord1J* first, NativeRecord1J* second)
  {
    return *(long*)first != *(long*)second;
  }

  internal static unsafe bool Record1KDiffer(NativeRecord1K* first, NativeRecord1K* second)
  {
    return *(long*)first != *(long*)second;
  }

  internal static unsafe bool IsZero(NativeRecord1G* record)
  {
    int result;
    // True only when the value is neither above nor below zero. That holds for 0.0, -0.0 and also
    // NaN, since every comparison with NaN is false.
    double value = *(double*)record;
    int positive;
    if (value > 0)
    {
      positive = 1;
    }
    else
    {
      positive = 0;
    }
    result = 0;
    if (positive == 0)
    {
      int negative;
      if (value < 0)
      {
        negative = 1;
      }
      else
      {
        negative = 0;
      }
      if (negative == 0)
      {
        result = 1;
      }
    }
    return result != 0;
  }

  internal static unsafe ulong MaxRecord00Count(NativeRecord00* items)
  {
    return 576460752303423487ul;
  }

  internal static unsafe void ReleaseRecord1M(NativeRecord1M* record)
  {
    Module1.a(record);
  }

  internal static unsafe ulong MaxPointsCount(Points* items)
  {
    return 153722867280912930ul;
  }

  internal static unsafe ulong MaxSegmentsCount(Segments* items)
  {
    return 42700796466920258ul;
  }

  internal static unsafe bool VerticesApartPrimary(BoundingBox2D_Native* first, BoundingBox2D_Native* second)
  {
    double firstLow;
    double firstHigh = Module1.c(first);
    if (firstHigh < Module1.d(second))
    {
      return true;
    }
    firstLow = Module1.d(first);
    if (firstLow > Module1.c(second))
    {
      return true;
    }
    return false;
  }

  internal static unsafe void CopyToPoint(Point2D_Native* source, Point* target)
  {
    *(double*)target = *(double*)source;
    Module1.a(source, target);
  }

  internal static unsafe NativeRecord1J* AssignRecord1J(NativeRecord1J* target, NativeRecord0U* source)
  {
    *(long*)target = *(long*)source;
    return target;
  }

  internal static unsafe bool DescendSegments(Range* range, Index3* first, Index3* last, ulong depth, ulong maxDepth, Segment* segment, SegmentPart* firstPart, SegmentInfo* firstInfo, SegmentPart* secondPart, SegmentInfo* secondInfo, Context2* context)
  {
    return Module1.d(range, first, last, depth + 1, maxDepth, segment, firstPart, firstInfo, secondPart, secondInfo, context);
  }

  internal static unsafe void CopyVector(Point2D_Native* target, Point2D_Native* source, Value2* tag)
  {
    *(double*)target = *(double*)source;
  }

  internal static unsafe Node* AllocateNodeItems(SegmentPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    if (size > 153722867280912930ul)
    {
      Module1.cx();
    }
    // 120-byte elements, guarded by the same limit as AllocateRecordItems.
    return (Node*)Module1.AllocateBytes(size * 120);
  }

  internal static unsafe bool IntervalsDisjoint(Interval* firstStart, Interval* firstEnd, Interval* secondStart, Interval* secondEnd)
  {
    long secondHigh;
    long secondLow;
    long firstHigh;
    long firstLow = *(long*)firstStart;
    firstHigh = *(long*)firstEnd;
    secondLow = *(long*)secondStart;
    secondHigh = *(long*)secondEnd;
    // Each pair is put into low-to-high order first, so the bounds may be passed in either order.
    // Equal endpoints count as overlap: [1,3] and [3,5] are not disjoint, while [1,3] and [4,5]
    // are.
    if (firstLow > firstHigh)
    {
      long swapped = firstLow;
      firstLow = firstHigh;
      firstHigh = swapped;
    }
    if (secondLow > secondHigh)
    {
      long swapped = secondLow;
      secondLow = secondHigh;
      secondHigh = swapped;
    }
    int disjoint;
    if (!(firstHigh < secondLow) && !(secondHigh < firstLow))
    {
      disjoint = 0;
    }
    else
    {
      disjoint = 1;
    }
    return disjoint != 0;
  }

  internal static unsafe NativeRecord1A.NativeRecord1AInner* BuildInner(NativeRecord1A.NativeRecord1AInner* result, Cursor2* first, Cursor2* second, Interval* firstStart, Interval* firstEnd, Interval* secondStart, Interval* secondEnd, bool fromFirst, bool fromSecond)
  {
    // fromFirst takes priority over fromSecond. Each single-source case passes its own start plus
    // the other interval's two bounds, with a trailing flag of true for first and false for
    // second. When neither flag is set, both cursors and all four bounds go to a seven-argument a.
    if (fromFirst)
    {
      Module1.a(result, first, *(long*)firstStart, *(long*)secondStart, *(long*)secondEnd, true);
      return result;
    }
    if (fromSecond)
    {
      Module1.a(result, second, *(long*)secondStart, *(long*)firstStart, *(long*)firstEnd, false);
      return result;
    }
    Module1.a(result, first, second, *(long*)firstStart, *(long*)firstEnd, *(long*)secondStart, *(long*)secondEnd);
    return result;
  }

  internal static unsafe Context* AllocateContexts(SheetPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // The limit times 432 is 18446744073709551456, just below 2^64, so size * 432 cannot wrap.
    if (size > 42700796466920258ul)
    {
      Module1.cx();
    }
    return (Context*)Module1.AllocateBytes(size * 432);
  }

  internal static unsafe NativeRecord0Z.NativeRecord0ZInner* AllocateInnerRecords(EntryMeta* meta, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // 32 bytes per element; the limit times 32 equals 2^64 - 32.
    if (size > 576460752303423487ul)
    {
      Module1.cx();
    }
    return (NativeRecord0Z.NativeRecord0ZInner*)Module1.AllocateBytes(size * 32);
  }

  internal static unsafe void ReleaseRecord1Q(NativeRecord1Q* record)
  {
    // The record's leading long is treated as an address, and it is deleted only when that address
    // is non-zero.
    ulong address = (ulong)(*(long*)record);
    if (address != 0)
    {
      Module1.OperatorDelete((void*)address);
    }
  }

  internal static unsafe long RoundToLong(double* value)
  {
    double number = *value;
    double shifted;
    // Shifts the value by 0.5 away from zero before b converts it, so 2.5 becomes 3.0 and -2.5
    // becomes -3.0.
    if (number < 0)
    {
      shifted = number - 0.5;
    }
    else
    {
      shifted = number + 0.5;
    }
    return Module1.b(shifted);
  }

  internal static unsafe ulong MaxRecord0UCount(NativeRecord0U* items)
  {
    return 2305843009213693951ul;
  }

  internal static unsafe bool DescendCellsAlternate(BoundingBox2D_Native* vertex, NativeRecord0U* first, NativeRecord0U* last, ulong depth, ulong maxDepth, CellPart* cell, CellInfo* firstInfo, CellInfo2* firstDetail, CellInfo* secondInfo, CellInfo2* secondDetail, Context2* context)
  {
    return Module1.b(vertex, first, last, depth + 1, maxDepth, cell, firstInfo, firstDetail, secondInfo, secondDetail, context);
  }

  internal static unsafe bool IntervalsMatch(Interval* first, Interval* second)
  {
    // The leading longs are compared first as a quick reject; a is consulted only when they agree.
    if (*(long*)first != *(long*)second)
    {
      return false;
    }
    return Module1.a(first, second);
  }

  internal static unsafe double SquaredDistance(Point2D_Native* from, Point2D_Native* to)
  {
    double delta;
    double toValue;
    double fromValue = *(double*)from;
    toValue = *(double*)to;
    // Squares the difference of the leading doubles. For example, 3 and 1 give a difference of 2
    // and a result of 4.
    delta = fromValue - toValue;
    return delta * delta + 0;
  }

  internal static unsafe double SquaredDistanceToPoint(Point2D_Native* from, Point* to)
  {
    double delta;
    double toValue;
    double fromValue = *(double*)from;
    toValue = *(double*)to;
    // Works the same way as SquaredDistance, but the second argument is a Point.
    delta = fromValue - toValue;
    return delta * delta + 0;
  }

  internal static unsafe Id* AllocateIds(Meta* meta, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    if (size > 2305843009213693951ul)
    {
      Module1.cx();
    }
    return (Id*)Module1.AllocateBytes(size * 8);
  }

  internal static unsafe long LongDeterminant(long* topLeft, long* topRight, long* bottomLeft, long* bottomRight)
  {
    long lowerLeft;
    long upperRight;
    long upperLeft = *topLeft;
    long lowerRight = *bottomRight;
    upperRight = *topRight;
    lowerLeft = *bottomLeft;
    // Computes topLeft*bottomRight - bottomLeft*topRight. For example, 2, 3, 4 and 5 in parameter
    // order give 2*5 - 4*3 = -2.
    return lowerRight * upperLeft - lowerLeft * upperRight;
  }

  internal static unsafe void ReleaseRecord1T(NativeRecord1T* record)
  {
    // The leading long is treated as an address and passed to a only when it is non-zero.
    ulong address = (ulong)(*(long*)record);
    if (address != 0)
    {
      Module1.a(address);
    }
  }

  internal static unsafe double Record1RHigh(NativeRecord1R* record)
  {
    // The record's leading long is handed to f to get the high value. The Low variant uses c, and
    // the Record1S pair uses e and d.
    return Module1.f(*(long*)record);
  }

  internal static unsafe double Record1SHigh(NativeRecord1S* record)
  {
    return Module1.e(*(long*)record);
  }

  internal static unsafe double Record1SLow(NativeRecord1S* record)
  {
    return Module1.d(*(long*)record);
  }

  internal static unsafe double Record1RLow(NativeRecord1R* record)
  {
    return Module1.c(*(long*)record);
  }

  internal static unsafe NativeRecord1J* AssignRecord1JFromId(NativeRecord1J* target, Id* source, amw* tag)
  {
    *(long*)target = (long)(void*)source;
    return target;
  }

  internal static unsafe ulong MaxRecord1MCount(NativeRecord1M* items)
  {
    return 1152921504606846975ul;
  }

  internal static unsafe void ScalePoint(Scale* scale, Point* point)
  {
    *(double*)point = *(double*)point * *(double*)scale;
  }

  internal static unsafe int ClassifyPosition(long* position, long* first, long* last)
  {
    long value = *position;
    long end;
    long start = *first;
    int descending;
    int ordered;
    int ascending;
    int notAtEnd;
    int result;
    // Returns 1 when the value equals start, and 3 when it equals end; the start test comes first.
    // Otherwise, when start < end, it returns 0 below start, 2 within the range and 4 past end.
    // For example, start 2 and end 8 give 0 for value 1, 2 for value 5 and 4 for value 10.
    if (value == start)
    {
      result = 1;
    }
    else
    {
      end = *last;
      if (value == end)
      {
        notAtEnd = 3;
      }
      else
      {
        if (start < end)
        {
          if (value < start)
          {
            ascending = 0;
          }
          else
          {
            int ascendingInside;
            if (value <= end)
            {
              ascendingInside = 2;
            }
            else
            {
              ascendingInside = 4;
            }
            ascending = ascendingInside;
          }
          ordered = ascending;
        }
        else
        {
          // A range with start >= end is walked downward: a value above start gives 0, one between
          // end and start gives 2, and one below end gives 4. When start equals end, a value
          // different from both gives 0 if above and 4 if below.
          if (value > start)
          {
            descending = 0;
          }
          else
          {
            int descendingInside;
            if (value >= end)
            {
              descendingInside = 2;
            }
            else
            {
              descendingInside = 4;
            }
            descending = descendingInside;
          }
          ordered = descending;
        }
        notAtEnd = ordered;
      }
      result = notAtEnd;
    }
    return result;
  }

  internal static unsafe NativeRecord1L* AllocateBins(BinPool* pool, ulong* count)
  {
    ulong size = (ulong)(*(long*)count);
    // The limit times 16 is 18446744073709551600, within ulong range.
    if (size > 1152921504606846975ul)
    {
      Module1.cx();
    }
    return (NativeRecord1L*)Module1.AllocateBytes(size * 16);
  }

  internal static unsafe void ReleaseRecord1W(NativeRecord1W* record)
  {
  }

  internal static unsafe bool DescendCells(BoundingBox2D_Native* vertex, NativeRecord0U* first, NativeRecord0U* last, ulong depth, ulong maxDepth, CellPart* cell, CellInfo* firstInfo, CellInfo2* firstDetail, CellInfo* secondInfo, CellInfo2* secondDetail, Context2* context)
  {
    // Passes every argument to d unchanged except depth, which grows by one. DescendCellsAlternate
    // does the same through b.
    return Module1.d(vertex, first, last, depth + 1, maxDepth, cell, firstInfo, firstDetail, secondInfo, secondDetail, context);
  }

  internal static unsafe bool KeysEqual(Key3* first, Key3* second)
  {
    // Equality here means only that the leading 8 bytes match.
    return *(long*)first == *(long*)second;
  }

  internal static unsafe bool KeysDiffer(Key3* first, Key3* second)
  {
    return *(long*)first != *(long*)second;
  }

  internal static unsafe bool ValuesEqual(Value* first, Value* second)
  {
    // Like KeysEqual, this compares only the leading 8 bytes of each value.
    return *(long*)first == *(long*)second;
  }
}
