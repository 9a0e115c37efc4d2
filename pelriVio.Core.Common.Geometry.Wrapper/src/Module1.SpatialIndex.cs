/*
 * Pointer-level helpers for native geometry containers and the axis-aligned boxes and points they
 * hold; no state is shared, as every method works only through the pointers it is given. The
 * allocation helpers cap the requested element count so that count times element size fits in 64
 * bits, and the MaxElementCount methods each return one of those caps. ReleaseBuffer, Release and
 * DeleteOwned free storage, while the empty DestroyRange, DestroyTrivial and DestroyItems
 * overloads leave elements untouched. Box routines read interval bounds per axis:
 * InitializeExtent, MaximizeWithBound and MinimizeWithBound chain to pick the widest axis, and
 * IsInside and the IsLessLexicographic chain test containment and separation axis by axis.
 * SelectInstance and CleanupInstance share one rule keyed on the sign of state: nonnegative means
 * the instance sits inside storage, negative means storage holds a pointer to it.
 */
#pragma warning disable 1591
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
internal partial class Module1
{
    /// <summary>
    /// Reads the count and calls cx when it exceeds 2305843009213693951, the largest count whose
    /// byte size still fits in 64 bits (2305843009213693951 * 8 = 18446744073709551608). It then
    /// requests count * 8 bytes, one 8-byte slot per pointer. The allocator argument is never read,
    /// and a zero count requests zero bytes.
    /// </summary>
    internal unsafe static a3j** AllocatePointerArray(a91* allocator, ulong* count)
    {
        // The count is read as a signed long and reinterpreted as unsigned, which keeps the bits,
        // so the cap check sees the full unsigned value.
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 2305843009213693951uL)
        {
            cx();
        }
        return (a3j**)AllocateBytes(ulongLength * 8uL);
    }
    /// <summary>
    /// Forwards through CopyPointerRangeInner to bvd and returns bvd's result unchanged.
    /// </summary>
    internal unsafe static a3j** CopyPointerRange(a3j** first, a3j** last, a3j** destination)
    {
        return CopyPointerRangeInner(first, last, destination);
    }
    /// <summary>
    /// Passes every argument on to d unchanged except level, which goes up by one, so a call at
    /// level 3 makes d see level 4; limit travels unchanged. The bool return is marshalled as a
    /// single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ContinueWithNextLevel(Range* range, Index3* first, Index3* last, ulong level, ulong limit, baq* state, SegmentPart* part, SegmentInfo* info, SegmentPart* otherPart, SegmentInfo* otherInfo, Context2* context)
    {
        return d(range, first, last, level + 1uL, limit, state, part, info, otherPart, otherInfo, context);
    }
    /// <summary>
    /// Same forwarding as the overload above; the two differ only in whether the state pointer is
    /// typed baq or bap.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ContinueWithNextLevel(Range* range, Index3* first, Index3* last, ulong level, ulong limit, bap* state, SegmentPart* part, SegmentInfo* info, SegmentPart* otherPart, SegmentInfo* otherInfo, Context2* context)
    {
        return d(range, first, last, level + 1uL, limit, state, part, info, otherPart, otherInfo, context);
    }
    /// <summary>
    /// Thin forwarder to bvd, called by CopyPointerRange.
    /// </summary>
    internal unsafe static a3j** CopyPointerRangeInner(a3j** first, a3j** last, a3j** destination)
    {
        return bvd(first, last, destination);
    }
    /// <summary>
    /// Reinterprets the point as a pointer to its first double without copying, so writes through
    /// the result change the point itself.
    /// </summary>
    internal unsafe static double* GetComponents(Point2D_Native* vector)
    {
        return (double*)vector;
    }
    /// <summary>
    /// Casts the bbx pointer to bby and hands it to b.
    /// </summary>
    internal unsafe static void Release(bbx* vector)
    {
        b((bby*)vector);
    }
    /// <summary>
    /// Reads the pointer-sized value at offset zero of the vector and returns it as a bbw pointer.
    /// </summary>
    internal unsafe static bbw* GetFirst(bbx* vector)
    {
        return *(bbw**)vector;
    }
    /// <summary>
    /// The int is widened to double before Math.Sqrt, so every int converts exactly; a negative
    /// value yields NaN.
    /// </summary>
    internal static double SqrtOfInt(int value)
    {
        return Math.Sqrt(value);
    }
    /// <summary>
    /// Empty body: the range is left as it is and the allocator is ignored.
    /// </summary>
    internal unsafe static void DestroyRange(bbw* first, bbw* last, bbz* allocator)
    {
    }
    /// <summary>
    /// Returns the same cap that AllocateBlock40 enforces for 40-byte elements: 461168601842738790
    /// * 40 = 18446744073709551600, which is within ulong range.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bby* vector)
    {
        return 461168601842738790uL;
    }
    /// <summary>
    /// Empty body, so the vertex is not modified.
    /// </summary>
    internal unsafe static void ResetVertex(Point2D_Native* vertex)
    {
    }
    /// <summary>
    /// Same capped allocation as AllocatePointerArray, but at 40 bytes per element and with the cap
    /// reported by MaxElementCount(bby*).
    /// </summary>
    internal unsafe static bbw* AllocateBlock40(bbz* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 461168601842738790uL)
        {
            cx();
        }
        return (bbw*)AllocateBytes(ulongLength * 40uL);
    }
    /// <summary>
    /// Returns the square root of whatever g yields for the two vertices; for example, a value of
    /// 25 from g gives 5.
    /// </summary>
    internal unsafe static double DistanceBetweenVertices(Point2D_Native* first, Point2D_Native* second)
    {
        double squared = g(first, second);
        return Math.Sqrt(squared);
    }
    /// <summary>
    /// Same pattern as DistanceBetweenVertices, taking the square root of the value that c returns
    /// for the vertex and the point.
    /// </summary>
    internal unsafe static double DistanceToPoint(Point2D_Native* vertex, Point* point)
    {
        double squared = c(vertex, point);
        return Math.Sqrt(squared);
    }
    /// <summary>
    /// Forwards the vector to b.
    /// </summary>
    internal unsafe static void Release(bcp* vector)
    {
        b(vector);
    }
    /// <summary>
    /// Passes the holder's first 64-bit field to a by value, not the holder pointer itself.
    /// </summary>
    internal unsafe static void Release(bcr* holder)
    {
        a(*(long*)holder);
    }
    /// <summary>
    /// Forwards the vector and the item to b.
    /// </summary>
    internal unsafe static void Append(bcp* vector, bcq* item)
    {
        b(vector, item);
    }
    /// <summary>
    /// Passes the list pointer to a as both arguments.
    /// </summary>
    internal unsafe static void Release(bcu* list)
    {
        a(list, list);
    }
    /// <summary>
    /// Reinterprets the bcz vector as bc4 before passing it to a.
    /// </summary>
    internal unsafe static void Release(bcz* vector)
    {
        a((bc4*)vector);
    }
    /// <summary>
    /// Forwards the vector and the item to b.
    /// </summary>
    internal unsafe static void Append(bc0* vector, bcs* item)
    {
        b(vector, item);
    }
    /// <summary>
    /// Forwards the vector to a.
    /// </summary>
    internal unsafe static void Release(bc0* vector)
    {
        a(vector);
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static bc3* Identity(bc3* value)
    {
        return value;
    }
    /// <summary>
    /// Computes the element address as the base pointer stored in the vector's first field plus
    /// index * 24; for example, index 2 lands 48 bytes past the base. No bounds check is made.
    /// </summary>
    internal unsafe static Point3D_Native* ElementAt(bc4* vector, ulong index)
    {
        return (Point3D_Native*)((long)(index * 24uL) + *(long*)vector);
    }
    /// <summary>
    /// Identical arithmetic to ElementAt(bc4*, ulong), with a 24-byte stride from the stored base
    /// pointer.
    /// </summary>
    internal unsafe static Point3D_Native* GetElementAt(bc4* vector, ulong index)
    {
        return (Point3D_Native*)((long)(index * 24uL) + *(long*)vector);
    }
    /// <summary>
    /// Both operands are reinterpreted as bc4 for the call to a. Target is returned so that
    /// assignments can chain.
    /// </summary>
    [SpecialName]
    internal unsafe static bcz* Assign(bcz* target, bcz* source)
    {
        a((bc4*)target, (bc4*)source);
        return target;
    }
    /// <summary>
    /// Matches the 80-byte cap used by AllocateElements(bc7*, ulong*): 230584300921369395 * 80 =
    /// 18446744073709551600.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bc0* vector)
    {
        return 230584300921369395uL;
    }
    /// <summary>
    /// Returns the logical negation of a's result for the two holders.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreDifferent(bcr* first, bcr* second)
    {
        int result = ((!a(first, second)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Passes all three pointers to a and then returns entry, so the call can be used inline.
    /// </summary>
    internal unsafe static bdb* InitializeEntry(bdb* entry, uint* index, double* value)
    {
        a(entry, index, value);
        return entry;
    }
    /// <summary>
    /// A default-initialized bca is passed as the middle argument to a. Target is returned for
    /// chaining.
    /// </summary>
    internal unsafe static bcq* CreateBufferCopy(bcq* target, bdb* source)
    {
        bca val = default(bca);
        a(target, val, source);
        return target;
    }
    /// <summary>
    /// Empty body: no per-element work is done on the range.
    /// </summary>
    internal unsafe static void DestroyRange(bcq* first, bcq* last, bc2* allocator)
    {
    }
    /// <summary>
    /// Returns the pointer stored in the first field of the holder.
    /// </summary>
    internal unsafe static an6* GetFirst(bcy* holder)
    {
        return *(an6**)holder;
    }
    /// <summary>
    /// Forwards to SwapUInt64.
    /// </summary>
    internal unsafe static void SwapUInt64Forward(ulong* first, ulong* second)
    {
        SwapUInt64(first, second);
    }
    /// <summary>
    /// Forwards to SwapPointers(bci**, bci**).
    /// </summary>
    internal unsafe static void SwapPointersForward(bci** first, bci** second)
    {
        SwapPointers(first, second);
    }
    /// <summary>
    /// Empty body: the Point3D_Native range and the allocator are untouched.
    /// </summary>
    internal unsafe static void DestroyRange(Point3D_Native* first, Point3D_Native* last, bc9* allocator)
    {
    }
    /// <summary>
    /// Reads the buffer's first field as an address and calls OperatorDelete only when it is
    /// nonzero, so an empty holder is skipped.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bde* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Forwards the vector to b.
    /// </summary>
    internal unsafe static void Release(bdg* vector)
    {
        b(vector);
    }
    /// <summary>
    /// Matches the 24-byte cap in AllocateElements(bc9*, ulong*): 768614336404564650 * 24 =
    /// 18446744073709551600.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bc4* vector)
    {
        return 768614336404564650uL;
    }
    /// <summary>
    /// Lets a write into result from first and second, then returns result so the call can be used
    /// as an expression.
    /// </summary>
    internal unsafe static Point3D_Native* ComputeInto(Point3D_Native* result, Point3D_Native* first, Point3D_Native* second)
    {
        a(result, first, second);
        return result;
    }
    /// <summary>
    /// Forwards to WeightedDotProduct.
    /// </summary>
    internal unsafe static double DotProduct(Point3D_Native* first, Point3D_Native* second)
    {
        return WeightedDotProduct(first, second);
    }
    /// <summary>
    /// Caps the count at 230584300921369395, calling cx above it, then requests 80 bytes per
    /// element.
    /// </summary>
    internal unsafe static bcs* AllocateElements(bc7* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 230584300921369395uL)
        {
            cx();
        }
        return (bcs*)AllocateBytes(ulongLength * 80uL);
    }
    /// <summary>
    /// Exchanges the two 64-bit values through a temporary. When both pointers are the same, the
    /// value ends up unchanged.
    /// </summary>
    internal unsafe static void SwapUInt64(ulong* first, ulong* second)
    {
        ulong temp = (ulong)(*(long*)first);
        *(long*)first = *(long*)second;
        *(long*)second = (long)temp;
    }
    /// <summary>
    /// Exchanges the two bci pointers through a temporary.
    /// </summary>
    internal unsafe static void SwapPointers(bci** first, bci** second)
    {
        bci* temp = *first;
        *first = *second;
        *second = temp;
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyRange(bdj* first, bdj* last, bdi* allocator)
    {
    }
    /// <summary>
    /// Caps the count at 768614336404564650, calling cx above it, then requests 24 bytes per
    /// Point3D_Native, the same stride that ElementAt(bc4*, ulong) uses.
    /// </summary>
    internal unsafe static Point3D_Native* AllocateElements(bc9* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 768614336404564650uL)
        {
            cx();
        }
        return (Point3D_Native*)AllocateBytes(ulongLength * 24uL);
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bdk* value)
    {
    }
    /// <summary>
    /// Multiplies the first doubles of the two points and adds bwa's result. For example, first
    /// doubles 2 and 3 with bwa returning 4 give 4 + 6 = 10.
    /// </summary>
    internal unsafe static double WeightedDotProduct(Point3D_Native* first, Point3D_Native* second)
    {
        double firstValue = *(double*)first;
        double secondValue = *(double*)second;
        return bwa(first, second) + secondValue * firstValue;
    }
    /// <summary>
    /// Equals the 16-byte cap: 1152921504606846975 * 16 = 18446744073709551600.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bcp* vector)
    {
        return 1152921504606846975uL;
    }
    /// <summary>
    /// Dereferences each pointer argument (count, values, stride, indices) and passes the values to
    /// a.
    /// </summary>
    internal unsafe static void ForwardArguments(an6* target, ulong* count, double** values, ulong* stride, int** indices)
    {
        a(target, (ulong)(*(long*)count), *values, (ulong)(*(long*)stride), *indices);
    }
    /// <summary>
    /// Caps the count at 1152921504606846975, calling cx above it, then requests 16 bytes per bcq.
    /// </summary>
    internal unsafe static bcq* AllocateElements(bc2* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 1152921504606846975uL)
        {
            cx();
        }
        return (bcq*)AllocateBytes(ulongLength * 16uL);
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bdr* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bdw* value)
    {
    }
    /// <summary>
    /// Reports the 16-byte cap.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bdg* vector)
    {
        return 1152921504606846975uL;
    }
    /// <summary>
    /// Scales only the first double of value by the first double of scale; any other fields are
    /// left as they were.
    /// </summary>
    internal unsafe static void ApplyScale(Scale* scale, Point3D_Native* value)
    {
        *(double*)value *= *(double*)scale;
    }
    /// <summary>
    /// True when CompareReversed(box, reference) is false. The reference is reinterpreted as bct,
    /// and item and tolerance are not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotBefore(bda* reference, bcs* item, amh* box, Tolerance* tolerance)
    {
        int result = ((!CompareReversed(box, (bct*)reference)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Same test as the bcs* overload; the int item is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotBefore(bda* reference, int* item, amh* box, Tolerance* tolerance)
    {
        int result = ((!CompareReversed(box, (bct*)reference)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Caps the count at 1152921504606846975, calling cx above it, then requests 16 bytes per bdj.
    /// </summary>
    internal unsafe static bdj* AllocateElements(bdi* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 1152921504606846975uL)
        {
            cx();
        }
        return (bdj*)AllocateBytes(ulongLength * 16uL);
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bd0* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// A negative stored int maps to -1 - value, so -1 gives 0 and -5 gives 4, while nonnegative
    /// values pass through. A value and its bitwise complement therefore decode alike, and
    /// int.MinValue gives int.MaxValue without overflow.
    /// </summary>
    internal unsafe static int DecodeIndex(bci* entry)
    {
        int value = *(int*)entry;
        if (value < 0)
        {
            return -1 - value;
        }
        return value;
    }
    /// <summary>
    /// Returns the first double of the box, which IsInside and ComputeOffsets use as the lower
    /// bound of the first axis.
    /// </summary>
    internal unsafe static double ReadFirst(amh* box)
    {
        return *(double*)box;
    }
    /// <summary>
    /// Reinterprets the instance as bd3 and passes it to b.
    /// </summary>
    internal unsafe static void Release(bd5* instance)
    {
        b((bd3*)instance);
    }
    /// <summary>
    /// Reinterprets the instance as bdn and passes it to bwi.
    /// </summary>
    internal unsafe static void Release(bd4* instance)
    {
        bwi((bdn*)instance);
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bd6* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bd7* value)
    {
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bdo* value)
    {
    }
    /// <summary>
    /// Runs MaximizeWithBound for axes 0 and 1 first, then moves to axis 2 when bml - bmm is
    /// strictly larger. Because the comparison is strict, ties keep the earlier axis; for example,
    /// spans 4, 7, 7 leave axis 1 with extent 7.
    /// </summary>
    internal unsafe static void MinimizeWithBound(amh* box, double* extent, ulong* axis)
    {
        double span;
        MaximizeWithBound(box, extent, axis);
        double upper = bml(box);
        span = upper;
        span -= bmm(box);
        if (*extent < span)
        {
            *(long*)axis = 2L;
            *extent = span;
        }
    }
    /// <summary>
    /// Builds a default a2h tag and calls the tagged overload, which has an empty body.
    /// </summary>
    internal unsafe static void DestroyItems(bdz* first, bdz* last)
    {
        a2h a2h = default(a2h);
        DestroyItems(first, last, a2h);
    }
    /// <summary>
    /// Passes the range and a default bcm tag to a.
    /// </summary>
    internal unsafe static void DestroyItems(bcs* first, bcs* last)
    {
        bcm bcm = default(bcm);
        a(first, last, bcm);
    }
    /// <summary>
    /// After InitializeExtent has set axis 0, switches to axis 1 with extent c - d when that span
    /// is strictly larger.
    /// </summary>
    internal unsafe static void MaximizeWithBound(amh* box, double* extent, ulong* axis)
    {
        double span;
        InitializeExtent(box, extent, axis);
        span = c(box);
        span -= d(box);
        if (*extent < span)
        {
            *(long*)axis = 1L;
            *extent = span;
        }
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyItems(bdz* first, bdz* last, a2h tag)
    {
    }
    /// <summary>
    /// Starts the widest-axis search at axis 0, taking the first axis's span f - ReadFirst as the
    /// extent; later steps only replace it with larger spans.
    /// </summary>
    internal unsafe static void InitializeExtent(amh* box, double* extent, ulong* axis)
    {
        *(long*)axis = 0L;
        double upper = f(box);
        *extent = upper - ReadFirst(box);
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal static void ReserveNothing()
    {
    }
    /// <summary>
    /// Sets the first coordinate to the mean of the box's first-axis bounds, for example bounds 2
    /// and 6 give 4, then passes the box and the midpoint to b.
    /// </summary>
    internal unsafe static void ComputeMidpoint(amh* box, Point3D_Native* midpoint)
    {
        double lower = ReadFirst(box);
        *(double*)midpoint = (f(box) + lower) * 0.5;
        b(box, midpoint);
    }
    internal unsafe static void DestroyTrivial(bd2* value)
    {
    }
    /// <summary>
    /// Calls a with the arguments in swapped order (other, box).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareReversed(amh* box, bct* other)
    {
        return a(other, box);
    }
    /// <summary>
    /// Returns a pointer to the smaller value, not the value itself. On a tie the first &gt;=
    /// second test holds, so second is returned.
    /// </summary>
    internal unsafe static ulong* MinUInt64Pointer(ulong* first, ulong* second)
    {
        ulong* result = ((((ulong)(*(long*)first) >= (ulong)(*(long*)second)) ? second : first));
        return result;
    }
    /// <summary>
    /// Returns a pointer to the larger value; on a tie second is returned as well.
    /// </summary>
    internal unsafe static ulong* MaxUInt64Pointer(ulong* first, ulong* second)
    {
        ulong* result = ((((ulong)(*(long*)first) <= (ulong)(*(long*)second)) ? second : first));
        return result;
    }
    /// <summary>
    /// Compares only the first double of each argument and ignores the comparer. A NaN on either
    /// side makes the result false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessThanDouble(bcl* comparer, bdu* first, bdu* second)
    {
        int result;
        result = ((*(double*)first < *(double*)second) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Returns the first double of the bct box.
    /// </summary>
    internal unsafe static double ReadFirst(bct* box)
    {
        return *(double*)box;
    }
    /// <summary>
    /// A nonnegative state means the instance lives inside storage, so storage itself is returned;
    /// a negative state means storage holds a pointer, which is read and returned. Context,
    /// instance and tag are not read.
    /// </summary>
    internal unsafe static bd4* SelectInstance(int state, bei* context, void* storage, bd4* instance, bcj tag)
    {
        if (state >= 0)
        {
            return (bd4*)storage;
        }
        return *(bd4**)storage;
    }
    /// <summary>
    /// Returns null.
    /// </summary>
    internal unsafe static bd4* NoFirstInstance()
    {
        return null;
    }
    /// <summary>
    /// Same sign rule as the bd4 overload, applied to bd5.
    /// </summary>
    internal unsafe static bd5* SelectInstance(int state, beh* context, void* storage, bd5* instance, bcj tag)
    {
        if (state >= 0)
        {
            return (bd5*)storage;
        }
        return *(bd5**)storage;
    }
    /// <summary>
    /// Returns null.
    /// </summary>
    internal unsafe static bd5* NoSecondInstance()
    {
        return null;
    }
    /// <summary>
    /// Measures the box's first-axis bounds relative to start along the direction from start to
    /// end. If end is at or above start, length is end - start and the offsets are lower - start
    /// and upper - start; otherwise both are mirrored about start. For example, start 10, end 4 and
    /// box [5, 8] give length 6 with offsets 2 and 5. Equal start and end take the first branch
    /// with length 0.
    /// </summary>
    internal unsafe static void ComputeOffsets(Point3D_Native* start, Point3D_Native* end, amh* box, double* lowerOffset, double* upperOffset, double* length)
    {
        double startValue = *(double*)start;
        double upper;
        double lower;
        double span;
        double endValue = *(double*)end;
        lower = ReadFirst(box);
        upper = f(box);
        if (*(double*)end >= *(double*)start)
        {
            span = endValue - startValue;
            *lowerOffset = lower - startValue;
            *upperOffset = upper - startValue;
        }
        else
        {
            span = startValue - endValue;
            *lowerOffset = startValue - upper;
            *upperOffset = startValue - lower;
        }
        *length = span;
    }
    /// <summary>
    /// Sets the first coordinate from e(box) before handing the box and the value to c.
    /// </summary>
    internal unsafe static void FillFromUpper(bct* box, Point3D_Native* value)
    {
        *(double*)value = e(box);
        c(box, value);
    }
    /// <summary>
    /// Sets the first coordinate from the box's first double, then hands the box and the value to
    /// d.
    /// </summary>
    internal unsafe static void FillFromLower(bct* box, Point3D_Native* value)
    {
        *(double*)value = ReadFirst(box);
        d(box, value);
    }
    /// <summary>
    /// Uses the same sign rule as SelectInstance, so both must see the same state. Nonnegative runs
    /// bwi on the instance in place; negative passes storage to DeleteOwned, which also frees the
    /// heap block.
    /// </summary>
    internal unsafe static void CleanupInstance(int state, bej* context, void* storage, bd4* instance, bcj tag)
    {
        if (state >= 0)
        {
            bwi((bdn*)storage);
        }
        else
        {
            DeleteOwned((bea*)storage);
        }
    }
    /// <summary>
    /// Nonnegative state runs b on the in-place instance; negative hands storage to
    /// DeleteOwned(beb*).
    /// </summary>
    internal unsafe static void CleanupInstance(int state, bej* context, void* storage, bd5* instance, bcj tag)
    {
        if (state >= 0)
        {
            b((bd3*)storage);
        }
        else
        {
            DeleteOwned((beb*)storage);
        }
    }
    /// <summary>
    /// Reads the owned pointer and does nothing when it is null. Otherwise it runs b on the object,
    /// then calls OperatorDelete with the size 960.
    /// </summary>
    internal unsafe static void DeleteOwned(beb* owner)
    {
        bd5* ptr = *(bd5**)owner;
        if (ptr != null)
        {
            b((bd3*)ptr);
            OperatorDelete(ptr, 960uL);
        }
    }
    /// <summary>
    /// Same pattern with bwi as the teardown, followed by OperatorDelete with the size 1368.
    /// </summary>
    internal unsafe static void DeleteOwned(bea* owner)
    {
        bd4* ptr = *(bd4**)owner;
        if (ptr != null)
        {
            bwi((bdn*)ptr);
            OperatorDelete(ptr, 1368uL);
        }
    }
    /// <summary>
    /// Returns null whatever its arguments.
    /// </summary>
    internal unsafe static void* CreateNothing(aqg* source, apv* context)
    {
        return null;
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void IgnorePair(void* first, void* second, ars tag)
    {
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(aqg* value)
    {
    }
    /// <summary>
    /// Forwards the vector to a.
    /// </summary>
    internal unsafe static void Release(bfl* vector)
    {
        a(vector);
    }
    /// <summary>
    /// Equals the 56-byte cap in AllocateElements(bfp*, ulong*): 329406144173384850 * 56 =
    /// 18446744073709551600.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bfl* vector)
    {
        return 329406144173384850uL;
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyRange(bfj* first, bfj* last, bfp* allocator)
    {
    }
    /// <summary>
    /// Passes the holder's first 64-bit field to a by value.
    /// </summary>
    internal unsafe static void Release(bfr* holder)
    {
        a(*(long*)holder);
    }
    /// <summary>
    /// Caps the count at 329406144173384850, calling cx above it, then requests 56 bytes per bfj.
    /// </summary>
    internal unsafe static bfj* AllocateElements(bfp* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 329406144173384850uL)
        {
            cx();
        }
        return (bfj*)AllocateBytes(ulongLength * 56uL);
    }
    /// <summary>
    /// Forwards the vector to b.
    /// </summary>
    internal unsafe static void Release(bf1* vector)
    {
        b(vector);
    }
    /// <summary>
    /// Adds last.DistanceTo(first) to total. The cast through object throws InvalidCastException if
    /// NativeCursor does not implement IRandomAccessIterator&lt;int&gt;. The tag is not read.
    /// </summary>
    internal static void AccumulateDistance(NativeCursor first, NativeCursor last, ref int total, ber tag)
    {
        int distance = last.DistanceTo((IRandomAccessIterator<int>)(object)first);
        total += distance;
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyRange(bf4* first, bf4* last, bf3* allocator)
    {
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bgi* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bgj* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Same decoding as DecodeIndex(bci*): a negative stored value v maps to -1 - v.
    /// </summary>
    internal unsafe static int DecodeIndex(bfh* entry)
    {
        int value = *(int*)entry;
        if (value < 0)
        {
            return -1 - value;
        }
        return value;
    }
    /// <summary>
    /// Reports the 16-byte cap.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bf1* vector)
    {
        return 1152921504606846975uL;
    }
    /// <summary>
    /// True when IsLessOrdered finds no axis on which the boxes are separated, so the boxes overlap
    /// or touch on all three axes. Item and tolerance are not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotBefore(bfu* reference, bfj* item, amh* box, Tolerance* tolerance)
    {
        int result = ((!IsLessOrdered(box, (amh*)reference)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Same overlap test as the bfj* overload; the int item is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotBefore(bfu* reference, int* item, amh* box, Tolerance* tolerance)
    {
        int result = ((!IsLessOrdered(box, (amh*)reference)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Same test as the bcs* overload of IsNotBefore: the negation of CompareReversed(box,
    /// reference).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotBefore(bda* reference, bfj* item, amh* box, Tolerance* tolerance)
    {
        int result = ((!CompareReversed(box, (bct*)reference)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Caps the count at 1152921504606846975, calling cx above it, then requests 16 bytes per bf4.
    /// </summary>
    internal unsafe static bf4* AllocateElements(bf3* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 1152921504606846975uL)
        {
            cx();
        }
        return (bf4*)AllocateBytes(ulongLength * 16uL);
    }
    /// <summary>
    /// Reinterprets the instance as bgn and passes it to b.
    /// </summary>
    internal unsafe static void Release(bgp* instance)
    {
        b((bgn*)instance);
    }
    /// <summary>
    /// Reinterprets the instance as bgf and passes it to bxo.
    /// </summary>
    internal unsafe static void Release(bgo* instance)
    {
        bxo((bgf*)instance);
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bgq* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Calls the tagged overload, which has an empty body.
    /// </summary>
    internal unsafe static void DestroyItems(bgh* first, bgh* last)
    {
        a2h a2h = default(a2h);
        DestroyItems(first, last, a2h);
    }
    /// <summary>
    /// Calls the tagged overload, which has an empty body.
    /// </summary>
    internal unsafe static void DestroyItems(bfj* first, bfj* last)
    {
        a2h a2h = default(a2h);
        DestroyItems(first, last, a2h);
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyItems(bgh* first, bgh* last, a2h tag)
    {
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyItems(bfj* first, bfj* last, a2h tag)
    {
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bgl* value)
    {
    }
    /// <summary>
    /// Same first-double comparison as IsLessThanDouble, applied to bgc values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessThanDoubleAlt(bcl* comparer, bgc* first, bgc* second)
    {
        int result;
        result = ((*(double*)first < *(double*)second) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Forwards to IsLessLexicographic.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessOrdered(amh* first, amh* second)
    {
        return IsLessLexicographic(first, second);
    }
    /// <summary>
    /// Negation of IsInside. Tolerance is not read, so a point lying exactly on a bound counts as
    /// inside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsOutside(amh* box, Point3D_Native* point, Tolerance* tolerance)
    {
        int result = ((!IsInside(point, box)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Returns true as soon as the boxes are disjoint on the first axis, meaning first's f is below
    /// second's ReadFirst or first's ReadFirst is above second's f; otherwise it moves on to the
    /// next axis. Strict comparisons mean touching intervals such as [0, 2] and [2, 5] are not
    /// separated, while [0, 1] and [2, 5] are.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessLexicographic(amh* first, amh* second)
    {
        double lower;
        double upper;
        upper = f(first);
        if (upper < ReadFirst(second))
        {
            return true;
        }
        lower = ReadFirst(first);
        if (lower > f(second))
        {
            return true;
        }
        return IsLessLexicographicSecond(first, second);
    }
    /// <summary>
    /// Same disjointness test on the second axis, using c as the upper bound and d as the lower,
    /// matching MaximizeWithBound's span c - d.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessLexicographicSecond(amh* first, amh* second)
    {
        double lower;
        double upper;
        upper = c(first);
        if (upper < d(second))
        {
            return true;
        }
        lower = d(first);
        if (lower > c(second))
        {
            return true;
        }
        return IsLessLexicographicThird(first, second);
    }
    /// <summary>
    /// Third-axis test using bml and bmm, as in MinimizeWithBound. Reaching false means the
    /// intervals overlap or touch on all three axes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessLexicographicThird(amh* first, amh* second)
    {
        double lower;
        double upper;
        upper = bml(first);
        if (upper < bmm(second))
        {
            return true;
        }
        lower = bmm(first);
        if (lower > bml(second))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same sign rule as the other SelectInstance overloads, applied to bgo.
    /// </summary>
    internal unsafe static bgo* SelectInstance(int state, bgx* context, void* storage, bgo* instance, bcj tag)
    {
        if (state >= 0)
        {
            return (bgo*)storage;
        }
        return *(bgo**)storage;
    }
    /// <summary>
    /// Returns null.
    /// </summary>
    internal unsafe static bgo* NoThirdInstance()
    {
        return null;
    }
    /// <summary>
    /// Same sign rule as the other SelectInstance overloads, applied to bgp.
    /// </summary>
    internal unsafe static bgp* SelectInstance(int state, bgw* context, void* storage, bgp* instance, bcj tag)
    {
        if (state >= 0)
        {
            return (bgp*)storage;
        }
        return *(bgp**)storage;
    }
    /// <summary>
    /// Returns null.
    /// </summary>
    internal unsafe static bgp* NoFourthInstance()
    {
        return null;
    }
    /// <summary>
    /// Checks the first coordinate against [ReadFirst, f] inclusive and returns false early when it
    /// falls outside; otherwise it defers to b for the remaining check. A NaN coordinate fails both
    /// comparisons and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsInside(Point3D_Native* point, amh* box)
    {
        int inRange;
        double coordinate;
        double lower;
        double upper = f(box);
        lower = ReadFirst(box);
        coordinate = *(double*)point;
        inRange = ((coordinate >= lower && coordinate <= upper) ? 1 : 0);
        if ((byte)inRange == 0)
        {
            return false;
        }
        return b(point, box);
    }
    /// <summary>
    /// Nonnegative state runs bxo in place; negative hands storage to DeleteOwned(bgs*).
    /// </summary>
    internal unsafe static void CleanupInstance(int state, bej* context, void* storage, bgo* instance, bcj tag)
    {
        if (state >= 0)
        {
            bxo((bgf*)storage);
        }
        else
        {
            DeleteOwned((bgs*)storage);
        }
    }
    /// <summary>
    /// Nonnegative state runs b in place; negative hands storage to DeleteOwned(bgt*).
    /// </summary>
    internal unsafe static void CleanupInstance(int state, bej* context, void* storage, bgp* instance, bcj tag)
    {
        if (state >= 0)
        {
            b((bgn*)storage);
        }
        else
        {
            DeleteOwned((bgt*)storage);
        }
    }
    /// <summary>
    /// Skips a null pointer; otherwise runs b and then calls OperatorDelete with the size 960.
    /// </summary>
    internal unsafe static void DeleteOwned(bgt* owner)
    {
        bgp* ptr = *(bgp**)owner;
        if (ptr != null)
        {
            b((bgn*)ptr);
            OperatorDelete(ptr, 960uL);
        }
    }
    /// <summary>
    /// Skips a null pointer; otherwise runs bxo and then calls OperatorDelete with the size 960.
    /// </summary>
    internal unsafe static void DeleteOwned(bgs* owner)
    {
        bgo* ptr = *(bgo**)owner;
        if (ptr != null)
        {
            bxo((bgf*)ptr);
            OperatorDelete(ptr, 960uL);
        }
    }
    /// <summary>
    /// Passes the holder's first 64-bit field to a by value.
    /// </summary>
    internal unsafe static void Release(bhg* holder)
    {
        a(*(long*)holder);
    }
    /// <summary>
    /// Forwards the vector and the item to b.
    /// </summary>
    internal unsafe static void Append(bhi* vector, bha* item)
    {
        b(vector, item);
    }
    /// <summary>
    /// Forwards the vector to a.
    /// </summary>
    internal unsafe static void Release(bhi* vector)
    {
        a(vector);
    }
    /// <summary>
    /// Passes the list pointer to byb as both arguments.
    /// </summary>
    internal unsafe static void Release(bhj* list)
    {
        byb(list, list);
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static bhl* Identity(bhl* value)
    {
        return value;
    }
    /// <summary>
    /// Uses a 16-byte stride from the stored base pointer, the same size AllocateElements(bhq*,
    /// ulong*) uses per Point; index 3 lands 48 bytes past the base.
    /// </summary>
    internal unsafe static Point* ElementAt(bhn* vector, ulong index)
    {
        return (Point*)((long)(index * 16uL) + *(long*)vector);
    }
    /// <summary>
    /// Forwards the vector to a.
    /// </summary>
    internal unsafe static void Release(bhn* vector)
    {
        a(vector);
    }
    /// <summary>
    /// Equals the 64-byte cap in AllocateElements(bhu*, ulong*): 288230376151711743 * 64 =
    /// 18446744073709551552.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bhi* vector)
    {
        return 288230376151711743uL;
    }
    /// <summary>
    /// Uses a 4-byte stride from the stored base pointer, so index 3 lands 12 bytes past the base.
    /// </summary>
    internal unsafe static uint* ElementAt(bhr* vector, ulong index)
    {
        return (uint*)((long)(index * 4uL) + *(long*)vector);
    }
    /// <summary>
    /// Forwards the vector to a.
    /// </summary>
    internal unsafe static void Release(bhr* vector)
    {
        a(vector);
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static bhs* Identity(bhs* value)
    {
        return value;
    }
    /// <summary>
    /// Forwards to SwapPointers(bg7**, bg7**).
    /// </summary>
    internal unsafe static void SwapPointersForward(bg7** first, bg7** second)
    {
        SwapPointers(first, second);
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyRange(Point* first, Point* last, bhq* allocator)
    {
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bhz* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Forwards the vector to b.
    /// </summary>
    internal unsafe static void Release(bh0* vector)
    {
        b(vector);
    }
    /// <summary>
    /// Reports the 16-byte cap.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bhn* vector)
    {
        return 1152921504606846975uL;
    }
    /// <summary>
    /// Caps the count at 288230376151711743, calling cx above it, then requests 64 bytes per bha.
    /// </summary>
    internal unsafe static bha* AllocateElements(bhu* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 288230376151711743uL)
        {
            cx();
        }
        return (bha*)AllocateBytes(ulongLength * 64uL);
    }
    /// <summary>
    /// Exchanges the two bg7 pointers through a temporary.
    /// </summary>
    internal unsafe static void SwapPointers(bg7** first, bg7** second)
    {
        bg7* ptr = *first;
        *first = *second;
        *second = ptr;
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyRange(bh3* first, bh3* last, bh2* allocator)
    {
    }
    /// <summary>
    /// Caps the count at 1152921504606846975, calling cx above it, then requests 16 bytes per
    /// Point.
    /// </summary>
    internal unsafe static Point* AllocateElements(bhq* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 1152921504606846975uL)
        {
            cx();
        }
        return (Point*)AllocateBytes(ulongLength * 16uL);
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bh4* value)
    {
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bh5* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Equals the 4-byte cap: 4611686018427387903 * 4 = 18446744073709551612.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bhr* vector)
    {
        return 4611686018427387903uL;
    }
    /// <summary>
    /// Caps the count at 4611686018427387903, calling cx above it, then requests 4 bytes per uint.
    /// </summary>
    internal unsafe static uint* AllocateElements(bhs* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 4611686018427387903uL)
        {
            cx();
        }
        return (uint*)AllocateBytes(ulongLength * 4uL);
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bic* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Reports the 16-byte cap.
    /// </summary>
    internal unsafe static ulong MaxElementCount(bh0* vector)
    {
        return 1152921504606846975uL;
    }
    /// <summary>
    /// Caps the count at 1152921504606846975, calling cx above it, then requests 16 bytes per bh3.
    /// </summary>
    internal unsafe static bh3* AllocateElements(bh2* allocator, ulong* count)
    {
        ulong ulongLength = (ulong)(*(long*)count);
        if (ulongLength > 1152921504606846975uL)
        {
            cx();
        }
        return (bh3*)AllocateBytes(ulongLength * 16uL);
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(bik* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Same decoding as the other DecodeIndex overloads: negative v maps to -1 - v.
    /// </summary>
    internal unsafe static int DecodeIndex(bg7* entry)
    {
        int value = *(int*)entry;
        if (value < 0)
        {
            return -1 - value;
        }
        return value;
    }
    /// <summary>
    /// Returns the first double of the bhd box, which IsInside(Point*, bhd*) uses as its lower
    /// bound.
    /// </summary>
    internal unsafe static double ReadFirst(bhd* box)
    {
        return *(double*)box;
    }
    /// <summary>
    /// True exactly when a(point, reference, comparer) is negative, as the negation of IsOnOrAfter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBeforePoint(bhb* reference, Point* point, a3s* comparer)
    {
        int result = ((!IsOnOrAfter(point, reference, comparer)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Reinterprets the instance as bin and passes it to b.
    /// </summary>
    internal unsafe static void Release(bip* instance)
    {
        b((bin*)instance);
    }
    /// <summary>
    /// Reinterprets the instance as bh8 and passes it to byn.
    /// </summary>
    internal unsafe static void Release(bio* instance)
    {
        byn((bh8*)instance);
    }
    /// <summary>
    /// Frees the address in the first field only when it is nonzero.
    /// </summary>
    internal unsafe static void ReleaseBuffer(biq* buffer)
    {
        ulong ulongLength = (ulong)(*(long*)buffer);
        if (ulongLength != 0)
        {
            OperatorDelete((void*)ulongLength);
        }
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bir* value)
    {
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bh9* value)
    {
    }
    /// <summary>
    /// Two-axis version of the widest-axis search: starting from axis 0 set by
    /// InitializeExtent(bhd*), it moves to axis 1 only when a - b is strictly larger. There is no
    /// third axis for this box type.
    /// </summary>
    internal unsafe static void MaximizeWithBound(bhd* box, double* extent, ulong* axis)
    {
        double span;
        InitializeExtent(box, extent, axis);
        span = a(box);
        span -= b(box);
        if (*extent < span)
        {
            *(long*)axis = 1L;
            *extent = span;
        }
    }
    /// <summary>
    /// Calls the tagged overload, which has an empty body.
    /// </summary>
    internal unsafe static void DestroyItems(bij* first, bij* last)
    {
        a2h a2h = default(a2h);
        DestroyItems(first, last, a2h);
    }
    /// <summary>
    /// Passes the range and a default bcm tag to a.
    /// </summary>
    internal unsafe static void DestroyItems(bha* first, bha* last)
    {
        bcm bcm = default(bcm);
        a(first, last, bcm);
    }
    /// <summary>
    /// Starts at axis 0 with extent d - ReadFirst for the bhd box.
    /// </summary>
    internal unsafe static void InitializeExtent(bhd* box, double* extent, ulong* axis)
    {
        *(long*)axis = 0L;
        double upper = d(box);
        *extent = upper - ReadFirst(box);
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyItems(bij* first, bij* last, a2h tag)
    {
    }
    /// <summary>
    /// Sets the first coordinate to the mean of ReadFirst and d, then passes the box and the
    /// midpoint to byw.
    /// </summary>
    internal unsafe static void ComputeMidpointAlt(bhd* box, Point* midpoint)
    {
        double lower = ReadFirst(box);
        *(double*)midpoint = (d(box) + lower) * 0.5;
        byw(box, midpoint);
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal unsafe static void DestroyTrivial(bim* value)
    {
    }
    /// <summary>
    /// True when a's result for the point, reference and comparer is zero or positive.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsOnOrAfter(Point* point, bhb* reference, a3s* comparer)
    {
        int result;
        result = ((a(point, reference, comparer) >= 0) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Negation of IsInside(Point*, bhd*); tolerance is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsOutside(bhd* box, Point* point, Tolerance* tolerance)
    {
        int result = ((!IsInside(point, box)) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Same first-double comparison as IsLessThanDouble, applied to bif values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessThanDoubleSecond(bcl* comparer, bif* first, bif* second)
    {
        int result;
        result = ((*(double*)first < *(double*)second) ? 1 : 0);
        return (byte)result != 0;
    }
    /// <summary>
    /// Compares only the first coordinates of first and second against origin's, and isStart is
    /// checked before isEnd. With neither flag set it returns 2 when first is below the reference
    /// and second above it, -2 for the reverse, and 0 otherwise, including when either value equals
    /// the reference. For example, reference 5, first 3 and second 7 give 2.
    /// </summary>
    internal unsafe static int CompareSides(Point* origin, Point* first, Point* second, [MarshalAs(UnmanagedType.U1)] bool isStart, [MarshalAs(UnmanagedType.U1)] bool isEnd)
    {
        double reference = *(double*)origin;
        double secondValue = *(double*)second;
        double firstValue = *(double*)first;
        int result;
        if (isStart)
        {
            // Only second is considered here: above the reference gives 1, while equal or below
            // gives -1.
            result = ((secondValue > reference) ? 1 : (-1));
        }
        else if (!isEnd)
        {
            if (firstValue < reference && secondValue > reference)
            {
                result = 2;
            }
            else
            {
                result = ((secondValue < reference && firstValue > reference) ? (-2) : 0);
            }
        }
        else
        {
            // With isEnd set, only first is considered: above the reference gives -1, while equal
            // or below gives 1.
            result = ((firstValue > reference) ? (-1) : 1);
        }
        return result;
    }
    /// <summary>
    /// Returns 0.0 when brl holds for any pair of the three points. Otherwise the d tests pick the
    /// argument order for a, and every order chosen is a cyclic rotation of (first, second, third),
    /// so the points keep their cyclic order whichever branch runs. For example, d(third, first)
    /// and d(third, second) both true gives (third, first, second).
    /// </summary>
    internal unsafe static double SignedAreaOfTriangle(Point* first, Point* second, Point* third, Transform.a* transform)
    {
        if (!brl(first, second) && !brl(first, third) && !brl(second, third))
        {
            if (d(third, first))
            {
                if (d(third, second))
                {
                    return a(third, first, second, transform);
                }
                return a(second, third, first, transform);
            }
            if (d(first, second))
            {
                return a(first, second, third, transform);
            }
            return a(second, third, first, transform);
        }
        return 0.0;
    }
    /// <summary>
    /// Checks the first coordinate against [ReadFirst, d] inclusive with an early false, then
    /// defers to a for the remaining check.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsInside(Point* point, bhd* box)
    {
        int inRange;
        double coordinate;
        double lower;
        double upper = d(box);
        lower = ReadFirst(box);
        coordinate = *(double*)point;
        inRange = ((coordinate >= lower && coordinate <= upper) ? 1 : 0);
        if ((byte)inRange == 0)
        {
            return false;
        }
        return a(point, box);
    }
    /// <summary>
    /// Same sign rule as the other SelectInstance overloads, applied to bio.
    /// </summary>
    internal unsafe static bio* SelectInstance(int state, bi0* context, void* storage, bio* instance, bcj tag)
    {
        if (state >= 0)
        {
            return (bio*)storage;
        }
        return *(bio**)storage;
    }
    /// <summary>
    /// Returns null.
    /// </summary>
    internal unsafe static bio* NoFifthInstance()
    {
        return null;
    }
    /// <summary>
    /// Same sign rule as the other SelectInstance overloads, applied to bip.
    /// </summary>
    internal unsafe static bip* SelectInstance(int state, biz* context, void* storage, bip* instance, bcj tag)
    {
        if (state >= 0)
        {
            return (bip*)storage;
        }
        return *(bip**)storage;
    }
    /// <summary>
    /// Returns null.
    /// </summary>
    internal unsafe static bip* NoSixthInstance()
    {
        return null;
    }
    /// <summary>
    /// Moves the stored address back by count * 16 bytes, so count 3 subtracts 48 and a negative
    /// count moves it forward. The same cursor is returned, reinterpreted as bg9.
    /// </summary>
    internal unsafe static bg9* RetreatBy(bi6* cursor, long count)
    {
        *(long*)cursor += count * -16;
        return (bg9*)cursor;
    }
    /// <summary>
    /// Nonnegative state runs byn in place; negative passes storage to ReleaseNativeBlock.
    /// </summary>
    internal unsafe static void CleanupInstance(int state, bej* context, void* storage, bio* instance, bcj tag)
    {
        if (state >= 0)
        {
            byn((bh8*)storage);
        }
        else
        {
            ReleaseNativeBlock((bit*)storage);
        }
    }
    /// <summary>
    /// Nonnegative state runs b in place; negative hands storage to DeleteOwned(biu*).
    /// </summary>
    internal unsafe static void CleanupInstance(int state, bej* context, void* storage, bip* instance, bcj tag)
    {
        if (state >= 0)
        {
            b((bin*)storage);
        }
        else
        {
            DeleteOwned((biu*)storage);
        }
    }
    /// <summary>
    /// Skips a null pointer; otherwise runs b and then calls OperatorDelete with the size 688.
    /// </summary>
    internal unsafe static void DeleteOwned(biu* owner)
    {
        bip* ptr = *(bip**)owner;
        if (ptr != null)
        {
            b((bin*)ptr);
            OperatorDelete(ptr, 688uL);
        }
    }
}
#pragma warning restore 1591
