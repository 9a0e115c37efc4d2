internal partial class Module1
{
    /// <summary>
    /// Releases the list by viewing it as a PointVector_Native and passing it to c, the same
    /// release path used for PointVector_Native and Ring2D_Native below.
    /// </summary>
    internal unsafe static void Release(amt* list)
    {
        c((PointVector_Native*)list);
    }

    internal unsafe static void Release(Ring2D_Native* counter)
    {
        c((PointVector_Native*)counter);
    }

    /// <summary>
    /// Two positions are equal when their first 8 bytes match, which is the element pointer each
    /// one holds.
    /// </summary>
    internal unsafe static bool AreEqualPointers(amm* left, amm* right)
    {
        return *(long*)left == *(long*)right;
    }

    internal unsafe static void Release(PointVector_Native* accumulator)
    {
        c(accumulator);
    }

    /// <summary>
    /// Stores the element pointer in the first field of target and returns target so calls can be
    /// chained. The tag argument only selects this overload and is not read.
    /// </summary>
    internal unsafe static amm* Assign(amm* target, Point2D_Native* value, amw* tag)
    {
        *(Point2D_Native**)target = value;
        return target;
    }

    /// <summary>
    /// 1152921504606846975 times 16 is 18446744073709551600, which is the largest multiple of 16
    /// that fits in a ulong. It matches the limit that the Point2D_Native Allocate below checks.
    /// </summary>
    internal unsafe static ulong MaxElementCount(PointVector_Native* accumulator)
    {
        return 1152921504606846975uL;
    }

    internal unsafe static void DestroyRange(Point2D_Native* first, Point2D_Native* last, amy* allocator)
    {
    }

    /// <summary>
    /// A count above the limit goes to cx before any multiplication, so num * 16 cannot wrap. For
    /// example, a count of 3 requests 48 bytes, and a count of 0 returns null through
    /// AllocateBytes.
    /// </summary>
    internal unsafe static Point2D_Native* Allocate(amy* allocator, ulong* count)
    {
        ulong num = *count;
        if (num > 1152921504606846975uL)
        {
            cx();
        }

        return (Point2D_Native*)AllocateBytes(num * 16);
    }

    internal unsafe static void Destroy(am2* value)
    {
    }

    /// <summary>
    /// Compares only the first 8 bytes of each position. Two positions that point at the same
    /// element are therefore not different.
    /// </summary>
    internal unsafe static bool Differ(am4* left, am4* right)
    {
        return *(long*)left != *(long*)right;
    }

    /// <summary>
    /// Copies only the leading 8-byte field of the ring into target, which gives target the ring's
    /// starting pointer.
    /// </summary>
    internal unsafe static amn* Copy(amn* target, Ring2D_Native* source)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static amm* GetBegin(PointVector_Native* source, amm* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static am4* Assign(am4* target, Ring2D_Native* value, amw* tag)
    {
        *(Ring2D_Native**)target = value;
        return target;
    }

    /// <summary>
    /// Returns the negation of p on the two points. The tolerance argument is not passed on.
    /// </summary>
    internal unsafe static bool AreDistinct(Point2D_Native* left, Point2D_Native* right, Tolerance* tolerance)
    {
        return !p(left, right);
    }

    internal unsafe static Ring2D_Native* AsRing2D(Polygon2D_Native* slot)
    {
        return (Ring2D_Native*)slot;
    }

    /// <summary>
    /// The first double is copied here directly. The rest of the point is then handled by a(source,
    /// target).
    /// </summary>
    internal unsafe static void CopyTo(Point2D_Native* source, Point2D_Native* target)
    {
        *(double*)target = *(double*)source;
        a(source, target);
    }

    /// <summary>
    /// Moves the stored address back by 16 bytes, one Point2D-sized step, and returns the same
    /// storage viewed as an ams position.
    /// </summary>
    internal unsafe static ams* Retreat(anc* position)
    {
        *(long*)position += -16L;
        return (ams*)position;
    }

    internal unsafe static long Distance(ams* first, ams* last)
    {
        return ElementDistance((ang*)first, (ang*)last);
    }

    /// <summary>
    /// Subtracting last from first, shifting right by 4 and negating gives the count of 16-byte
    /// elements from first to last. For first = 0x1000 and last = 0x1040: 0x1000 - 0x1040 = -64,
    /// -64 &gt;&gt; 4 = -4, and negating gives 4. Both addresses must be 16-byte steps apart for
    /// the count to be exact.
    /// </summary>
    internal unsafe static long ElementDistance(ang* first, ang* last)
    {
        return -(*(long*)first - *(long*)last >> 4);
    }

    /// <summary>
    /// Returns 0.0 as soon as any pair of the three points satisfies p. Otherwise the o tests
    /// choose a starting point, and a receives one of (third, first, second), (second, third,
    /// first) or (first, second, third). Each of these is a cyclic rotation of the input, so the
    /// cyclic order of the three points is kept whichever branch is taken.
    /// </summary>
    internal unsafe static double ComputeTriangleValue(Point2D_Native* first, Point2D_Native* second, Point2D_Native* third, Transform.a* transform)
    {
        if (!p(first, second) && !p(first, third) && !p(second, third))
        {
            if (o(third, first))
            {
                if (o(third, second))
                {
                    return a(third, first, second, transform);
                }

                return a(second, third, first, transform);
            }

            if (o(first, second))
            {
                return a(first, second, third, transform);
            }

            return a(second, third, first, transform);
        }

        return 0.0;
    }

    internal unsafe static bool Differ(ang* left, ang* right)
    {
        return *(long*)left != *(long*)right;
    }

    /// <summary>
    /// Equal values return true at once. When c holds for both values, they count as equal if their
    /// absolute difference is at most the tolerance times double epsilon (2.220446049250313E-16).
    /// For example, a tolerance of 4 allows a gap of about 8.9E-16. Every other case falls back to
    /// exact comparison.
    /// </summary>
    internal unsafe static bool ApproximatelyEqual(double* left, double* right, anf* tolerance)
    {
        double num = *left;
        if (num == *right)
        {
            return true;
        }

        if (c(num) && c(*right))
        {
            // The tolerance is read as a double from the start of the anf value and scaled by
            // machine epsilon, so it works as a count of epsilon units rather than as an absolute
            // distance.
            if (!(System.Math.Abs(*left - *right) <= *(double*)tolerance * 2.220446049250313E-16))
            {
                return false;
            }

            return true;
        }

        if (*left != *right)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Computes first * fourth - second * third, the determinant of the 2x2 matrix whose rows are
    /// (first, second) and (third, fourth). For example, 1, 2, 3, 4 gives 4 * 1 - 3 * 2 = -2.
    /// </summary>
    internal unsafe static double Determinant(double* first, double* second, double* third, double* fourth)
    {
        return *fourth * *first - *third * *second;
    }

    /// <summary>
    /// Uses the same three-stage test as ApproximatelyEqual. The difference is that the allowed gap
    /// is d(left, right) times double epsilon rather than a value read from the tolerance argument.
    /// </summary>
    internal unsafe static bool ApproximatelyEqualScaled(double* left, double* right, ani* tolerance)
    {
        double num = *left;
        if (num == *right)
        {
            return true;
        }

        if (c(num) && c(*right))
        {
            double num2 = System.Math.Abs(*left - *right);
            if (!(num2 <= d(left, right) * 2.220446049250313E-16))
            {
                return false;
            }

            return true;
        }

        if (*left != *right)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns a pointer to the largest of the four values rather than a copy. Because only strict
    /// less-than replaces the current winner, the earlier argument wins ties. A comparison
    /// involving NaN is false, so it also leaves the earlier pointer in place.
    /// </summary>
    internal unsafe static double* MaxValueRef(double* first, double* second, double* third, double* fourth)
    {
        double* ptr = ((*first < *second) ? second : first);
        double* ptr2 = ((*ptr < *third) ? third : ptr);
        double* result;
        if (*ptr2 < *fourth)
        {
            result = fourth;
        }
        else
        {
            result = ptr2;
        }

        return result;
    }

    /// <summary>
    /// Returns left unless right is strictly greater, so on a tie or a NaN comparison the left
    /// pointer comes back.
    /// </summary>
    internal unsafe static double* MaxValueRef(double* left, double* right)
    {
        double* result;
        if (*left < *right)
        {
            result = right;
        }
        else
        {
            result = left;
        }

        return result;
    }

    /// <summary>
    /// A size of zero returns null without calling any allocator. Requests of 4096 bytes or more go
    /// to b, and smaller requests go to c. Every typed Allocate in this class passes its byte count
    /// through here.
    /// </summary>
    internal unsafe static void* AllocateBytes(ulong size)
    {
        if (size == 0L)
        {
            return null;
        }

        if (size >= 4096)
        {
            return b(size);
        }

        return c(size);
    }

    /// <summary>
    /// Returns right only when right is strictly smaller. On equal values the left pointer is
    /// returned.
    /// </summary>
    internal unsafe static ulong* MinValueRef(ulong* left, ulong* right)
    {
        ulong num = *left;
        ulong num2 = *right;

        ulong* result;
        if (num2 >= num)
        {
            result = left;
        }
        else
        {
            result = right;
        }

        return result;
    }

    /// <summary>
    /// Releases the owned node stored in the first field if it is not null. The holder's own
    /// 64-byte block is freed only when bit 0 of flags is set. Holder is returned in both cases, so
    /// a caller that clears the bit can still reuse the memory.
    /// </summary>
    internal unsafe static void* Destroy(an1* holder, uint flags)
    {
        an5* num = *(an5**)holder;
        if (num != null)
        {
            ReleaseNode((aoc*)holder, num);
        }

        if ((flags & 1) != 0)
        {
            OperatorDelete(holder, 64uL);
        }

        return holder;
    }

    internal unsafe static an5* GetNode(an7* holder)
    {
        return *(an5**)holder;
    }

    /// <summary>
    /// Performs the same node release as Destroy above but never frees the holder itself.
    /// </summary>
    internal unsafe static void Release(an7* holder)
    {
        an5* num = *(an5**)holder;
        if (num != null)
        {
            ReleaseNode((aoc*)holder, num);
        }
    }

    internal unsafe static void Release(aoa* array)
    {
        a(array);
    }

    internal unsafe static aob* Identity(aob* value)
    {
        return value;
    }

    /// <summary>
    /// The owner argument is not used. A null node is skipped. Otherwise cax runs on the node
    /// before its 16-byte block is handed to OperatorDelete, and that order must be kept because
    /// the node cannot be used after the delete.
    /// </summary>
    internal unsafe static void ReleaseNode(aoc* owner, an5* node)
    {
        if (node != null)
        {
            cax(node);
            OperatorDelete(node, 16uL);
        }
    }

    internal unsafe static Point3D_Native* GetFirst(amh* value)
    {
        return (Point3D_Native*)value;
    }

    /// <summary>
    /// Reads the data pointer from the first field of the array and adds index * 8. No count is
    /// checked here, so the caller must keep index inside the allocated element range.
    /// </summary>
    internal unsafe static double* GetDoubleAt(aoa* array, ulong index)
    {
        return (double*)((long)(index * 8) + *(long*)array);
    }

    /// <summary>
    /// Works the same as GetDoubleAt but with a 4-byte stride. For example, index 5 gives the base
    /// address plus 20.
    /// </summary>
    internal unsafe static int* GetIntAt(aof* array, ulong index)
    {
        return (int*)((long)(index * 4) + *(long*)array);
    }

    internal unsafe static sbyte* GetBuffer(NativeValue32* value)
    {
        return b((apb*)value);
    }

    internal unsafe static sbyte* GetConstBuffer(NativeValue32* value)
    {
        return b((apb*)value);
    }

    /// <summary>
    /// Maps -1 to 0 and returns every other value unchanged, including other negative numbers.
    /// </summary>
    internal static int NormalizeIndex(int index)
    {
        int result;
        if (index == -1)
        {
            result = 0;
        }
        else
        {
            result = index;
        }

        return result;
    }

    internal unsafe static double* AsDoubles(Point3D_Native* value)
    {
        return (double*)value;
    }

    /// <summary>
    /// Returns left when the values are equal, so left wins ties, just as it does in MinIntRef
    /// below.
    /// </summary>
    internal unsafe static int* MaxIntRef(int* left, int* right)
    {
        int num = *left;
        int num2 = *right;

        int* result;
        if (num >= num2)
        {
            result = left;
        }
        else
        {
            result = right;
        }

        return result;
    }

    internal unsafe static int* MinIntRef(int* left, int* right)
    {
        int num = *left;
        int num2 = *right;

        int* result;
        if (num2 >= num)
        {
            result = left;
        }
        else
        {
            result = right;
        }

        return result;
    }

    internal unsafe static aoh* Identity(aoh* value)
    {
        return value;
    }

    internal unsafe static aoo* Identity(aoo* value)
    {
        return value;
    }

    /// <summary>
    /// Reads the pointer held in the first field and calls a only when that pointer is not null. An
    /// empty holder is therefore a no-op.
    /// </summary>
    internal unsafe static void Release(aot* holder)
    {
        void* num = *(void**)holder;
        if (num != null)
        {
            a(num);
        }
    }

    internal unsafe static void Release(an5.c* value)
    {
        a((an5.a*)value);
    }

    /// <summary>
    /// 2305843009213693951 times 8 is 18446744073709551608, so num * 8 in the double Allocate below
    /// stays within a ulong.
    /// </summary>
    internal unsafe static ulong MaxElementCount(aoa* array)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Counts above the limit go to cx before the multiplication. For example, a count of 10
    /// requests 80 bytes.
    /// </summary>
    internal unsafe static double* Allocate(aob* allocator, ulong* count)
    {
        ulong num = *count;
        if (num > 2305843009213693951uL)
        {
            cx();
        }

        return (double*)AllocateBytes(num * 8);
    }

    internal unsafe static aou* Construct(aou* target, double* first, double* second, an3 tag)
    {
        a(target, first, second);
        return target;
    }

    /// <summary>
    /// As with the other holders, nothing happens when the stored pointer is null. A non-null
    /// pointer goes to bmp.
    /// </summary>
    internal unsafe static void Release(apa* holder)
    {
        void* num = *(void**)holder;
        if (num != null)
        {
            bmp(num);
        }
    }

    /// <summary>
    /// 4611686018427387903 times 4 is 18446744073709551612, the bound that keeps num * 4 from
    /// overflowing in the int Allocate.
    /// </summary>
    internal unsafe static ulong MaxElementCount(aof* array)
    {
        return 4611686018427387903uL;
    }

    internal unsafe static int* Allocate(aog* allocator, ulong* count)
    {
        ulong num = *count;
        if (num > 4611686018427387903uL)
        {
            cx();
        }

        return (int*)AllocateBytes(num * 4);
    }

    internal unsafe static ulong MaxElementCount(NativeValue32* value)
    {
        return 9223372036854775807uL;
    }

    /// <summary>
    /// Adds one byte to the requested length before allocating and then restores it. The caller's
    /// length comes back unchanged while the buffer is one byte longer. For example, length 5
    /// allocates 6 bytes and leaves *length at 5. A length of ulong.MaxValue would wrap to 0 and
    /// reach AllocateBytes as a zero size.
    /// </summary>
    internal unsafe static sbyte* AllocateString(ao7* allocator, ulong* length)
    {
        *length += 1;
        void* num = AllocateBytes(*length);
        *length -= 1;
        return (sbyte*)num;
    }

    internal unsafe static void Destroy(apb.a* value)
    {
    }

    internal unsafe static void Destroy(apd* value)
    {
    }

    /// <summary>
    /// Keeps only the low 8 bits as a signed value. For example, 200 becomes -56.
    /// </summary>
    internal static sbyte ToSignedByte(int value)
    {
        return (sbyte)value;
    }

    /// <summary>
    /// Reinterprets the byte as unsigned, so -1 becomes 255 and the result never matches
    /// EndOfFile's -1.
    /// </summary>
    internal static int ToUnsignedValue(sbyte value)
    {
        return (byte)value;
    }

    internal static int EndOfFile()
    {
        return -1;
    }

    internal static bool AreEqual(int left, int right)
    {
        return left == right;
    }

    internal unsafe static aog* Identity(aog* value)
    {
        return value;
    }

    internal unsafe static void Release(aof* array)
    {
        bmp(array);
    }

    /// <summary>
    /// Passes the address of cn to ResolveFunctionPointer.
    /// </summary>
    internal unsafe static void RegisterCleanup()
    {
        ResolveFunctionPointer(&cn);
    }

    internal unsafe static void Release(aqx* value)
    {
        a(value);
    }

    internal unsafe static void Release(ate* value)
    {
        b((atf*)value);
    }

    internal unsafe static void Release(atf* value)
    {
        b(value);
    }

    internal unsafe static void Release(Bounds* bounds)
    {
        c((atv*)bounds);
    }

    internal unsafe static void Release(atq* value)
    {
        b((Limits*)value);
    }

    internal unsafe static void Release(atr* value)
    {
        b((att*)value);
    }

    internal unsafe static void Release(ats* value)
    {
        Tidy((aty*)value);
    }

    internal unsafe static void Release(atu* value)
    {
        b(value);
    }

    internal unsafe static void Release(Segments* segments)
    {
        a(segments);
    }

    internal unsafe static void Release(atx* value)
    {
        b(value);
    }

    /// <summary>
    /// Passes the same storage address to a under two pointer types, so a sees one object through
    /// two views.
    /// </summary>
    internal unsafe static void Tidy(aty* storage)
    {
        a((aui*)storage, (auj*)storage);
    }

    internal unsafe static void Release(atz* value)
    {
        Tidy((aue*)value);
    }

    internal unsafe static void Release(at0* value)
    {
        Tidy((at5*)value);
    }

    /// <summary>
    /// Reads the node address from the first field and returns the location 32 bytes past it. The
    /// same 32-byte offset appears in every GetPayload overload here.
    /// </summary>
    internal unsafe static at3* GetPayload(at2* node)
    {
        return (at3*)(*(long*)node + 32);
    }

    /// <summary>
    /// Copies the first pointer-sized field of the storage into target, giving target the start
    /// position of the storage.
    /// </summary>
    internal unsafe static at2* GetBegin(at5* source, at2* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static void Tidy(at5* storage)
    {
        a((aum*)storage, (aup*)storage);
    }

    internal unsafe static bool Differ(WeightArray* left, WeightArray* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static void Tidy(aue* storage)
    {
        a((aus*)storage, (aut*)storage);
    }

    internal unsafe static bool Differ(atd* left, atd* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static bool Differ(OffsetArray* left, OffsetArray* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static bool Differ(IndexArray* left, IndexArray* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static asb* Assign(asb* target, auk* value, amw* tag)
    {
        *(auk**)target = value;
        return target;
    }

    internal unsafe static IndexArray* Assign(IndexArray* target, ato.b* value, amw* tag)
    {
        *(ato.b**)target = value;
        return target;
    }

    /// <summary>
    /// Overwrites the first field of the storage with the address that a returns for the same
    /// storage viewed as aup.
    /// </summary>
    internal unsafe static void Rewind(at5* storage)
    {
        *(long*)storage = (long)a((aup*)storage);
    }

    internal unsafe static void Rewind(aue* storage)
    {
        *(long*)storage = (long)a((aut*)storage);
    }

    internal unsafe static void Rewind(aty* storage)
    {
        *(long*)storage = (long)a((auj*)storage);
    }

    /// <summary>
    /// Returns the Point2D pointer kept in the first field of the selector without changing the
    /// selector.
    /// </summary>
    internal unsafe static Point2D_Native* GetVector(Selector* selector)
    {
        return *(Point2D_Native**)selector;
    }

    /// <summary>
    /// Does no work for any element in the range, and the allocator is not touched.
    /// </summary>
    internal unsafe static void DestroyRange(Record* first, Record* last, RecordPool* allocator)
    {
    }

    internal unsafe static void DestroyRange(Context* first, Context* last, SheetPool* allocator)
    {
    }

    internal unsafe static void DestroyRange(Block* first, Block* last, BlockPool2* allocator)
    {
    }

    internal unsafe static void Release(avf* value)
    {
        Tidy((avp*)value);
    }

    internal unsafe static void Release(avi* value)
    {
        Tidy((avo*)value);
    }

    internal unsafe static void Release(avj* value)
    {
        Tidy((avn*)value);
    }

    internal unsafe static bool Differ(FlagArray* left, FlagArray* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static void Tidy(avn* storage)
    {
        a((av1*)storage, (av2*)storage);
    }

    internal unsafe static void Tidy(avo* storage)
    {
        a((av3*)storage, (av4*)storage);
    }

    internal unsafe static void Tidy(avp* storage)
    {
        a((av5*)storage, (av6*)storage);
    }

    internal unsafe static void Release(avt* value)
    {
        a(value);
    }

    internal unsafe static avw* GetPayload(avv* node)
    {
        return (avw*)(*(long*)node + 32);
    }

    /// <summary>
    /// Returns the first double stored in the box. IsWithin, GetLength and CopyTo use it as the
    /// lower value.
    /// </summary>
    internal unsafe static double GetLower(BoundingBox2D_Native* vertex)
    {
        return *(double*)vertex;
    }

    internal unsafe static awb* GetPayload(awa* node)
    {
        return (awb*)(*(long*)node + 32);
    }

    internal unsafe static void Rewind(avp* storage)
    {
        *(long*)storage = (long)a((av6*)storage);
    }

    internal unsafe static Point2D_Native* AsPoint2D(BoundingBox2D_Native* vertex)
    {
        return (Point2D_Native*)vertex;
    }

    internal unsafe static asc* GetBegin(Offset* source, asc* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static ar7* Assign(ar7* target, Cursor* value, aqz* tag)
    {
        *(Cursor**)target = value;
        return target;
    }

    internal unsafe static void Rewind(avn* storage)
    {
        *(long*)storage = (long)a((av2*)storage);
    }

    internal unsafe static void Rewind(avo* storage)
    {
        *(long*)storage = (long)a((av4*)storage);
    }

    internal unsafe static ast* Assign(ast* target, avd* value, aui* tag)
    {
        *(avd**)target = value;
        return target;
    }

    internal unsafe static am4* Copy(am4* target, atq* source)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static WeightArray* Copy(WeightArray* target, Segments* source)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static auc* Copy(auc* target, Segments* source)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    /// <summary>
    /// Returns false for every context, whatever its contents.
    /// </summary>
    internal unsafe static bool IsEmpty(Context* context)
    {
        return false;
    }

    internal unsafe static void DestroyRange(aqr* first, aqr* last, av8* allocator)
    {
    }

    internal unsafe static void Release(aw0* value)
    {
        Tidy((axp*)value);
    }

    internal unsafe static void Release(aw1* value)
    {
        Tidy((axk*)value);
    }

    internal unsafe static void Release(aw2* value)
    {
        a((StorageInfo*)value);
    }

    internal unsafe static void Release(awz* value)
    {
        b((Points*)value);
    }

    internal unsafe static void Release(Vertex2* value)
    {
        a(value);
    }

    internal unsafe static void Release(Edge2* value)
    {
        a(value);
    }

    internal unsafe static void Release(Index2* value)
    {
        a(value);
    }

    internal unsafe static void Release(Index3* value)
    {
        a(value);
    }

    internal unsafe static void Tidy(axk* storage)
    {
        a((ax3*)storage, (Buffer*)storage);
    }

    internal unsafe static axm* GetPayload(axl* node)
    {
        return (axm*)(*(long*)node + 32);
    }

    internal unsafe static axl* GetBegin(axp* source, axl* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static void Tidy(axp* storage)
    {
        a((ax1*)storage, (ax8*)storage);
    }

    internal unsafe static awn* GetPayload(asn* node)
    {
        return (awn*)(*(long*)node + 32);
    }

    internal unsafe static void Release(StorageInfo* value)
    {
        a(value);
    }

    internal unsafe static bool Differ(asb* left, asb* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static void Release(axv* value)
    {
        b((aw5*)value);
    }

    internal unsafe static void Release(axw* value)
    {
        b((aw7*)value);
    }

    internal unsafe static void Release(axx* value)
    {
        b((aw9*)value);
    }

    internal unsafe static void Release(axy* value)
    {
        b((axb*)value);
    }

    internal unsafe static void Release(axz* value)
    {
        b((axd*)value);
    }

    /// <summary>
    /// Follows the box pointer stored in the holder and returns f of that box, which IsWithin and
    /// GetLength also use as the upper value.
    /// </summary>
    internal unsafe static double GetUpper(avy* holder)
    {
        return f(*(BoundingBox2D_Native**)holder);
    }

    /// <summary>
    /// Dereferences the holder to reach its BoundingBox2D_Native and reads that box's first double
    /// through GetLower.
    /// </summary>
    internal unsafe static double GetLower(avz* holder)
    {
        return GetLower(*(BoundingBox2D_Native**)holder);
    }

    internal unsafe static double GetSecondValue(avz* holder)
    {
        return d(*(BoundingBox2D_Native**)holder);
    }

    internal unsafe static double GetSecondValue(avy* holder)
    {
        return c(*(BoundingBox2D_Native**)holder);
    }

    internal unsafe static ax6* Assign(ax6* target, Array* value, amw* tag)
    {
        *(Array**)target = value;
        return target;
    }

    /// <summary>
    /// These limits have no matching Allocate in this class, so they are returned as stored and
    /// callers compare requested counts against them.
    /// </summary>
    internal unsafe static ulong MaxElementCount(DataRef* value)
    {
        return 288230376151711743uL;
    }

    internal unsafe static ulong MaxElementCount(avn* storage)
    {
        return 209622091746699450uL;
    }

    internal unsafe static ulong MaxElementCount(avo* storage)
    {
        return 230584300921369395uL;
    }

    internal unsafe static ulong MaxElementCount(avp* storage)
    {
        return 121360158379668102uL;
    }

    internal unsafe static OffsetArray* Assign(OffsetArray* target, Block* value, amw* tag)
    {
        *(Block**)target = value;
        return target;
    }

    internal unsafe static ulong MaxElementCount(at5* storage)
    {
        return 230584300921369395uL;
    }

    internal unsafe static WeightArray* Assign(WeightArray* target, Context* value, amw* tag)
    {
        *(Context**)target = value;
        return target;
    }

    internal unsafe static atd* Assign(atd* target, Selector* value, amw* tag)
    {
        *(Selector**)target = value;
        return target;
    }

    internal unsafe static ulong MaxElementCount(avt* storage)
    {
        return 768614336404564650uL;
    }

    internal unsafe static void Rewind(axk* storage)
    {
        *(long*)storage = (long)a((Buffer*)storage);
    }

    internal unsafe static void Rewind(axp* storage)
    {
        *(long*)storage = (long)a((ax8*)storage);
    }

    internal unsafe static OffsetArray* Copy(OffsetArray* target, atx* source)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static FlagArray* Copy(FlagArray* target, atr* source)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static Point2D_Native* GetVector(Ring2D_Native* counter)
    {
        return *(Point2D_Native**)counter;
    }

    internal unsafe static IndexArray* Copy(IndexArray* target, atu* source)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    /// <summary>
    /// The allocator is ignored. The block is always freed with a size of 64 bytes, so the
    /// allocation must have been made with that size.
    /// </summary>
    internal unsafe static void ReleaseBlock(aut* allocator, avc* block)
    {
        OperatorDelete(block, 64uL);
    }

    /// <summary>
    /// Tests the first coordinate against the box's range, inclusive at both ends, before calling
    /// b. For example, with lower 0 and upper 10, a coordinate of 10 passes on to b and 10.5
    /// returns false at once. A NaN coordinate fails both comparisons and returns false.
    /// </summary>
    internal unsafe static bool IsWithin(Point2D_Native* point, BoundingBox2D_Native* range)
    {
        if (!(*(double*)point >= GetLower(range) && *(double*)point <= f(range)))
        {
            return false;
        }

        return b(point, range);
    }

    internal unsafe static void DestroyRange(auk* first, auk* last, ayc* allocator)
    {
    }

    internal unsafe static void DestroyRange(IndexArray* first, IndexArray* last, IndexPool* allocator)
    {
    }

    internal unsafe static void DestroyRange(OffsetArray* first, OffsetArray* last, OffsetPool* allocator)
    {
    }

    internal unsafe static void DestroyRange(WeightArray* first, WeightArray* last, WeightPool* allocator)
    {
    }

    internal unsafe static void DestroyRange(FlagArray* first, FlagArray* last, FlagPool* allocator)
    {
    }

    internal unsafe static void DestroyRange(Node2* first, Node2* last, NodePool* allocator)
    {
    }

    internal unsafe static void DestroyRange(Node* first, Node* last, SegmentPool* allocator)
    {
    }

    /// <summary>
    /// 768614336404564650 times 24 is 18446744073709551600, so a count that passes the check cannot
    /// make num * 24 wrap.
    /// </summary>
    internal unsafe static aqr* Allocate(av8* allocator, ulong* count)
    {
        ulong num = *count;
        if (num > 768614336404564650uL)
        {
            cx();
        }

        return (aqr*)AllocateBytes(num * 24);
    }

    internal unsafe static void Release(ayz* holder)
    {
        void* num = *(void**)holder;
        if (num != null)
        {
            c(num);
        }
    }

    internal unsafe static void Release(ay4* value)
    {
        b((ay5*)value);
    }

    internal unsafe static bool Differ(aza* left, aza* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static bool Differ(Id* left, Id* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static ayu* GetPayload(aze* node)
    {
        return (ayu*)(*(long*)node + 32);
    }

    internal unsafe static void Release(azg* value)
    {
        a(value);
    }

    internal unsafe static bool Differ(ax6* left, ax6* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static void Tidy(DataRef* storage)
    {
        a((awl*)storage, (DataInfo*)storage);
    }

    /// <summary>
    /// Writes the position that a computes for the element inside storage into target's first
    /// field, then returns target.
    /// </summary>
    internal unsafe static azf* GetPosition(avp* storage, azf* target, aqr* element)
    {
        *(long*)target = (long)a(storage, element);
        return target;
    }

    internal unsafe static ulong MaxElementCount(at1* storage)
    {
        return 461168601842738790uL;
    }

    /// <summary>
    /// Both checks must hold. Because of short-circuiting, bpv is only called after b has returned
    /// true.
    /// </summary>
    internal unsafe static bool Matches(awf* left, awf* right)
    {
        return b(left, right) && bpv(left, right);
    }

    internal unsafe static ulong MaxElementCount(atu* storage)
    {
        return 209622091746699450uL;
    }

    internal unsafe static ulong MaxElementCount(atv* storage)
    {
        return 576460752303423487uL;
    }

    internal unsafe static atd* GetBegin(atv* source, atd* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal unsafe static void Release(azl* value)
    {
        b((ay1*)value);
    }

    internal unsafe static void Release(azm* value)
    {
        b((ay5*)value);
    }

    internal unsafe static aza* Assign(aza* target, aqr* value, amw* tag)
    {
        *(aqr**)target = value;
        return target;
    }

    internal unsafe static azp* Assign(azp* target, awx* value, av5* tag)
    {
        *(awx**)target = value;
        return target;
    }

    internal unsafe static ulong MaxElementCount(axp* storage)
    {
        return 192153584101141162uL;
    }

    /// <summary>
    /// Moves the position forward by count 16-byte elements. A negative count moves it backward,
    /// like Retreat with a positive count.
    /// </summary>
    internal unsafe static ams* Advance(azj* position, long count)
    {
        *(long*)position += count * 16;
        return (ams*)position;
    }

    internal unsafe static FlagArray* Assign(FlagArray* target, Record* value, amw* tag)
    {
        *(Record**)target = value;
        return target;
    }

    internal unsafe static ulong MaxElementCount(Offset* storage)
    {
        return 461168601842738790uL;
    }

    /// <summary>
    /// Picks between two counting routines, d when alternate is set and c otherwise, and returns
    /// that count unchanged.
    /// </summary>
    internal unsafe static ulong GetCount(Polygon2D_Native* slot, bool alternate)
    {
        ulong result;
        if (alternate)
        {
            result = d(slot);
        }
        else
        {
            result = c(slot);
        }

        return result;
    }

    /// <summary>
    /// Forwards every argument unchanged except depth, which grows by one on each step. For
    /// example, depth 3 is passed on as 4, while limit stays the same across the whole chain.
    /// </summary>
    internal unsafe static bool ContinueWithNext(BoundingBox2D_Native* vertex, Index2* index, Edge2* edge, ulong depth, ulong limit, Edge4* edges, EdgePart* part, EdgeInfo* info, EdgePart2* part2, EdgeInfo2* info2, Context2* context)
    {
        return b(vertex, index, edge, depth + 1, limit, edges, part, info, part2, info2, context);
    }

    internal unsafe static bool ContinueWithNext(BoundingBox2D_Native* vertex, Index2* index, Vertex2* other, ulong depth, ulong limit, Edge3* edges, EdgePart* part, FacePart* facePart, FaceInfo* faceInfo, Face* face, Context2* context)
    {
        return b(vertex, index, other, depth + 1, limit, edges, part, facePart, faceInfo, face, context);
    }

    /// <summary>
    /// The limit times 40 is 18446744073709551600, so a count of 2 requests 80 bytes and nothing
    /// that passes the check overflows.
    /// </summary>
    internal unsafe static auk* Allocate(ayc* allocator, ulong* count)
    {
        ulong num = *count;
        if (num > 461168601842738790uL)
        {
            cx();
        }

        return (auk*)AllocateBytes(num * 40);
    }

    /// <summary>
    /// 209622091746699450 times 88 is 18446744073709551600, the same ulong bound used for the other
    /// element sizes.
    /// </summary>
    internal unsafe static ato.b* Allocate(auw* allocator, ulong* count)
    {
        ulong num = *count;
        if (num > 209622091746699450uL)
        {
            cx();
        }

        return (ato.b*)AllocateBytes(num * 88);
    }

    /// <summary>
    /// 576460752303423487 times 32 is 18446744073709551584, which keeps num * 32 inside a ulong.
    /// </summary>
    internal unsafe static Selector* Allocate(auz* allocator, ulong* count)
    {
        ulong num = *count;
        if (num > 576460752303423487uL)
        {
            cx();
        }

        return (Selector*)AllocateBytes(num * 32);
    }

    internal unsafe static void Release(az3* holder)
    {
        void* num = *(void**)holder;
        if (num != null)
        {
            a(num);
        }
    }

    internal unsafe static bool Differ(az5* left, az5* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static bool Differ(az7* left, az7* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static bool Differ(LongRef* left, LongRef* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static bool Differ(NativeRecord0A* left, NativeRecord0A* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static ulong GetCount(Ring2D_Native* counter, bool alternate)
    {
        ulong result;
        if (alternate)
        {
            result = akz(counter);
        }
        else
        {
            result = e(counter);
        }

        return result;
    }

    /// <summary>
    /// Writes the box's lower value into the target's first double, then lets a fill in the rest
    /// from the box.
    /// </summary>
    internal unsafe static void CopyTo(BoundingBox2D_Native* source, Point2D_Native* target)
    {
        *(double*)target = GetLower(source);
        a(source, target);
    }

    internal unsafe static bool Differ(as4* left, as4* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal unsafe static ulong MaxElementCount(axo* storage)
    {
        return 1152921504606846975uL;
    }

    /// <summary>
    /// Steps back count 16-byte elements. For example, count 3 subtracts 48 from the stored
    /// address.
    /// </summary>
    internal unsafe static ams* Retreat(azj* position, long count)
    {
        *(long*)position += -16 * count;
        return (ams*)position;
    }

    internal unsafe static void Release(NativeRecord0D* value)
    {
        b((az2*)value);
    }

    /// <summary>
    /// Takes the absolute value so that a box whose first value exceeds its upper value still gives
    /// a non-negative length. For example, 7 and 2 give 5.
    /// </summary>
    internal unsafe static double GetLength(BoundingBox2D_Native* range)
    {
        return System.Math.Abs(f(range) - GetLower(range));
    }

    internal unsafe static ulong MaxElementCount(azg* storage)
    {
        return 256204778801521550uL;
    }

    internal unsafe static ulong MaxElementCount(aty* storage)
    {
        return 288230376151711743uL;
    }

    /// <summary>
    /// The bounds are -2^63 and 2^63, the edges of the long range, and both ends are inclusive.
    /// That means long.MinValue itself is classed as BelowRange. NaN fails both comparisons and is
    /// reported as InRange.
    /// </summary>
    internal static ak8 ClassifyOverflow(double value)
    {
        ak8 result;
        if (value <= -9.2233720368547758E+18)
        {
            result = ak8.BelowRange;
        }
        else
        {
            ak8 num = ((value >= 9.2233720368547758E+18) ? ak8.AboveRange : ak8.InRange);
            result = num;
        }

        return result;
    }

    /// <summary>
    /// True only when e reports exactly two items and p holds between the point stored at the start
    /// of the ring and the one returned by akr. Any other count returns false without calling p.
    /// </summary>
    internal unsafe static bool HasTwoItems(Ring2D_Native* counter, ane* tag)
    {
        if (e(counter) == 2)
        {
            Point2D_Native* ptr = akr(counter);
            if (p(*(Point2D_Native**)counter, ptr))
            {
                return true;
            }
        }

        return false;
    }
}
