/*
 * Provides low-level support for native containers and for loading and unloading the module. One
 * group reads and moves raw addresses kept in the first 8 bytes of cursor and container structs,
 * using fixed element sizes of 8, 16, 24, 32, 40 and 48 bytes. Its allocators check that count
 * times element size stays within 64 bits before allocating. TryLoadModule increments loadCount
 * and keeps a GCHandle-held message that stage methods overwrite; on failure it rolls the count
 * back through HandleUnloadFailure before throwing ModuleLoadException. OnUnloadEvent performs the
 * matching decrement behind exchangeFlag, and the sync-scope methods count nested entries around a
 * lazily created lock object.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// Reads the block address stored in the first 8 bytes of owner and does nothing for a null
	/// address; otherwise byn runs on the block before its 1096 bytes are freed.
	/// </summary>
	internal static unsafe void ReleaseNativeBlock(bit* owner)
	{
		bio* block = (bio*)(*(long*)owner);
		if (block != null)
		{
			Module1.byn((bh8*)block);
			Module1.OperatorDelete(block, 1096UL);
		}
	}

	/// <summary>
	/// Gives the distance in 16-byte elements from first to second: with first holding 0x1000 and
	/// second 0x1040, the difference is -0x40, shifting right by 4 gives -4, and negation returns
	/// 4.
	/// </summary>
	internal static unsafe long ComputeElementDistance(bi5* first, bi5* second)
	{
		return -(*(long*)first - *(long*)second >> 4);
	}

	internal static unsafe void DestroyRange(void* first, void* last, bg2 allocator)
	{
	}

	internal static unsafe void DisposeBuffer(bjn* buffer)
	{
		Module1.a((bjq*)buffer);
	}

	internal static unsafe void DestroyTable(bjo* table)
	{
		Module1.a(table);
	}

	/// <summary>
	/// This is the same cap that AllocateBlock and AllocateUlongElements enforce before multiplying
	/// a count by 8.
	/// </summary>
	internal static unsafe ulong GetMaxElementCount(bjq* vector)
	{
		return 2305843009213693951UL;
	}

	internal static unsafe void InitializeUlongRange(ulong* first, ulong* last, bjr* allocator)
	{
	}

	internal static unsafe void InitializeElementRange(bjp* first, bjp* last, bjs* allocator)
	{
	}

	internal static unsafe void ReleaseSequence(bju* sequence)
	{
		Module1.c((bj3*)sequence);
	}

	internal static unsafe void ReleaseIndexedSet(bjv* set)
	{
		Module1.d((bj4*)set);
	}

	internal static unsafe void ReleaseNodeSet(bjw* set)
	{
		Module1.c((bj1*)set);
	}

	internal static unsafe void ReleaseNodes(bj1* nodes)
	{
		Module1.c(nodes);
	}

	internal static unsafe void ReleaseBucket(bj2* bucket)
	{
		Module1.d(bucket);
	}

	internal static unsafe void ReleaseStore(bj3* store)
	{
		Module1.c(store);
	}

	internal static unsafe void ReleaseEntries(bj5* entries)
	{
		Module1.c(entries);
	}

	internal static unsafe void ReleaseSlots(bj7* slots)
	{
		Module1.c(slots);
	}

	/// <summary>
	/// Containers here keep their begin address in their first 8 bytes; this reads it without
	/// changing the range.
	/// </summary>
	internal static unsafe bj0* ReadBeginPointer(bj6* range)
	{
		return (bj0*)(*(long*)range);
	}

	internal static unsafe void ResetRange(bj6* range)
	{
		Module1.bzm(range);
	}

	internal static unsafe void ReleaseBlocks(bj8* blocks)
	{
		Module1.b(blocks);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualPosition(bji* first, bji* second)
	{
		return *(long*)first != *(long*)second;
	}

	/// <summary>
	/// Moves the stored address forward by one 8-byte element in place and returns the same cursor,
	/// so the change shows through every pointer to it.
	/// </summary>
	internal static unsafe bji* AdvancePointer(bji* cursor)
	{
		*(long*)cursor += 8L;
		return cursor;
	}

	internal static unsafe bjp* ReadCurrentPointer(bji* cursor)
	{
		return (bjp*)(*(long*)cursor);
	}

	/// <summary>
	/// Indexes the 8-byte element array whose base address is stored in table: index 3 on base
	/// 0x2000 gives 0x2018. The caller must keep index within the allocated count.
	/// </summary>
	internal static unsafe ulong* GetElementAddress(bjo* table, ulong index)
	{
		return (ulong*)((long)index * 8L + *(long*)table);
	}

	internal static unsafe bjx* CopyPointerTo(bjo* table, bjx* target)
	{
		*(long*)target = *(long*)table;
		return target;
	}

	internal static unsafe void FreeIndexedBlock(bjo* table, ulong* block)
	{
		Module1.b(table, block);
	}

	internal static unsafe int* AsInt32Pointer(bjp* element)
	{
		return (int*)element;
	}

	internal static unsafe bjp* GetElementPointer(bjq* vector, ulong index)
	{
		return (bjp*)((long)index * 8L + *(long*)vector);
	}

	internal static unsafe bji* CopyBeginTo(bjq* vector, bji* target)
	{
		*(long*)target = *(long*)vector;
		return target;
	}

	internal static unsafe bkc* ResetPointer(bkc* cursor)
	{
		*(long*)cursor = 0L;
		return cursor;
	}

	internal static unsafe void ReleaseRangeFrom(bj5* entries, bkd* first)
	{
		Module1.b(entries, first);
	}

	internal static unsafe bi9* SetPointerValue(bi9* target, bjo* table)
	{
		*(long*)target = (long)table;
		return target;
	}

	/// <summary>
	/// Counts above 2305843009213693951 go to cx before the multiplication; that cap times 8 is
	/// 18446744073709551608, so the byte size cannot wrap past 64 bits.
	/// </summary>
	internal static unsafe bjp* AllocateBlock(bjs* allocator, ulong* count)
	{
		ulong num = (ulong)(*(long*)count);
		if (num > 2305843009213693951UL)
		{
			Module1.cx();
		}
		return (bjp*)Module1.AllocateBytes(num * 8UL);
	}

	internal static unsafe void InitializeBlockPair(bkh* first, bkh* last, bkg* allocator)
	{
	}

	internal static unsafe void InitializeMapPair(bkk* first, bkk* last, bkj* allocator)
	{
	}

	internal static unsafe void InitializeEntryPair(bkd* first, bkd* last, bkm* allocator)
	{
	}

	internal static unsafe void InitializeSlotPair(bjz* first, bjz* last, bkn* allocator)
	{
	}

	internal static unsafe void InitializeNodePair(bj0* first, bj0* last, bko* allocator)
	{
	}

	internal static unsafe void InitializeStoragePair(bjy* first, bjy* last, bkp* allocator)
	{
	}

	internal static unsafe void ReleaseMarker(bks* marker)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreSamePointer(bkc* first, bkc* second)
	{
		return *(long*)first == *(long*)second;
	}

	internal static unsafe bkd* ReadEntryPointer(bkc* cursor)
	{
		return (bkd*)(*(long*)cursor);
	}

	/// <summary>
	/// The 24-byte stride matches the record size used by AllocateRecords and GetRecordAddress.
	/// </summary>
	internal static unsafe bkv* AdvanceRecordCursor(bkv* cursor)
	{
		*(long*)cursor += 24L;
		return cursor;
	}

	internal static unsafe bjy* ReadRecordPointer(bkv* cursor)
	{
		return (bjy*)(*(long*)cursor);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDifferentRecordCursor(bkw* first, bkw* second)
	{
		return *(long*)first != *(long*)second;
	}

	/// <summary>
	/// The 32-byte stride matches the node size that AllocateNodes allocates.
	/// </summary>
	internal static unsafe bkx* AdvanceNodeCursor(bkx* cursor)
	{
		*(long*)cursor += 32L;
		return cursor;
	}

	internal static unsafe bj0* ReadNodePointer(bkx* cursor)
	{
		return (bj0*)(*(long*)cursor);
	}

	internal static unsafe bj0* ReadNodeHead(bkx* cursor)
	{
		return (bj0*)(*(long*)cursor);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDifferentSlotCursor(bky* first, bky* second)
	{
		return *(long*)first != *(long*)second;
	}

	/// <summary>
	/// Steps over count slots of 48 bytes each: a count of 2 moves the address 96 bytes, and a
	/// negative count moves it back.
	/// </summary>
	internal static unsafe bkz* AdvanceSlotCursorBy(bkz* cursor, long count)
	{
		*(long*)cursor += count * 48L;
		return cursor;
	}

	internal static unsafe bkz* AdvanceSlotCursor(bkz* cursor)
	{
		*(long*)cursor += 48L;
		return cursor;
	}

	internal static unsafe bjz* ReadSlotPointer(bkz* cursor)
	{
		return (bjz*)(*(long*)cursor);
	}

	internal static unsafe bjz* ReadSlotHead(bkz* cursor)
	{
		return (bjz*)(*(long*)cursor);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDifferentBlockCursor(bk0* first, bk0* second)
	{
		return *(long*)first != *(long*)second;
	}

	/// <summary>
	/// Returns the address 16 bytes past the one stored in block; block itself is left unchanged.
	/// </summary>
	internal static unsafe bku* GetBlockDataPointer(bkh* block)
	{
		return (bku*)(*(long*)block + 16L);
	}

	internal static unsafe bkh* ReadBlockPointer(bjw* set)
	{
		return (bkh*)(*(long*)set);
	}

	/// <summary>
	/// Each entry is 40 bytes, so index 2 on base 0x3000 lands at 0x3050.
	/// </summary>
	internal static unsafe bkd* GetEntryAddress(bj5* entries, ulong index)
	{
		return (bkd*)((long)index * 40L + *(long*)entries);
	}

	internal static unsafe bjf* CopyEntryBaseTo(bj5* entries, bjf* target)
	{
		*(long*)target = *(long*)entries;
		return target;
	}

	internal static unsafe bkz* CopySlotBaseTo(bj7* slots, bkz* target)
	{
		*(long*)target = *(long*)slots;
		return target;
	}

	internal static unsafe bkx* CopyNodeBaseTo(bj6* nodes, bkx* target)
	{
		*(long*)target = *(long*)nodes;
		return target;
	}

	internal static unsafe bkv* CopyRecordBaseTo(bj8* records, bkv* target)
	{
		*(long*)target = *(long*)records;
		return target;
	}

	/// <summary>
	/// Matches the cap that AllocateSlots checks before allocating.
	/// </summary>
	internal static unsafe ulong GetMaxSlotCount(bj7* slots)
	{
		return 384307168202282325UL;
	}

	internal static unsafe ulong GetMaxNodeCount(bj6* nodes)
	{
		return 576460752303423487UL;
	}

	internal static unsafe ulong GetMaxRecordCount(bj8* records)
	{
		return 768614336404564650UL;
	}

	/// <summary>
	/// Frees a fixed 56 bytes, so block must come from an allocation of exactly that size.
	/// </summary>
	internal static unsafe void ReleaseHeaderBlock(bki* owner, bkq* block)
	{
		Module1.OperatorDelete(block, 56UL);
	}

	internal static unsafe bkd* ReadEntryBase(bjf* cursor)
	{
		return (bkd*)(*(long*)cursor);
	}

	internal static unsafe bk3* ReleaseIteratorState(bk3* state)
	{
		Module1.b((bjj*)state);
		return state;
	}

	internal static unsafe bk3* ResetIteratorState(bk3* state)
	{
		Module1.a((bjj*)state);
		return state;
	}

	/// <summary>
	/// Reads the address stored in state and offsets it by 32 bytes; the stored value itself is not
	/// moved.
	/// </summary>
	internal static unsafe bk4* GetIteratorEnd(bk3* state)
	{
		return (bk4*)((long)(*(long*)state) + 32L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDifferentIterator(bjl* first, bjl* second)
	{
		return *(long*)first != *(long*)second;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreSameIterator(bjl* first, bjl* second)
	{
		return *(long*)first == *(long*)second;
	}

	internal static unsafe bkk* ReadSequenceHead(bju* sequence)
	{
		return (bkk*)(*(long*)sequence);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDifferentEntryCursor(bkc* first, bkc* second)
	{
		return *(long*)first != *(long*)second;
	}

	internal static unsafe bkc* AdvanceEntryCursor(bkc* cursor)
	{
		*(long*)cursor += 40L;
		return cursor;
	}

	internal static unsafe bkd* ReadEntryHeadPointer(bkc* cursor)
	{
		return (bkd*)(*(long*)cursor);
	}

	internal static unsafe ulong GetMaxEntryCount(bj5* entries)
	{
		return 461168601842738790UL;
	}

	internal static unsafe ulong GetMaxTableElementCount(bjo* table)
	{
		return 2305843009213693951UL;
	}

	internal static unsafe void ReleaseLargeBlock(bkf* owner, bkr* block)
	{
		Module1.OperatorDelete(block, 128UL);
	}

	internal static unsafe ulong* AllocateUlongElements(bjr* allocator, ulong* count)
	{
		ulong num = (ulong)(*(long*)count);
		if (num > 2305843009213693951UL)
		{
			Module1.cx();
		}
		return (ulong*)Module1.AllocateBytes(num * 8UL);
	}

	/// <summary>
	/// The cap of 461168601842738790 entries keeps num times 40 at or below 18446744073709551600,
	/// inside 64 bits; larger counts go to cx first.
	/// </summary>
	internal static unsafe bkd* AllocateEntries(bkm* allocator, ulong* count)
	{
		ulong num = (ulong)(*(long*)count);
		if (num > 461168601842738790UL)
		{
			Module1.cx();
		}
		return (bkd*)Module1.AllocateBytes(num * 40UL);
	}

	/// <summary>
	/// A cap of 384307168202282325 times 48 bytes is 18446744073709551600, which keeps the slot
	/// byte count inside 64 bits.
	/// </summary>
	internal static unsafe bjz* AllocateSlots(bkn* allocator, ulong* count)
	{
		ulong num = (ulong)(*(long*)count);
		if (num > 384307168202282325UL)
		{
			Module1.cx();
		}
		return (bjz*)Module1.AllocateBytes(num * 48UL);
	}

	/// <summary>
	/// The node cap times 32 is 18446744073709551584, so the byte count stays inside 64 bits.
	/// </summary>
	internal static unsafe bj0* AllocateNodes(bko* allocator, ulong* count)
	{
		ulong num = (ulong)(*(long*)count);
		if (num > 576460752303423487UL)
		{
			Module1.cx();
		}
		return (bj0*)Module1.AllocateBytes(num * 32UL);
	}

	/// <summary>
	/// The record cap times 24 is 18446744073709551600, keeping the multiplication from wrapping.
	/// </summary>
	internal static unsafe bjy* AllocateRecords(bkp* allocator, ulong* count)
	{
		ulong num = (ulong)(*(long*)count);
		if (num > 768614336404564650UL)
		{
			Module1.cx();
		}
		return (bjy*)Module1.AllocateBytes(num * 24UL);
	}

	internal static unsafe void ReleaseLinkedBlock(bk9* block)
	{
		Module1.b((bld*)block);
	}

	internal static unsafe ulong GetMaxLinkCount(bj2* bucket)
	{
		return 329406144173384850UL;
	}

	internal static unsafe void FreeSlotRange(bj7* slots, bjz* first)
	{
		Module1.b(slots, first);
	}

	internal static unsafe void FreeNodeRange(bj6* nodes, bj0* first)
	{
		Module1.b(nodes, first);
	}

	internal static unsafe bjy* GetRecordAddress(bj8* records, ulong index)
	{
		return (bjy*)((long)index * 24L + *(long*)records);
	}

	internal static unsafe void FreeRecordRange(bj8* records, bjy* first)
	{
		Module1.b(records, first);
	}

	internal static unsafe void CopyMemoryBlock(void* destination, void* source)
	{
		Module1.a(destination, source);
	}

	/// <summary>
	/// Returns true only for a strictly positive result from a; both zero and negative results give
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAfterPosition(bjp* element, bjn* buffer, a3s* context)
	{
		return Module1.a(element, buffer, context) > 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotSameElement(bjp* first, bjp* second, Tolerance* tolerance)
	{
		return !Module1.CompareElementKeys(first, second);
	}

	internal static unsafe void ReleaseLinkedNode(bli* node)
	{
		Module1.b((blj*)node);
	}

	internal static unsafe ulong GetMaxLinkCapacity(bj1* nodes)
	{
		return 2305843009213693951UL;
	}

	internal static unsafe void ReleaseLinkedList(blk* list)
	{
		Module1.b((blj*)list);
	}

	internal static unsafe ulong GetMaxIteratorCount(bj4* set)
	{
		return 144115188075855871UL;
	}

	internal static unsafe bkh* AllocateBlocks(bkg* allocator, ulong* count)
	{
		ulong num = (ulong)(*(long*)count);
		if (num > 2305843009213693951UL)
		{
			Module1.cx();
		}
		return (bkh*)Module1.AllocateBytes(num * 8UL);
	}

	/// <summary>
	/// Moves the stored address back by count elements of 8 bytes, so a count of 2 subtracts 16.
	/// </summary>
	internal static unsafe bjk* RetreatPointer(bln* cursor, long count)
	{
		*(long*)cursor += count * -8L;
		return (bjk*)cursor;
	}

	internal static unsafe ulong GetMaxSequenceCount(bj3* store)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// The cap times 16 is 18446744073709551600, so the byte size for sequences stays inside 64
	/// bits.
	/// </summary>
	internal static unsafe bkk* AllocateSequences(bkj* allocator, ulong* count)
	{
		ulong num = (ulong)(*(long*)count);
		if (num > 1152921504606846975UL)
		{
			Module1.cx();
		}
		return (bkk*)Module1.AllocateBytes(num * 16UL);
	}

	/// <summary>
	/// Gives the distance in 8-byte elements from first to second, computed like
	/// ComputeElementDistance but shifting by 3.
	/// </summary>
	internal static unsafe long ComputeLinkDistance(blm* first, blm* second)
	{
		return -(*(long*)first - *(long*)second >> 3);
	}

	/// <summary>
	/// Checks the leading ints first: if they differ the result is false and a is never called, and
	/// only equal leading ints fall through to a for the final answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareElementKeys(bjp* first, bjp* second)
	{
		if ((byte)((*(int*)first == *(int*)second) ? 1 : 0) == 0)
		{
			return false;
		}
		return Module1.a(first, second);
	}

	/// <summary>
	/// atLower takes priority over atUpper: it yields 1 when value is below upper and -1 otherwise.
	/// With only atUpper, the result is 1 when value is at or above lower, else -1. With neither
	/// flag, the result is 2 for lower &lt; value &lt; upper, -2 for the reversed case upper &lt;
	/// value &lt; lower, and 0 otherwise, including a value equal to either bound. Example: with
	/// lower 3 and upper 7, value 5 gives 2 and value 7 gives 0; with lower 7 and upper 3, value 5
	/// gives -2.
	/// </summary>
	internal static unsafe int CompareWithBounds(bjp* value, bjp* lower, bjp* upper, [MarshalAs(UnmanagedType.U1)] bool atLower, [MarshalAs(UnmanagedType.U1)] bool atUpper)
	{
		int current = *(int*)value;
		int lowerValue = *(int*)lower;
		int upperValue = *(int*)upper;
		bool flag = atLower;
		int result;
		if (flag)
		{
			int sign = 1;
			if (upperValue <= current)
			{
				sign = -sign;
			}
			result = sign;
		}
		else
		{
			if (atUpper)
			{
				int sign2 = -1;
				if (lowerValue <= current)
				{
					sign2 = -sign2;
				}
				result = sign2;
			}
			else
			{
				bool flag3 = lowerValue < current && upperValue > current;
				int crossing;
				if (flag3)
				{
					crossing = 2;
				}
				else
				{
					bool flag4 = upperValue < current && lowerValue > current;
					int reverseCrossing;
					if (flag4)
					{
						reverseCrossing = -2;
					}
					else
					{
						reverseCrossing = 0;
					}
					crossing = reverseCrossing;
				}
				result = crossing;
			}
		}
		return result;
	}

	/// <summary>
	/// Keeps both the original load failure and the failure raised while rolling it back.
	/// </summary>
	internal static void ThrowNestedLoadError(Exception primary, Exception nested)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", primary, nested);
	}

	internal static void ThrowModuleLoadError(string message)
	{
		throw new ModuleLoadException(message);
	}

	internal static void ThrowModuleLoadErrorWithInner(string message, Exception inner)
	{
		throw new ModuleLoadException(message, inner);
	}

	internal static void RegisterUnloadHandler(EventHandler handler)
	{
		ShutdownHandlerStack.Instance.Register(handler);
	}

	/// <summary>
	/// Any state other than 0 or 1 counts as terminal, so 2 and above return true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLoadStateTerminal()
	{
		uint state = Module1.loadState;
		if (state != 0U && state != 1U)
		{
			return true;
		}
		return false;
	}

	[SecuritySafeCritical]
	internal static unsafe int ReturnZeroAndKeepAlive(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	/// <summary>
	/// Combines two alternatives: ax() with zj clear, or aw() with zp clear and aan still at its
	/// default. FinalizeModuleState clears zj and zp and can reset aan, which changes what this
	/// returns.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsDeferredCleanup()
	{
		return (Module1.ax() && !Module1.zj) || (Module1.aw() && !Module1.zp && Module1.aan == default(blr));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitialized()
	{
		return Module1.initialized;
	}

	/// <summary>
	/// Each of these resets puts one piece of load state back to its default value.
	/// </summary>
	internal static void ResetPendingCount()
	{
		Module1.pendingCount = 0;
	}

	internal static void ResetExchangeFlag()
	{
		Module1.exchangeFlag = 0;
	}

	internal static void ClearLoadedFlag()
	{
		Module1.loaded = false;
	}

	internal static void ResetPrimaryHandle()
	{
		Module1.primaryHandle = default(blt);
	}

	internal static void ResetSecondaryHandle()
	{
		Module1.secondaryHandle = default(blt);
	}

	internal static void ResetCachedHandle()
	{
		Module1.cachedHandle = default(blt);
	}

	internal static void ResetDefaultHandle()
	{
		Module1.defaultHandle = default(blt);
	}

	/// <summary>
	/// The handle's message is replaced before at() runs, so a failure during this step reports
	/// this text.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe void InitializeDefaultAppDomain(blu* handle)
	{
		Module1.SetHandleString((blv*)handle, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.at();
	}

	/// <summary>
	/// The message is set before OnUnloadEvent is registered, so a failed registration is reported
	/// as this stage.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void RegisterUnloadEvents(blu* handle)
	{
		Module1.SetHandleString((blv*)handle, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterUnloadHandler(new EventHandler(Module1.OnUnloadEvent));
	}

	[SecurityCritical]
	internal static void ExecuteReleaseStep()
	{
		Module1.s();
	}

	/// <summary>
	/// Runs v first and then clears zj; j runs and aan is reset only when zm was set, and clearing
	/// zm makes a repeat call skip that branch. zp is cleared in every case and the result is
	/// always 0.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int FinalizeModuleState(void* cookie)
	{
		Module1.v();
		Module1.zj = false;
		if (Module1.zm)
		{
			Module1.j();
			Module1.aan = default(blr);
			Module1.zm = false;
		}
		Module1.zp = false;
		return 0;
	}

	/// <summary>
	/// Interlocked.Exchange sets exchangeFlag to 1 and returns its old value, so only the first
	/// caller that finds pendingCount nonzero gets through until ResetExchangeFlag clears the flag.
	/// The decrement result is taken before ExecuteReleaseStep, and ak runs only when loadCount
	/// reaches zero.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[PrePrepareMethod]
	internal static void OnUnloadEvent(object sender, EventArgs e)
	{
		if (Module1.pendingCount != 0 && Interlocked.Exchange(ref Module1.exchangeFlag, 1) == 0)
		{
			bool isLast = Interlocked.Decrement(ref Module1.loadCount) == 0;
			Module1.ExecuteReleaseStep();
			if (isLast)
			{
				Module1.ak();
			}
		}
	}

	/// <summary>
	/// Undoes the loadCount increment made by TryLoadModule, in the same order as OnUnloadEvent. An
	/// exception raised here is rethrown as a nested error carrying primary, so the original load
	/// failure is kept.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void HandleUnloadFailure(blu* handle, Exception primary)
	{
		try
		{
			bool isLast = Interlocked.Decrement(ref Module1.loadCount) == 0;
			Module1.ExecuteReleaseStep();
			if (isLast)
			{
				Module1.ak();
			}
		}
		catch (Exception ex)
		{
			Module1.ThrowNestedLoadError(primary, ex);
		}
	}

	/// <summary>
	/// Pairs with FreeHandleSlot: this allocates the GCHandle that stage messages are stored in,
	/// and FreeHandleSlot frees it.
	/// </summary>
	[SecurityCritical]
	internal static unsafe blu* CreateHandleRef(blu* handle)
	{
		Module1.AllocateGcHandle((blv*)handle);
		return handle;
	}

	[SecurityCritical]
	internal static unsafe void FreeHandleSlot(blu* handle)
	{
		Module1.FreeGcHandle((blv*)handle);
	}

	/// <summary>
	/// The handle must already hold a GCHandle, because the first step stores a message in it. The
	/// increment sits in the finally block of a constrained region so it cannot be separated from
	/// setting flag, and flag then tells the catch whether there is an increment to undo. On
	/// failure the count is rolled back before ModuleLoadException is thrown with the handle's
	/// current message, which stage methods such as RegisterUnloadEvents replace to name the
	/// failing step.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void TryLoadModule(blu* handle)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.SetHandleString((blv*)handle, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.loadCount);
				flag = true;
			}
			Module1.d(handle);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				Module1.HandleUnloadFailure(handle, ex);
			}
			Module1.ThrowModuleLoadErrorWithInner(Module1.GetHandleString((blv*)handle), ex);
		}
	}

	/// <summary>
	/// The first 8 bytes of handle hold the GCHandle IntPtr written by AllocateGcHandle; its target
	/// is cast to string, so it must be a string or null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe string GetHandleString(blv* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		return (string)checked((GCHandle)intPtr).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe blv* SetHandleString(blv* handle, string value)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		GCHandle gchandle = checked((GCHandle)intPtr);
		gchandle.Target = value;
		return handle;
	}

	/// <summary>
	/// The stored value is zeroed after Free so the slot no longer refers to the released handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcHandle(blv* handle)
	{
		IntPtr intPtr = new IntPtr(*(long*)handle);
		checked((GCHandle)intPtr).Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and writes its IntPtr into the first 8 bytes of
	/// handle; SetHandleString later fills in the target and FreeGcHandle releases it.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe blv* AllocateGcHandle(blv* handle)
	{
		IntPtr intPtr = checked((IntPtr)GCHandle.Alloc(null));
		*(long*)handle = (long)intPtr;
		return handle;
	}

	internal static unsafe void DisposeHandleRef(void* handle)
	{
		Module1.c(handle);
	}

	internal static unsafe void RegisterEntryCallback()
	{
		Module1.a((delegate*<void>)(&Module1.ai));
	}

	/// <summary>
	/// storedObject holds a raw GCHandle value: a non-null value is turned back into a GCHandle and
	/// returned boxed, and null gives null.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetStoredObject()
	{
		bool flag = Module1.storedObject != null;
		ValueType valueType;
		if (flag)
		{
			IntPtr intPtr = new IntPtr(Module1.storedObject);
			valueType = GCHandle.FromIntPtr(intPtr);
		}
		else
		{
			valueType = null;
		}
		return valueType;
	}

	/// <summary>
	/// storedObject is cleared before a runs with the new value.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void StoreObject(object value)
	{
		Module1.storedObject = null;
		Module1.a(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasSyncObject()
	{
		return Module1.ag() != null;
	}

	/// <summary>
	/// Creates the shared lock object on first entry and restarts the depth at 0, then counts this
	/// entry. A first call leaves the depth at 1 and a nested second call at 2.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterSyncScope()
	{
		if (!Module1.HasSyncObject())
		{
			Module1.StoreObject(new object());
			Module1.syncScopeDepth = 0;
		}
		Module1.syncScopeDepth++;
	}

	/// <summary>
	/// Must be paired with EnterSyncScope; only the outermost exit, when the depth returns to 0,
	/// reaches af.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitSyncScope()
	{
		Module1.syncScopeDepth--;
		if (Module1.syncScopeDepth == 0)
		{
			Module1.af();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void LockSyncObject()
	{
		Monitor.Enter(Module1.ag());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void UnlockSyncObject()
	{
		Monitor.Exit(Module1.ag());
	}

	/// <summary>
	/// Returns false without locking when no sync object exists, so callers should unlock only
	/// after a true result.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryLockSyncObject()
	{
		bool result = false;
		if (Module1.HasSyncObject())
		{
			Module1.LockSyncObject();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryUnlockSyncObject()
	{
		bool result = false;
		if (Module1.HasSyncObject())
		{
			Module1.UnlockSyncObject();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureSyncObject()
	{
		Module1.EnterSyncScope();
		return Module1.HasSyncObject();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void LeaveSyncScope()
	{
		Module1.ExitSyncScope();
	}

	/// <summary>
	/// Only when a sync object is available does this allocate 256 bytes, store the encoded address
	/// as both table start and current position, and set capacity to 32, one slot per 8-byte
	/// function pointer. Otherwise it returns 0 and leaves the table unset.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int InitializeEncodedTableA()
	{
		bool expected = true;
		int result = 0;
		if (Module1.EnsureSyncObject() == expected)
		{
			IntPtr hglobal = Marshal.AllocHGlobal(256);
			Module1.encodedTableA = (delegate*<void>*)Module1.EncodePointer(hglobal.ToPointer());
			Module1.encodedTableACurrent = Module1.encodedTableA;
			Module1.encodedTableACapacity = 32UL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Does the same setup as InitializeEncodedTableA but for table B, and it returns 1 even when
	/// no sync object was available and nothing was allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int InitializeEncodedTableB()
	{
		if (Module1.EnsureSyncObject() == true)
		{
			IntPtr hglobal = Marshal.AllocHGlobal(256);
			Module1.encodedTableB = (delegate*<void>*)Module1.EncodePointer(hglobal.ToPointer());
			Module1.encodedTableBCurrent = Module1.encodedTableB;
			Module1.encodedTableBCapacity = 32UL;
		}
		return 1;
	}

	/// <summary>
	/// Returns the module of the assembly containing bl5, which serves as the scope for resolving
	/// method tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetModuleHandle()
	{
		return typeof(bl5).Module.ModuleHandle;
	}

	/// <summary>
	/// The function pointer value is truncated to int and resolved as a metadata token within that
	/// module; the method's native entry point is then returned as a function pointer.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> function)
	{
		ModuleHandle moduleHandle = Module1.GetModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)function);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
