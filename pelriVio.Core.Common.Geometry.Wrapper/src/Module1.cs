using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LongValuesDiffer(Value* A_0, Value* A_1)
	{
		return *(long*)A_0 != *(long*)A_1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(Interval* A_0, Interval* A_1, Interval* A_2, Transform* A_3)
	{
		return !(b(A_1, A_2, A_0) != 0 || a(A_1, A_2, A_0) >= 1);
	}

	internal unsafe static void bmg(ank* A_0)
	{
	}

	internal unsafe static void b(Offset* A_0)
	{
		*(long*)A_0 = a((OffsetBase*)A_0);
	}

	internal unsafe static void a(OffsetBase* A_0, Cursor* A_1)
	{
		OperatorDelete(A_1, 40uL);
	}

	internal unsafe static void bpx(Offset* A_0)
	{
		a((aqz*)A_0, (OffsetBase*)A_0);
	}

	internal unsafe static void a(aqu* A_0)
	{
		bpx((Offset*)A_0);
	}

	internal unsafe static ulong MultiByteToWideCharCount(sbyte* A_0, ulong A_1)
	{
		if (A_1 > int.MaxValue)
		{
			throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
		}
		ulong num = (ulong)a(3u, 0u, A_0, (int)A_1, 0L, 0);
		if (num == 0L && A_1 != 0)
		{
			throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
		}
		return num + 1;
	}

	internal unsafe static void c(a3n* A_0)
	{
		a(A_0);
	}

	internal unsafe static void a(a3o* A_0)
	{
		b(*(long*)A_0);
	}

	internal unsafe static void a(a3p* A_0)
	{
		b(*(long*)A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PointeeValuesDiffer(ath* A_0, ath* A_1)
	{
		return *(long*)A_0 != *(long*)A_1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(Point2D_Native* A_0, Polygon2D_Native* A_1, a3s* A_2)
	{
		return a(A_0, A_1, A_2) > 0;
	}

	internal unsafe static ath* a(atf* A_0, ath* A_1)
	{
		*(long*)A_1 = *(long*)A_0;
		return A_1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasNonZeroValue(Polygon2D_Native* A_0)
	{
		return e(A_0) != 0;
	}

	internal unsafe static void a(a35* A_0)
	{
		b((a4p*)A_0);
	}

	internal unsafe static void b(a39* A_0)
	{
		c((a4l*)A_0);
	}

	internal unsafe static void b(a4b* A_0)
	{
		d((a4h*)A_0);
	}

	internal unsafe static void b(a4c* A_0)
	{
		d((a4g*)A_0);
	}

	internal unsafe static void d(a4g* A_0)
	{
		a((a4y*)A_0, (a4z*)A_0);
	}

	internal unsafe static void d(a4h* A_0)
	{
		a((a40*)A_0, (a41*)A_0);
	}

	internal unsafe static a4j* a(a4i* A_0)
	{
		return (a4j*)(*(long*)A_0 + 32);
	}

	internal unsafe static a4i* b(a4l* A_0, a4i* A_1)
	{
		*(long*)A_1 = *(long*)A_0;
		return A_1;
	}

	internal unsafe static void c(a4l* A_0)
	{
		a((a4t*)A_0, (a43*)A_0);
	}

	internal unsafe static a4v* a(a4u* A_0)
	{
		return (a4v*)(*(long*)A_0 + 32);
	}

	internal unsafe static a49* a(a48* A_0)
	{
		return (a49*)(*(long*)A_0 + 32);
	}

	internal unsafe static void b(a4l* A_0)
	{
		*(long*)A_0 = a((a43*)A_0);
	}

	internal unsafe static void b(a4g* A_0)
	{
		*(long*)A_0 = a((a4z*)A_0);
	}

	internal unsafe static void b(a4h* A_0)
	{
		*(long*)A_0 = a((a41*)A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(a4r* A_0, Action A_1, Action A_2)
	{
		return b(A_0, A_1, A_2) || b(A_0, A_2, A_1);
	}

	internal unsafe static void a(BoundingBox2D_Native* A_0, BoundingBox2D_Native* A_1, ar1* A_2)
	{
		d(A_0, A_1);
		c(A_0, A_1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool f(a3g* A_0)
	{
		return d(A_0);
	}

	internal unsafe static int CompareDoubles(Point2D_Native* A_0, Point2D_Native* A_1, Point2D_Native* A_2, [MarshalAs(UnmanagedType.U1)] bool A_3, [MarshalAs(UnmanagedType.U1)] bool A_4)
	{
		double num = *(double*)A_0;
		double num2 = *(double*)A_1;
		double num3 = *(double*)A_2;
		int num4;
		if (!A_3)
		{
			if (A_4)
			{
				num4 = ((!(num2 > num)) ? 1 : -1);
			}
			else if (num2 < num && num3 > num)
			{
				num4 = 2;
			}
			else if (num3 < num && num2 > num)
			{
				num4 = -2;
			}
			else
			{
				num4 = 0;
			}
		}
		else
		{
			num4 = ((num3 > num) ? 1 : (-1));
		}
		return num4;
	}

	internal unsafe static void a(a38* A_0, aro* A_1)
	{
		OperatorDelete(A_1, 16uL);
	}

	internal unsafe static void a(a5e* A_0, a5e* A_1, a5d* A_2)
	{
	}

	internal unsafe static void b(a5r* A_0)
	{
		a((StorageInfo*)A_0);
	}

	internal unsafe static void b(a5s* A_0)
	{
		d((a6b*)A_0);
	}

	internal unsafe static void b(a5t* A_0)
	{
		d((a6a*)A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HandlesDiffer(a2p* A_0, a2p* A_1)
	{
		return *(long*)A_0 != *(long*)A_1;
	}

	internal unsafe static void d(a6a* A_0)
	{
		a((a6k*)A_0, (a6l*)A_0);
	}

	internal unsafe static void d(a6b* A_0)
	{
		a((a6m*)A_0, (a6n*)A_0);
	}

	internal unsafe static a3g* a(a4m* A_0)
	{
		return a((a4n*)A_0);
	}

	internal unsafe static a50* a(aue* A_0, a50* A_1, aqr* A_2)
	{
		*(long*)A_1 = a(A_0, A_2);
		return A_1;
	}

	internal unsafe static void a(a6d* A_0)
	{
		b((a5v*)A_0);
	}

	internal unsafe static void a(a6e* A_0)
	{
		b((a5x*)A_0);
	}

	internal unsafe static void a(a6f* A_0)
	{
		b((a5z*)A_0);
	}

	internal unsafe static a6h* a(a6g* A_0)
	{
		return (a6h*)(*(long*)A_0 + 32);
	}

	internal unsafe static a2p* a(a2p* A_0, a53* A_1, amw* A_2)
	{
		*(long*)A_0 = (long)A_1;
		return A_0;
	}

	internal unsafe static ulong a(a5i* A_0)
	{
		return 288230376151711743uL;
	}

	internal unsafe static ulong bsq(a4g* A_0)
	{
		return 209622091746699450uL;
	}

	internal unsafe static ulong bsr(a4h* A_0)
	{
		return 230584300921369395uL;
	}

	internal unsafe static a6r* a(a6q* A_0)
	{
		return (a6r*)(*(long*)A_0 + 32);
	}

	internal unsafe static void b(a6a* A_0)
	{
		*(long*)A_0 = a((a6l*)A_0);
	}

	internal unsafe static void b(a6b* A_0)
	{
		*(long*)A_0 = a((a6n*)A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool e(a3g* A_0)
	{
		return c(A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool e(a46* A_0)
	{
		if (d(A_0) && c(A_0) && b(A_0))
		{
			return true;
		}
		return false;
	}

	internal unsafe static void a(a53* A_0, a53* A_1, a6o* A_2)
	{
	}

	internal unsafe static void b(a7a* A_0)
	{
		a((StorageInfo*)A_0);
	}

	internal unsafe static void b(a7c* A_0)
	{
		d((a7q*)A_0);
	}

	internal unsafe static void b(a7d* A_0)
	{
		d((a7p*)A_0);
	}

	internal unsafe static void a(a7l* A_0)
	{
		ulong num = (ulong)(*(long*)A_0);
		if (num != 0)
		{
			OperatorDelete((void*)num);
		}
	}

	internal unsafe static void d(a7p* A_0)
	{
		a((a77*)A_0, (a78*)A_0);
	}

	internal unsafe static void d(a7q* A_0)
	{
		a((a79*)A_0, (a8a*)A_0);
	}

	internal unsafe static void b(a7s* A_0)
	{
		a(A_0);
	}

	internal unsafe static a2t* a(a7v* A_0, a2t* A_1)
	{
		*(long*)A_1 = *(long*)A_0;
		return A_1;
	}

	internal unsafe static void b(a7v* A_0)
	{
		a(A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AddressesDiffer(NativeRecord27* A_0, NativeRecord27* A_1)
	{
		return *(long*)A_0 != *(long*)A_1;
	}

	internal unsafe static void b(a5i* A_0)
	{
		a((a5k*)A_0, (a6c*)A_0);
	}

	internal unsafe static ulong bsa(a3n* A_0)
	{
		return 288230376151711743uL;
	}

	internal unsafe static void a(a7y* A_0)
	{
		b((a7f*)A_0);
	}

	internal unsafe static void a(a7z* A_0)
	{
		b((a7h*)A_0);
	}

	internal unsafe static void a(a70* A_0)
	{
		b((a7k*)A_0);
	}

	internal unsafe static void a(a71* A_0)
	{
		b((a7n*)A_0);
	}

	internal unsafe static a73* a(a72* A_0)
	{
		return (a73*)(*(long*)A_0 + 32);
	}

	internal unsafe static a3l* a(a3l* A_0, a3j* A_1, amw* A_2)
	{
		*(long*)A_0 = (long)A_1;
		return A_0;
	}

	internal unsafe static ulong a(a6y* A_0)
	{
		return 288230376151711743uL;
	}

	internal unsafe static ulong btb(a6a* A_0)
	{
		return 209622091746699450uL;
	}

	internal unsafe static ulong btc(a6b* A_0)
	{
		return 230584300921369395uL;
	}

	internal unsafe static ulong btd(a4l* A_0)
	{
		return 230584300921369395uL;
	}

	internal unsafe static a8e* a(a8d* A_0)
	{
		return (a8e*)(*(long*)A_0 + 32);
	}

	internal unsafe static void b(a7p* A_0)
	{
		*(long*)A_0 = a((a78*)A_0);
	}

	internal unsafe static void b(a7q* A_0)
	{
		*(long*)A_0 = a((a8a*)A_0);
	}

	internal unsafe static NativeRecord27* a(NativeRecord27* A_0, a35* A_1)
	{
		*(long*)A_0 = *(long*)A_1;
		return A_0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(a3g* A_0)
	{
		return a(A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool d(a46* A_0)
	{
		sbyte b = *(sbyte*)A_0;
		return !(b != 84 && (b < 48 || b > 57));
	}

	internal unsafe static void a(NativeRecord27* A_0, NativeRecord27* A_1, a8i* A_2)
	{
	}

	internal unsafe static void a(a3j* A_0, a3j* A_1, a8j* A_2)
	{
	}

	internal unsafe static void b(a8y* A_0)
	{
		a((StorageInfo*)A_0);
	}

	internal unsafe static a86* a(a85* A_0)
	{
		a((a9p*)A_0);
		return (a86*)A_0;
	}

	internal unsafe static a89* a(a88* A_0)
	{
		a((a9o*)A_0);
		return (a89*)A_0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReferencesDiffer(a3l* A_0, a3l* A_1)
	{
		return *(long*)A_0 != *(long*)A_1;
	}

	internal unsafe static void b(a6y* A_0)
	{
		a((a60*)A_0, (a7w*)A_0);
	}

	internal unsafe static ulong a(a5m* A_0)
	{
		return 461168601842738790uL;
	}

	internal unsafe static void a(a9e* A_0)
	{
		b((a80*)A_0);
	}

	internal unsafe static void a(a9f* A_0)
	{
		b((a82*)A_0);
	}

	internal unsafe static void a(a9g* A_0)
	{
		b((a84*)A_0);
	}

	internal unsafe static ulong a(a8n* A_0)
	{
		return 288230376151711743uL;
	}

	internal unsafe static ulong bto(a7p* A_0)
	{
		return 209622091746699450uL;
	}

	internal unsafe static ulong btp(a7q* A_0)
	{
		return 230584300921369395uL;
	}

	internal unsafe static ulong a(a3w* A_0)
	{
		return 768614336404564650uL;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool j(a4q* A_0)
	{
		return IsFlagSet((a46*)A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool i(a4q* A_0)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool h(a4q* A_0)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool g(a4q* A_0)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool f(a4q* A_0)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(BoundingBox2D_Native* A_0, a7s* A_1, a7s* A_2, ulong A_3, ulong A_4, a4o* A_5, SegmentPart* A_6, SegmentInfo* A_7, SegmentPart* A_8, SegmentInfo* A_9, Context2* A_10)
	{
		return b(A_0, A_1, A_2, A_3 + 1, A_4, (a4o*)A_5, (SegmentPart*)A_6, (SegmentInfo*)A_7, (SegmentPart*)A_8, (SegmentInfo*)A_9, (Context2*)A_10);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(Polygon2D_Native* A_0, atf* A_1, AxisSet* A_2, Point2D_Native* A_3, Point2D_Native* A_4, Point2D_Native* A_5)
	{
		if (((*(long*)A_2 == 0L) ? (b(A_0, A_2, 0, A_3) ? 1u : 0u) : ((*(long*)A_2 == 1) ? (b(A_1, A_2, 0, A_3) ? 1u : 0u) : 0u)) != 0 && b(A_0, A_1, A_2, 1, A_4) && b(A_0, A_1, A_2, 2, A_5))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(a9i* A_0, a9i* A_1)
	{
		return a((a99*)A_0, (a99*)A_1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(a9i* A_0, a9i* A_1)
	{
		return !a((a99*)A_0, (a99*)A_1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(a9j* A_0, a9j* A_1)
	{
		return a((ba1*)A_0, (ba1*)A_1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(a9j* A_0, a9j* A_1)
	{
		return !a((ba1*)A_0, (ba1*)A_1);
	}

	internal unsafe static a53* a(a6o* A_0, ulong* A_1)
	{
		ulong num = (ulong)(*(long*)A_1);
		if (num > 461168601842738790uL)
		{
			cx();
		}
		return (a53*)AllocateBytes(num * 40);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool e(a4q* A_0)
	{
		return IsFlagSet((a46*)A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool d(a4q* A_0)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(a4q* A_0)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(a4q* A_0)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bso(a4q* A_0)
	{
		return false;
	}

	internal unsafe static Point2D_Native* a(a86* A_0)
	{
		return buo((a9p*)A_0);
	}

	internal unsafe static Point2D_Native* a(a89* A_0)
	{
		return bup((a9o*)A_0);
	}

	internal unsafe static Ring2D_Native** a(a32* A_0, ulong* A_1)
	{
		ulong num = (ulong)(*(long*)A_1);
		if (num > 2305843009213693951L)
		{
			cx();
		}
		return (Ring2D_Native**)((void*)AllocateBytes(num * 8));
	}

	internal unsafe static Ring2D_Native** a(Ring2D_Native** A_0, Ring2D_Native** A_1, Ring2D_Native** A_2)
	{
		return bua(A_0, A_1, A_2);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CellsDiffer(a9s* A_0, a9s* A_1)
	{
		return *(long*)A_0 != *(long*)A_1;
	}

	internal unsafe static void b(a8n* A_0)
	{
		a((a8p*)A_0, (a9c*)A_0);
	}

	internal unsafe static NativeRecord27* a(NativeRecord27* A_0, a5e* A_1, amw* A_2)
	{
		*(long*)A_0 = (long)A_1;
		return A_0;
	}

	internal unsafe static void a(a4x* A_0, long* A_1, a3g* A_2, avu* A_3, int A_4)
	{
	}

	internal unsafe static void a(a9w* A_0)
	{
		a((StorageInfo*)A_0);
	}

	internal unsafe static void b(a9y* A_0)
	{
		a(A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SlotsDiffer(a90* A_0, a90* A_1)
	{
		return *(long*)A_0 != *(long*)A_1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(a4x* A_0, a3g* A_1, AxisSet* A_2, AxisSet* A_3)
	{
		if (f(A_1))
		{
			return b(A_0, A_1, A_2, A_3);
		}
		return a(A_0, A_1, A_2, A_3);
	}

	internal unsafe static a90* a(a90* A_0, a9x.a* A_1, amw* A_2)
	{
		*(long*)A_0 = (long)A_1;
		return A_0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bsb(Point2D_Native* A_0, Polygon2D_Native* A_1)
	{
		return a(A_0, (Ring2D_Native*)A_1);
	}

	internal unsafe static void b(NativeRecord0O* A_0, int* A_1)
	{
		double num2 = d(A_0);
		double num3 = c(A_0);
		int num = ((!(num3 > num2)) ? ((!(num3 < num2)) ? 0 : (-1)) : 1);
		*A_1 = num;
		a(A_0, A_1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(Polygon2D_Native* A_0, Polygon2D_Native* A_1, AxisSet* A_2, Point2D_Native* A_3, Point2D_Native* A_4, Point2D_Native* A_5)
	{
		int result;
		if (((*(long*)A_2 == 0L) ? (b(A_0, A_2, 0, A_3) ? 1u : 0u) : ((*(long*)A_2 == 1) ? (b(A_1, A_2, 0, A_3) ? 1u : 0u) : 0u)) != 0 && ((*(long*)A_2 == 0L) ? (b(A_0, A_2, 1, A_4) ? 1u : 0u) : ((*(long*)A_2 == 1) ? (b(A_1, A_2, 1, A_4) ? 1u : 0u) : 0u)) != 0 && ((*(long*)A_2 == 0L) ? (b(A_0, A_2, 2, A_5) ? 1u : 0u) : ((*(long*)A_2 == 1) ? (b(A_1, A_2, 2, A_5) ? 1u : 0u) : 0u)) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(AxisSet* A_0, AxisSet* A_1, AxisSet* A_2, AxisSet* A_3)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(Range* A_0, Index3* A_1, Index3* A_2, ulong A_3, ulong A_4, a56* A_5, SegmentPart* A_6, SegmentInfo* A_7, SegmentPart* A_8, SegmentInfo* A_9, Context2* A_10)
	{
		return b(A_0, A_1, A_2, A_3 + 1, A_4, (a56*)A_5, (SegmentPart*)A_6, (SegmentInfo*)A_7, (SegmentPart*)A_8, (SegmentInfo*)A_9, (Context2*)A_10);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(Point2D_Native* A_0, atf* A_1, at7* A_2)
	{
		return b(A_0, A_1, A_2) > 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(Point2D_Native* A_0, Polygon2D_Native* A_1, at7* A_2)
	{
		return b(A_0, A_1, A_2) > 0;
	}

	internal unsafe static Ring2D_Native** bua(Ring2D_Native** A_0, Ring2D_Native** A_1, Ring2D_Native** A_2)
	{
		return bub(A_0, A_1, A_2);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(Polygon2D_Native* A_0, atf* A_1, AxisSet* A_2, Point2D_Native* A_3, Point2D_Native* A_4)
	{
		int result;
		if (b(A_0, A_1, A_2, 0, A_3) && b(A_0, A_1, A_2, 1, A_4))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	internal unsafe static void a(a9x.a* A_0, a9x.a* A_1, a93* A_2)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(a99* A_0, a99* A_1)
	{
		return buh((a9o*)A_0, (a9o*)A_1);
	}

	internal unsafe static ulong MaxElementCount(a7s* A_0)
	{
		return 2305843009213693951uL;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsZeroValue(awf* A_0)
	{
		return *(long*)A_0 == 0;
	}

	internal unsafe static void a(a6j* A_0, long* A_1, a3g* A_2, avu* A_3, int A_4)
	{
	}

	internal unsafe static void b(baj* A_0)
	{
		a(A_0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PairsDiffer(bak* A_0, bak* A_1)
	{
		return *(long*)A_0 != *(long*)A_1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(a6j* A_0, a3g* A_1, AxisSet* A_2, AxisSet* A_3)
	{
		if (e(A_1))
		{
			return b(A_0, A_1, A_2, A_3);
		}
		return a(A_0, A_1, A_2, A_3);
	}

	internal unsafe static void bst(a5i* A_0)
	{
		*(long*)A_0 = a((a6c*)A_0);
	}

	internal unsafe static bak* a(bak* A_0, bai.a* A_1, amw* A_2)
	{
		*(long*)A_0 = (long)A_1;
		return A_0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFlagSet(a46* A_0)
	{
		return *(sbyte*)A_0 == 70;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(BoundingBox2D_Native* A_0, a7s* A_1, a7s* A_2, ulong A_3, ulong A_4, a4o* A_5, SegmentPart* A_6, SegmentInfo* A_7, SegmentPart* A_8, SegmentInfo* A_9, Context2* A_10)
	{
		return d(A_0, A_1, A_2, A_3 + 1, A_4, (a4o*)A_5, (SegmentPart*)A_6, (SegmentInfo*)A_7, (SegmentPart*)A_8, (SegmentInfo*)A_9, (Context2*)A_10);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(bad* A_0, a9r* A_1)
	{
		return false;
	}

	internal unsafe static void a(a9r* A_0, a9r* A_1, a3e* A_2, bad* A_3, Cell2* A_4, baf* A_5, EmitSink* A_6)
	{
		a(A_2, Flag.const_6, A_3, a(A_3));
		bool flag = a(A_0) != 2;
		bool flag2 = a(A_1) != 2;
		int num;
		int num3;
		int num2;
		if (flag && flag2)
		{
			num = k(A_5);
		}
		else
		{
			num = 0;
		}
		if (flag)
		{
			num2 = g(A_5);
		}
		else
		{
			num2 = 0;
		}
		if (flag2)
		{
			num3 = i(A_5);
		}
		else
		{
			num3 = 0;
		}
		if (num == 0 && num2 == num3)
		{
			a(A_2, Action.const_4);
			return;
		}
		if (num3 * num2 != -1)
		{
			a(num != -1, A_2);
			return;
		}
		if (num2 == -1)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		a((byte)num2 != 0, A_2);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(Point2D_Native* A_0, Polygon2D_Native* A_1, at7* A_2)
	{
		return b(A_0, A_1, A_2) >= 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(Range* A_0, Index3* A_1, Index3* A_2, ulong A_3, ulong A_4, a7r* A_5, SegmentPart* A_6, SegmentInfo* A_7, SegmentPart* A_8, SegmentInfo* A_9, Context2* A_10)
	{
		return b(A_0, A_1, A_2, A_3 + 1, A_4, (a7r*)A_5, (SegmentPart*)A_6, (SegmentInfo*)A_7, (SegmentPart*)A_8, (SegmentInfo*)A_9, (Context2*)A_10);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(Polygon2D_Native* A_0, atf* A_1, AxisSet* A_2, Point2D_Native* A_3, Point2D_Native* A_4, Point2D_Native* A_5)
	{
		int result;
		if (((*(long*)A_2 == 0L) ? (b(A_0, A_2, 0, A_3) ? 1u : 0u) : ((*(long*)A_2 == 1) ? (a(A_1, A_2, 0, A_3) ? 1u : 0u) : 0u)) != 0 && a(A_0, A_1, A_2, 1, A_4) && a(A_0, A_1, A_2, 2, A_5))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	internal unsafe static void a(Range* A_0, Interval* A_1, Interval* A_2, Link* A_3)
	{
		a(A_1, A_0);
		b(A_0, A_2);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool c(BoundingBox2D_Native* A_0, NativeRecord0U* A_1, NativeRecord0U* A_2, ulong A_3, ulong A_4, a4d* A_5, CellInfo* A_6, CellInfo2* A_7, CellInfo* A_8, CellInfo2* A_9, Context2* A_10)
	{
		return b(A_0, A_1, A_2, A_3 + 1, A_4, (a4d*)A_5, (CellInfo*)A_6, (CellInfo2*)A_7, (CellInfo*)A_8, (CellInfo2*)A_9, (Context2*)A_10);
	}

	internal unsafe static NativeRecord27* a(a8i* A_0, ulong* A_1)
	{
		ulong num = (ulong)(*(long*)A_1);
		if (num > 2305843009213693951L)
		{
			cx();
		}
		return (NativeRecord27*)AllocateBytes(num * 8);
	}
}
