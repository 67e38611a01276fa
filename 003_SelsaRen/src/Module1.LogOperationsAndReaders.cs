/*
 * These are small unsafe helpers for the log-reading code, and they keep no state of their own.
 * Most of them read or write one 64-bit pointer held in the first eight bytes of a handle, slot or
 * iterator, or view one pointer type as another. One group sorts log operation kinds and contexts
 * and maps them onto DML kinds. Another group tears down native objects. The Dispose methods skip
 * null, then destroy contents before the delete. The ReleaseAndFree methods always destroy but
 * free only when bit 0 of a flag is set. The variant destroyers send mapped-file iterator storage
 * to DestroyOffset. The foreach helpers either return typed null pointers or store, copy, clear
 * and compare pointer-sized cursors in memory the caller supplies.
 */
using SelsaRen.Common;
using SelsaRen.EngineCore;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Writes the address t as a 64-bit value into the first eight bytes of slot and returns slot,
	/// so the call can be nested. The third argument is not read.
	/// </summary>
	internal unsafe static boost.foreach_detail_.chv* StoreTargetPointer(boost.foreach_detail_.chv* slot, std.kb* t, boost.mpl.IndexArg* dummy_last_count)
	{
		*(long*)slot = (long)t;
		return slot;
	}

	/// <summary>
	/// The null result carries only its type. Callers must not dereference it, whatever container
	/// is passed.
	/// </summary>
	internal unsafe static boost.chw* MakeNullIterator(std.kb* container)
	{
		return null;
	}

	internal unsafe static boost.foreach_detail_.chx* MakeNullIteratorWithTag(std.kb* container, boost.mpl.IndexArg* what)
	{
		return null;
	}

	/// <summary>
	/// Views the cursor storage as a hw const iterator and hands it to peq. The tag argument is not
	/// read.
	/// </summary>
	internal unsafe static void ResetForEachBase(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.chx* tag)
	{
		peq((std.hw.const_iterator*)cur);
	}

	/// <summary>
	/// Exchanges the two Row pointers in place. When both arguments name the same slot, nothing is
	/// written.
	/// </summary>
	internal unsafe static void SwapRowPointers(SelsaRen.EngineCore.Row** _Left, SelsaRen.EngineCore.Row** _Right)
	{
		if (_Left != _Right)
		{
			SelsaRen.EngineCore.Row* _Val = *_Left;
			*_Left = *_Right;
			*_Right = _Val;
		}
	}

	/// <summary>
	/// Makes the same peq call as ResetForEachBase but returns the iterator, so the call can be
	/// used inside an expression.
	/// </summary>
	internal unsafe static std.hw.iterator* ResetIterator(std.hw.iterator* iterator)
	{
		peq((std.hw.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Unlike StoreTargetPointer, which stores the address it is given, this copies the eight-byte
	/// pointer already held at source into slot.
	/// </summary>
	internal unsafe static boost.foreach_detail_.chv* CopyKbPointer(boost.foreach_detail_.chv* slot, std.kb** source)
	{
		*(long*)slot = *(long*)source;
		return slot;
	}

	internal unsafe static std.kb* IdentityKbPointer(std.kb* v)
	{
		return v;
	}

	/// <summary>
	/// Views cursor storage as a slot that holds a kb pointer, which is the layout
	/// StoreTargetPointer and CopyKbPointer write.
	/// </summary>
	internal unsafe static std.kb** ReinterpretAsKbRef(boost.foreach_detail_.auto_any_base* any)
	{
		return (std.kb**)any;
	}

	internal unsafe static std.kb* IdentityKbTarget(std.kb* t)
	{
		return t;
	}

	internal unsafe static std.hw.iterator* ReinterpretAsIterator(boost.foreach_detail_.auto_any_base* any)
	{
		return (std.hw.iterator*)any;
	}

	internal unsafe static std.kb* IdentityKbWithIndex(std.kb* v, int index)
	{
		return v;
	}

	/// <summary>
	/// Pairs with LoadKbValue. Both use the first eight bytes of slot, so a load after a store
	/// returns the same v.
	/// </summary>
	internal unsafe static boost.detail.cif* StoreKbValue(boost.detail.cif* slot, std.kb* v)
	{
		*(long*)slot = (long)v;
		return slot;
	}

	internal unsafe static std.kb* LoadKbValue(boost.detail.cif* slot)
	{
		return (std.kb*)(*(long*)slot);
	}

	/// <summary>
	/// Compares the pointed-to ints, not the pointers. Equal values give false (3 against 3 is
	/// false), so the order is strict. The comparer is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLessInt(std.ii* comparer, int* _Left, int* _Right)
	{
		return *_Left < *_Right;
	}

	/// <summary>
	/// InsertRows maps to Insert and DeleteRows to Delete. ModifyRow and ModifyColumns both map to
	/// Update. Any other kind falls out of the switch to None.
	/// </summary>
	internal static DmlOperation MapLogOperationToDml(LogOperationType op)
	{
		switch (op)
		{
			case SelsaRen.EngineCore.LogOperationType.InsertRows:
			{
				return DmlOperation.Insert;
			}
			case SelsaRen.EngineCore.LogOperationType.DeleteRows:
			{
				return DmlOperation.Delete;
			}
			case SelsaRen.EngineCore.LogOperationType.ModifyRow:
			case SelsaRen.EngineCore.LogOperationType.ModifyColumns:
			{
				return DmlOperation.Update;
			}
		}
		return DmlOperation.None;
	}

	/// <summary>
	/// Reads the first four bytes as a signed int and reinterprets the bits as unsigned. A stored
	/// -1 comes back as 4294967295.
	/// </summary>
	internal unsafe static uint GetTransactionIdValue(TransactionId* id)
	{
		return (uint)(*(int*)id);
	}

	/// <summary>
	/// ReadSysUserFromHandle and ReadSysUserFromCursor do the same load of the pointer at the start
	/// of the handle.
	/// </summary>
	internal unsafe static SysUser* ReadSysUserFromHandle(boost.azh* handle)
	{
		return (SysUser*)(*(long*)handle);
	}

	internal unsafe static SysUser* ReadSysUserFromCursor(boost.azh* handle)
	{
		return (SysUser*)(*(long*)handle);
	}

	/// <summary>
	/// IsNullLogOperationHandle tests these same eight bytes for zero. Checking it first tells
	/// whether the pointer returned here may be dereferenced.
	/// </summary>
	internal unsafe static LogOperation* ReadLogOperationPointer(boost.LogRecord* record)
	{
		return (LogOperation*)(*(long*)record);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullLogOperationHandle(boost.LogRecord* record)
	{
		return *(long*)record == 0;
	}

	internal unsafe static Page* ReadPagePointer(boost.alb* l)
	{
		return (Page*)(*(long*)l);
	}

	internal unsafe static std.WideString* ReadWideStringPointer(boost.cdq* p)
	{
		return (std.WideString*)(*(long*)p);
	}

	/// <summary>
	/// True only when the first int of e is exactly 2. Zero, negatives and every other value give
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsKindTwo(SelsaRen.EngineCore.cil* e)
	{
		return *(int*)e == 2;
	}

	internal unsafe static SelsaRen.EngineCore.Row* ReadRowPointer(boost.RowValue* l)
	{
		return (SelsaRen.EngineCore.Row*)(*(long*)l);
	}

	/// <summary>
	/// The three transaction readers are identical. Each loads the pointer stored at the start of
	/// info.
	/// </summary>
	internal unsafe static Transaction* ReadTransactionPointer(boost.TransactionInfo* info)
	{
		return (Transaction*)(*(long*)info);
	}

	internal unsafe static Transaction* ReadTransactionPointerAlt(boost.TransactionInfo* info)
	{
		return (Transaction*)(*(long*)info);
	}

	internal unsafe static Transaction* ReadTransactionPointerBase(boost.TransactionInfo* info)
	{
		return (Transaction*)(*(long*)info);
	}

	/// <summary>
	/// Both RowHistory readers load the same leading pointer from data.
	/// </summary>
	internal unsafe static RowHistory* ReadRowHistoryPointer(boost.DmlData* data)
	{
		return (RowHistory*)(*(long*)data);
	}

	internal unsafe static RowHistory* ReadRowHistoryPointerAlt(boost.DmlData* data)
	{
		return (RowHistory*)(*(long*)data);
	}

	internal unsafe static LogSourceRandomReader* ReadRandomReaderPointer(boost.NativeLogSourceData* reader)
	{
		return (LogSourceRandomReader*)(*(long*)reader);
	}

	/// <summary>
	/// Does nothing with p.
	/// </summary>
	internal unsafe static void NoOpRowHandles(boost.RowValue*** p)
	{
	}

	/// <summary>
	/// Returns p unchanged. The optional and the index argument are not read.
	/// </summary>
	internal unsafe static SelsaRen.EngineCore.DateTime* PassThroughDateTime(boost.optional_detail.cis* optional, SelsaRen.EngineCore.DateTime* p, boost.mpl.IndexArg dummy)
	{
		return p;
	}

	internal unsafe static void* AsVoidPointer(boost.optional_detail.cit* t)
	{
		return t;
	}

	/// <summary>
	/// Passes the raw reader pointer unchanged to a new NativeLogReaderHandle. WrapSequentialReader
	/// does the same for SequentialReaderWrapper.
	/// </summary>
	internal unsafe static NativeLogReaderHandle WrapRandomReader(LogSourceRandomReader* ptr)
	{
		return new NativeLogReaderHandle(ptr);
	}

	internal unsafe static SequentialReaderWrapper WrapSequentialReader(LogSourceSequentialReader* ptr)
	{
		return new SequentialReaderWrapper(ptr);
	}

	/// <summary>
	/// Same swap as SwapRowPointers for LogOperation pointers. Nothing is written when both
	/// arguments are the same slot.
	/// </summary>
	internal unsafe static void SwapLogOperationPointers(LogOperation** _Left, LogOperation** _Right)
	{
		if (_Left != _Right)
		{
			LogOperation* _Val = *_Left;
			*_Left = *_Right;
			*_Right = _Val;
		}
	}

	/// <summary>
	/// Swap for Transaction pointers, with the same same-slot check.
	/// </summary>
	internal unsafe static void SwapTransactionPointers(Transaction** _Left, Transaction** _Right)
	{
		if (_Left != _Right)
		{
			Transaction* _Val = *_Left;
			*_Left = *_Right;
			*_Right = _Val;
		}
	}

	/// <summary>
	/// Swap for RowHistory pointers, with the same same-slot check.
	/// </summary>
	internal unsafe static void SwapRowHistoryPointers(RowHistory** _Left, RowHistory** _Right)
	{
		if (_Left != _Right)
		{
			RowHistory* _Val = *_Left;
			*_Left = *_Right;
			*_Right = _Val;
		}
	}

	/// <summary>
	/// Swap for LogSource pointers, with the same same-slot check.
	/// </summary>
	internal unsafe static void SwapLogSourcePointers(LogSource** _Left, LogSource** _Right)
	{
		if (_Left != _Right)
		{
			LogSource* _Val = *_Left;
			*_Left = *_Right;
			*_Right = _Val;
		}
	}

	/// <summary>
	/// Non-negative values come back as they are. A negative i is mapped to -1 - i, so -1 gives 0
	/// and -5 gives 4. Even int.MinValue gives int.MaxValue, so the result is never negative and
	/// cannot overflow.
	/// </summary>
	internal unsafe static int DecodeSignedIndex(boost.Blob80A* blob)
	{
		int i = *(int*)blob;
		if (0 > i)
		{
			return -1 - i;
		}
		return i;
	}

	/// <summary>
	/// Reads the same leading int as DecodeSignedIndex. It tells whether that value was stored in
	/// the negative form.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNegativeIndex(boost.Blob80A* blob)
	{
		return *(int*)blob < 0;
	}

	internal unsafe static boost.detail.sp_any_pointer* AssignRowHistoryHandle(boost.detail.sp_any_pointer* target, boost.DmlData* p)
	{
		return target;
	}

	internal unsafe static boost.detail.sp_any_pointer* AssignRowHistoryPointer(boost.detail.sp_any_pointer* target, RowHistory* p)
	{
		return target;
	}

	internal unsafe static void* NullTypeInfoPointer(boost.detail.cjk* deleter, type_info* ignored)
	{
		return null;
	}

	/// <summary>
	/// Null is ignored. ResetRowHistory has to run while the object is still allocated, so it must
	/// stay ahead of delete.
	/// </summary>
	internal unsafe static void DisposeRowHistory(RowHistory* x)
	{
		if (x != null)
		{
			ResetRowHistory(x);
			delete((void*)x);
		}
	}

	/// <summary>
	/// Picks the teardown path from logical_which alone. internal_which is only passed on to the
	/// visitor calls.
	/// </summary>
	internal unsafe static void DestroyVariantContents(int internal_which, int logical_which, boost.detail.variant.destroyer* visitor, void* storage, boost.mpl.IndexArg index, boost.Blob80A.has_fallback_type_ no_backup_flag, boost.mpl.aqx* first, boost.detail.variant.aqy* last)
	{
		// Cases 0 and 1 release their storage through DestroyOffset and return at once. Cases 2 and
		// 3 have nothing to release. Neither pair reaches the calls below.
		switch (logical_which)
		{
			case 0:
			case 1:
			{
				DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)storage);
				return;
			}
			case 2:
			case 3:
			{
				return;
			}
		}
		// For logical_which 4 to 19, the loop runs 20 - logical_which times: 4 gives 16 calls, 5
		// gives 15, 19 gives 1. Values of 20 or more, or negative values, give 0 calls. Either
		// way, the single ApplyUnrolledVisitorWithType call below still follows.
		int unrolledCalls = (logical_which >= 4 && logical_which <= 19) ? 20 - logical_which : 0;
		for (int i = 0; i < unrolledCalls; i++)
		{
			ApplyUnrolledVisitor(internal_which, visitor, storage, null, no_backup_flag, 1);
		}
		// A default SlotArg is built here and passed by value to the typed visitor call.
		boost.mpl.SlotArg slot = new boost.mpl.SlotArg();
		ApplyUnrolledVisitorWithType(internal_which, logical_which, visitor, storage, slot, no_backup_flag, null, null);
	}

	internal unsafe static boost.detail.sp_any_pointer* AssignRandomReaderHandle(boost.detail.sp_any_pointer* target, boost.NativeLogSourceData* p)
	{
		return target;
	}

	internal unsafe static boost.detail.sp_any_pointer* AssignRandomReaderPointer(boost.detail.sp_any_pointer* target, LogSourceRandomReader* p)
	{
		return target;
	}

	internal unsafe static boost.detail.sp_any_pointer* AssignAuvHandle(boost.detail.sp_any_pointer* target, boost.auv* p)
	{
		return target;
	}

	internal unsafe static boost.detail.sp_any_pointer* AssignSequentialReaderPointer(boost.detail.sp_any_pointer* target, LogSourceSequentialReader* p)
	{
		return target;
	}

	/// <summary>
	/// ResetRowHistory runs whatever u holds, and only bit 0 of u decides the delete: u of 1 or 3
	/// frees the block, 0 or 2 keeps it. The same address is returned either way and must not be
	/// dereferenced after a free.
	/// </summary>
	internal unsafe static void* ReleaseRowHistoryAndFree(RowHistory* history, uint u)
	{
		ResetRowHistory(history);
		if ((u & 1) != 0)
		{
			delete((void*)history);
		}
		return history;
	}

	internal unsafe static void* NullTypeInfoPointerAlt(boost.detail.cjl* deleter, type_info* ignored)
	{
		return null;
	}

	internal unsafe static void* NullTypeInfoPointerBase(boost.detail.cjm* deleter, type_info* ignored)
	{
		return null;
	}

	/// <summary>
	/// Views the start of the variant storage as a MappedFile.Offset for DestroyOffset.
	/// DestroyMappedReverseIterator does the same for the reverse iterator.
	/// </summary>
	internal unsafe static void DestroyMappedIterator(int internal_which, boost.detail.variant.destroyer* visitor, void* storage, SelsaRen.Common.Win.aor.iterator* t, boost.Blob80A.has_fallback_type_ fallback, int ignored)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)storage);
	}

	internal unsafe static void DestroyMappedReverseIterator(int internal_which, boost.detail.variant.destroyer* visitor, void* storage, SelsaRen.Common.Win.aor.reverse_iterator* t, boost.Blob80A.has_fallback_type_ fallback, int ignored)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)storage);
	}

	/// <summary>
	/// Releases nothing for this alternative. The storage is left as it is, as DestroyAsfValue also
	/// does.
	/// </summary>
	internal unsafe static void DestroySegmentPositionSet(int internal_which, boost.detail.variant.destroyer* visitor, void* storage, LogSourceMetadataTraits.LogOperationsSetSegmentPosition** t, boost.Blob80A.has_fallback_type_ fallback, int ignored)
	{
	}

	internal unsafe static void DestroyAsfValue(int internal_which, boost.detail.variant.destroyer* visitor, void* storage, boost.asf* t, boost.Blob80A.has_fallback_type_ fallback, int ignored)
	{
	}

	/// <summary>
	/// Calls unx without arguments. The visitor, the storage and the flags are not passed on, here
	/// or in ApplyUnrolledVisitorWithType.
	/// </summary>
	internal unsafe static void ApplyUnrolledVisitor(int internal_which, boost.detail.variant.destroyer* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* unrolled, boost.Blob80A.has_fallback_type_ fallback, int ignored)
	{
		unx();
	}

	internal unsafe static void ApplyUnrolledVisitorWithType(int internal_which, int logical_which, boost.detail.variant.destroyer* visitor, void* storage, boost.mpl.SlotArg slot, boost.Blob80A.has_fallback_type_ fallback, boost.mpl.asg* first, boost.detail.variant.ash* last)
	{
		unx();
	}

	internal unsafe static void DisposeRandomReader(LogSourceRandomReader* x)
	{
		if (x != null)
		{
			// Same order as DisposeRowHistory: DestroyRandomReader releases the reader's contents
			// before its memory is freed. Null is ignored.
			DestroyRandomReader(x);
			delete((void*)x);
		}
	}

	internal unsafe static void DisposeSequentialReader(LogSourceSequentialReader* x)
	{
		if (x != null)
		{
			// DestroySequentialReader must run before delete for the same reason. Null is ignored.
			DestroySequentialReader(x);
			delete((void*)x);
		}
	}

	internal unsafe static void* ReleaseRandomReaderAndFree(LogSourceRandomReader* reader, uint u)
	{
		// Bit 0 of u decides the free, as in ReleaseRowHistoryAndFree. DestroyRandomReader runs
		// whatever u holds.
		DestroyRandomReader(reader);
		if ((u & 1) != 0)
		{
			delete((void*)reader);
		}
		return reader;
	}

	/// <summary>
	/// Same sequence as ReleaseRandomReaderAndFree: DestroySequentialReader always runs, the delete
	/// follows only when bit 0 of u is set, and the pointer is returned in both cases.
	/// </summary>
	internal unsafe static void* ReleaseSequentialReaderAndFree(LogSourceSequentialReader* reader, uint u)
	{
		DestroySequentialReader(reader);
		if ((u & 1) != 0)
		{
			delete((void*)reader);
		}
		return reader;
	}

	/// <summary>
	/// This and the three Alt variants below take a SlotArg in place of the fallback flag. They do
	/// the same work as their counterparts without the suffix.
	/// </summary>
	internal unsafe static void DestroyMappedIteratorAlt(int which, boost.detail.variant.destroyer* visitor, void* storage, SelsaRen.Common.Win.aor.iterator* unused, boost.mpl.SlotArg dummy)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)storage);
	}

	internal unsafe static void DestroyMappedReverseIteratorAlt(int which, boost.detail.variant.destroyer* visitor, void* storage, SelsaRen.Common.Win.aor.reverse_iterator* unused, boost.mpl.SlotArg dummy)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)storage);
	}

	internal unsafe static void DestroySegmentPositionSetAlt(int which, boost.detail.variant.destroyer* visitor, void* storage, LogSourceMetadataTraits.LogOperationsSetSegmentPosition** unused, boost.mpl.SlotArg dummy)
	{
	}

	internal unsafe static void DestroyAsfValueAlt(int which, boost.detail.variant.destroyer* visitor, void* storage, boost.asf* t, boost.mpl.SlotArg dummy)
	{
	}

	/// <summary>
	/// Gives typed views of the variant storage for the matching Destroy...Operand helpers. None of
	/// these casts reads memory.
	/// </summary>
	internal unsafe static SelsaRen.Common.Win.aor.iterator* AsMappedIterator(void* storage)
	{
		return (SelsaRen.Common.Win.aor.iterator*)storage;
	}

	/// <summary>
	/// Sends the iterator operand to DestroyOffset, just as DestroyMappedIterator does with raw
	/// storage.
	/// </summary>
	internal unsafe static void DestroyMappedIteratorOperand(boost.detail.variant.destroyer* visitor, SelsaRen.Common.Win.aor.iterator* operand, int ignored)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)operand);
	}

	internal unsafe static SelsaRen.Common.Win.aor.reverse_iterator* AsMappedReverseIterator(void* storage)
	{
		return (SelsaRen.Common.Win.aor.reverse_iterator*)storage;
	}

	internal unsafe static void DestroyMappedReverseOperand(boost.detail.variant.destroyer* visitor, SelsaRen.Common.Win.aor.reverse_iterator* operand, int ignored)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)operand);
	}

	internal unsafe static LogSourceMetadataTraits.LogOperationsSetSegmentPosition** AsSegmentPositionSet(void* storage)
	{
		return (LogSourceMetadataTraits.LogOperationsSetSegmentPosition**)storage;
	}

	/// <summary>
	/// The segment-position operand needs no teardown. This and DestroyAsfOperand leave their
	/// operands untouched.
	/// </summary>
	internal unsafe static void DestroySegmentPositionOperand(boost.detail.variant.destroyer* visitor, LogSourceMetadataTraits.LogOperationsSetSegmentPosition** operand, int ignored)
	{
	}

	internal unsafe static boost.asf* AsAsfValue(void* storage)
	{
		return (boost.asf*)storage;
	}

	internal unsafe static void DestroyAsfOperand(boost.detail.variant.destroyer* visitor, boost.asf* operand, int ignored)
	{
	}

	internal unsafe static void* ReleaseMappedIteratorAndFree(SelsaRen.Common.Win.aor.iterator* iterator, uint u)
	{
		// DestroyOffset always runs on the iterator storage. The block is freed only when bit 0 of u
		// is set.
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)iterator);
		if ((u & 1) != 0)
		{
			delete((void*)iterator);
		}
		return iterator;
	}

	/// <summary>
	/// Reverse-iterator copy of ReleaseMappedIteratorAndFree, with the same bit-0 rule for the
	/// free.
	/// </summary>
	internal unsafe static void* ReleaseMappedReverseIteratorAndFree(SelsaRen.Common.Win.aor.reverse_iterator* iterator, uint u)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)iterator);
		if ((u & 1) != 0)
		{
			delete((void*)iterator);
		}
		return iterator;
	}

	/// <summary>
	/// Runs DestroyOffset on the iterator storage without freeing it. The block stays allocated,
	/// unlike the ReleaseAndFree forms.
	/// </summary>
	internal unsafe static void ReleaseMappedIterator(SelsaRen.Common.Win.aor.iterator* iterator)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)iterator);
	}

	internal unsafe static void ReleaseMappedReverseIterator(SelsaRen.Common.Win.aor.reverse_iterator* iterator)
	{
		DestroyOffset((SelsaRen.Common.Win.MappedFile.Offset*)iterator);
	}

	/// <summary>
	/// Looks only at the first byte of the SysUser. Any nonzero value, such as 1 or 255, counts as
	/// set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSysUserFlagSet(SysUser* p)
	{
		return *(byte*)p != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInsertRows(LogOperationType op)
	{
		return op == SelsaRen.EngineCore.LogOperationType.InsertRows;
	}

	/// <summary>
	/// This is narrower than IsOperationTypeInSet, which also accepts ModifyRow and ModifyColumns.
	/// Every kind IsOperationTypeInSet accepts maps to something other than None in
	/// MapLogOperationToDml.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInsertOrDeleteRows(LogOperationType op)
	{
		return op == SelsaRen.EngineCore.LogOperationType.InsertRows || op == SelsaRen.EngineCore.LogOperationType.DeleteRows;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsOperationTypeInSet(LogOperationType op)
	{
		switch (op)
		{
			case SelsaRen.EngineCore.LogOperationType.ModifyRow:
			case SelsaRen.EngineCore.LogOperationType.ModifyColumns:
			case SelsaRen.EngineCore.LogOperationType.InsertRows:
			case SelsaRen.EngineCore.LogOperationType.DeleteRows:
			{
				return true;
			}
			default:
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Accepts the Heap, Clustered and TextMix contexts. Every other context gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContextInSet(LogContext context)
	{
		switch (context)
		{
			case SelsaRen.EngineCore.LogContext.Heap:
			case SelsaRen.EngineCore.LogContext.Clustered:
			case SelsaRen.EngineCore.LogContext.TextMix:
			{
				return true;
			}
			default:
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Views the conversion as a StreamArray and releases it through ReleaseStreamArray.
	/// </summary>
	internal unsafe static void ReleaseUcs2Conversion(misc.ucs2_conversion* conversion)
	{
		ReleaseStreamArray((std.StreamArray*)conversion);
	}

	/// <summary>
	/// Returns false whatever the conversion holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsUcs2ConversionEmpty(misc.ucs2_conversion* conversion)
	{
		return false;
	}

	/// <summary>
	/// Returns the constant 2 whatever the conversion holds.
	/// </summary>
	internal unsafe static int GetUcs2ConversionCode(misc.ucs2_conversion* conversion)
	{
		return 2;
	}

	/// <summary>
	/// Casts the foreach storage to the kc view. No memory is read.
	/// </summary>
	internal unsafe static std.kc* AsWideStringPointer(boost.foreach_detail_.lj* any)
	{
		return (std.kc*)any;
	}

	internal unsafe static boost.unordered.atg* AsUnorderedHandle(boost.foreach_detail_.ckl* any)
	{
		return (boost.unordered.atg*)any;
	}

	/// <summary>
	/// These null-handle helpers chain. Each one accepts the null results of earlier helpers and
	/// returns a new typed null, so no pointer in the chain is ever dereferenced.
	/// </summary>
	internal unsafe static boost.tr* MakeNullTrHandle(std.kc* container)
	{
		return null;
	}

	internal unsafe static boost.mpl.ts* MakeNullTsHandle(boost.tr* handle)
	{
		return null;
	}

	internal unsafe static boost.mpl.IndexArg* MakeNullDpHandle(std.kc* container, int dummy)
	{
		return null;
	}

	internal unsafe static boost.mpl.tt* MakeNullTtHandle(boost.mpl.ts* first, boost.mpl.IndexArg* second)
	{
		return null;
	}

	internal unsafe static boost.@foreach.tu* MakeNullForeachTu(std.kc** container, boost_foreach_argument_dependent_lookup_hack ignored)
	{
		return null;
	}

	internal unsafe static boost.mpl.tv* MakeNullTvHandle(boost.@foreach.tu* handle)
	{
		return null;
	}

	internal unsafe static boost.@foreach.tw* MakeNullForeachTw(std.kc** container, boost_foreach_argument_dependent_lookup_hack ignored)
	{
		return null;
	}

	internal unsafe static boost.mpl.tx* MakeNullTxHandle(boost.mpl.tv* first, boost.@foreach.tw* second)
	{
		return null;
	}

	internal unsafe static boost.mpl.ty* MakeNullTyHandle(boost.mpl.tt* first, boost.mpl.tx* second)
	{
		return null;
	}

	/// <summary>
	/// Same as StoreTargetPointer for a kc container: the address t goes into the first eight bytes
	/// of slot.
	/// </summary>
	internal unsafe static boost.foreach_detail_.tz* StoreStdKcTarget(boost.foreach_detail_.tz* slot, std.kc* t, boost.mpl.IndexArg* dummy_last_count)
	{
		*(long*)slot = (long)t;
		return slot;
	}

	internal unsafe static boost.ua* MakeNullUaHandle(std.kc* container)
	{
		return null;
	}

	internal unsafe static boost.foreach_detail_.ub* MakeNullUbHandle(std.kc* container, boost.mpl.IndexArg* what)
	{
		return null;
	}

	/// <summary>
	/// Views the cursor as an hv const iterator and passes it to vlm. The tag is not read.
	/// </summary>
	internal unsafe static void ResetStdKcIterator(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ub* tag)
	{
		vlm((std.hv.const_iterator*)cur);
	}

	/// <summary>
	/// Starts the null-handle chain for the unordered container. Each later helper in the chain
	/// returns null whatever it is given.
	/// </summary>
	internal unsafe static boost.ckm* MakeNullCkmHandle(boost.unordered.atg* container)
	{
		return null;
	}

	internal unsafe static boost.mpl.ckn* MakeNullCknHandle(boost.ckm* handle)
	{
		return null;
	}

	internal unsafe static boost.mpl.IndexArg* MakeNullDpFromAtg(boost.unordered.atg* container, int dummy)
	{
		return null;
	}

	internal unsafe static boost.mpl.cko* MakeNullCkoHandle(boost.mpl.ckn* first, boost.mpl.IndexArg* second)
	{
		return null;
	}

	internal unsafe static boost.@foreach.ckp* MakeNullCkpHandle(boost.unordered.atg** container, boost_foreach_argument_dependent_lookup_hack ignored)
	{
		return null;
	}

	internal unsafe static boost.mpl.ckq* MakeNullCkqHandle(boost.@foreach.ckp* handle)
	{
		return null;
	}

	internal unsafe static boost.@foreach.ckr* MakeNullCkrHandle(boost.unordered.atg** container, boost_foreach_argument_dependent_lookup_hack ignored)
	{
		return null;
	}

	internal unsafe static boost.mpl.cks* MakeNullCksHandle(boost.mpl.ckq* first, boost.@foreach.ckr* second)
	{
		return null;
	}

	internal unsafe static boost.mpl.ckt* MakeNullCktHandle(boost.mpl.cko* first, boost.mpl.cks* second)
	{
		return null;
	}

	/// <summary>
	/// Stores the unordered container's address in the first eight bytes of the slot, mirroring
	/// StoreStdKcTarget.
	/// </summary>
	internal unsafe static boost.foreach_detail_.cku* StoreUnorderedTarget(boost.foreach_detail_.cku* slot, boost.unordered.atg* t, boost.mpl.IndexArg* dummy_last_count)
	{
		*(long*)slot = (long)t;
		return slot;
	}

	internal unsafe static boost.mpl.SlotArg* MakeNullDwHandle(boost.unordered.atg* container)
	{
		return null;
	}

	internal unsafe static boost.foreach_detail_.ckv* MakeNullCkvHandle(boost.unordered.atg* container, boost.mpl.SlotArg* what)
	{
		return null;
	}

	/// <summary>
	/// Compares only the first eight bytes of cur and end. Cursors that differ only past those
	/// bytes compare equal. The tag is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreIteratorsEqual(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.ckv* tag)
	{
		return *(long*)cur == *(long*)end;
	}

	/// <summary>
	/// Loads the pointer at the start of the cursor. A cursor cleared to zero, as
	/// ClearUnorderedIterator leaves it, yields null.
	/// </summary>
	internal unsafe static AllocationUnitId* ReadAllocationUnitIdFromCursor(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ckv* tag)
	{
		return (AllocationUnitId*)(*(long*)cur);
	}

	/// <summary>
	/// Swap for OfflineDatabase pointers. Nothing is written when both arguments are the same slot.
	/// </summary>
	internal unsafe static void SwapOfflineDatabasePointers(OfflineDatabase** _Left, OfflineDatabase** _Right)
	{
		if (_Left != _Right)
		{
			OfflineDatabase* _Val = *_Left;
			*_Left = *_Right;
			*_Right = _Val;
		}
	}

	/// <summary>
	/// Copies the pointer held at t into slot, rather than storing t's own address.
	/// </summary>
	internal unsafe static boost.foreach_detail_.tz* CopyStdKcPointer(boost.foreach_detail_.tz* slot, std.kc** t)
	{
		*(long*)slot = *(long*)t;
		return slot;
	}

	/// <summary>
	/// Makes the vlm call that ResetStdKcIterator makes and returns the iterator for use inside an
	/// expression.
	/// </summary>
	internal unsafe static std.hv.iterator* ResetHvIterator(std.hv.iterator* iterator)
	{
		vlm((std.hv.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static boost.foreach_detail_.cku* CopyUnorderedPointer(boost.foreach_detail_.cku* slot, boost.unordered.atg** t)
	{
		*(long*)slot = *(long*)t;
		return slot;
	}

	/// <summary>
	/// Loads the pointer stored in the iterator's first eight bytes, the same load
	/// ReadAllocationUnitIdFromCursor does.
	/// </summary>
	internal unsafe static AllocationUnitId* ReadAllocationUnitIdFromIterator(boost.unordered.iterator_detail.cky* iterator)
	{
		return (AllocationUnitId*)(*(long*)iterator);
	}

	/// <summary>
	/// Two iterators cleared by any of the ClearUnorderedIterator forms compare equal here, because
	/// both hold zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreUnorderedIteratorsEqual(boost.unordered.iterator_detail.cky* x, boost.unordered.iterator_detail.cky* y)
	{
		return *(long*)x == *(long*)y;
	}

	/// <summary>
	/// Unlike ReadAllocationUnitIdFromIterator, this loads nothing. The node address itself is
	/// taken as the AllocationUnitId.
	/// </summary>
	internal unsafe static AllocationUnitId* AsAllocationUnitId(boost.unordered.detail.ckz* p)
	{
		return (AllocationUnitId*)p;
	}

	internal unsafe static std.kc* IdentityStdKcPointer(std.kc* v)
	{
		return v;
	}

	internal unsafe static std.kc** ReinterpretAsStdKcRef(boost.foreach_detail_.auto_any_base* any)
	{
		return (std.kc**)any;
	}

	internal unsafe static std.kc* IdentityStdKcTarget(std.kc* t)
	{
		return t;
	}

	internal unsafe static std.hv.iterator* ReinterpretAsHvIterator(boost.foreach_detail_.auto_any_base* any)
	{
		return (std.hv.iterator*)any;
	}

	internal unsafe static boost.unordered.atg* IdentityUnorderedPointer(boost.unordered.atg* v)
	{
		return v;
	}

	internal unsafe static boost.unordered.atg** ReinterpretAsUnorderedRef(boost.foreach_detail_.auto_any_base* any)
	{
		return (boost.unordered.atg**)any;
	}

	internal unsafe static boost.unordered.atg* IdentityUnorderedTarget(boost.unordered.atg* t)
	{
		return t;
	}

	/// <summary>
	/// Zeroes the first eight bytes of c and returns c. The container argument is not read.
	/// </summary>
	internal unsafe static boost.unordered.iterator_detail.cky* ClearUnorderedIterator(boost.unordered.iterator_detail.cky* c, boost.unordered.atg* ignored)
	{
		*(long*)c = 0L;
		return c;
	}

	internal unsafe static boost.unordered.iterator_detail.cky* ReinterpretAsUnorderedIterator(boost.foreach_detail_.auto_any_base* any)
	{
		return (boost.unordered.iterator_detail.cky*)any;
	}

	internal unsafe static std.kc* IdentityStdKcWithIndex(std.kc* v, int ignored)
	{
		return v;
	}

	internal unsafe static boost.detail.aao* StoreStdKcValue(boost.detail.aao* slot, std.kc* v)
	{
		*(long*)slot = (long)v;
		return slot;
	}

	internal unsafe static std.kc* LoadStdKcValue(boost.detail.aao* slot)
	{
		return (std.kc*)(*(long*)slot);
	}

	internal unsafe static boost.unordered.atg* IdentityUnorderedWithIndex(boost.unordered.atg* v, int ignored)
	{
		return v;
	}

	internal unsafe static boost.detail.clb* StoreUnorderedValue(boost.detail.clb* slot, boost.unordered.atg* v)
	{
		*(long*)slot = (long)v;
		return slot;
	}

	internal unsafe static boost.unordered.atg* LoadUnorderedValue(boost.detail.clb* slot)
	{
		return (boost.unordered.atg*)(*(long*)slot);
	}

	/// <summary>
	/// Same clearing as ClearUnorderedIterator.
	/// </summary>
	internal unsafe static boost.unordered.iterator_detail.cky* ClearUnorderedIteratorAlt(boost.unordered.iterator_detail.cky* c, boost.unordered.atg* ignored)
	{
		*(long*)c = 0L;
		return c;
	}

	/// <summary>
	/// Same clearing with the argument order swapped: the container comes first and is not read.
	/// </summary>
	internal unsafe static boost.unordered.iterator_detail.cky* ClearUnorderedIteratorBase(boost.unordered.atg* ignored, boost.unordered.iterator_detail.cky* c)
	{
		*(long*)c = 0L;
		return c;
	}

	/// <summary>
	/// Clears the iterator without taking a container at all.
	/// </summary>
	internal unsafe static boost.unordered.iterator_detail.cky* ClearUnorderedIteratorOnly(boost.unordered.iterator_detail.cky* c)
	{
		*(long*)c = 0L;
		return c;
	}

	/// <summary>
	/// Copies the pointer held at x into the iterator. An iterator set this way compares equal to
	/// another one only if both hold the same copied pointer.
	/// </summary>
	internal unsafe static boost.unordered.iterator_detail.cky* CopyUnorderedIteratorFrom(boost.unordered.iterator_detail.cky* iterator, boost.unordered.detail.cld** x)
	{
		*(long*)iterator = *(long*)x;
		return iterator;
	}

	/// <summary>
	/// Loads the array base from the first eight bytes of buckets and adds bucket_index * 8. With
	/// base 1000 and index 3, the result is 1024. The index is not checked against any bucket
	/// count, so the caller must keep it in range.
	/// </summary>
	internal unsafe static boost.unordered.detail.ptr_bucket* GetBucketAt(boost.unordered.detail.cle* buckets, ulong bucket_index)
	{
		return (boost.unordered.detail.ptr_bucket*)((long)(bucket_index * 8ul) + *(long*)buckets);
	}

	/// <summary>
	/// Returns the bucket pointer unchanged.
	/// </summary>
	internal unsafe static boost.unordered.detail.ptr_bucket* IdentityBucket(boost.unordered.detail.ptr_bucket* b)
	{
		return b;
	}

	/// <summary>
	/// These two casts view foreach storage as bucket and table handles without reading memory.
	/// </summary>
	internal unsafe static boost.unordered.BucketHandle* AsUnorderedClg(boost.foreach_detail_.clh* any)
	{
		return (boost.unordered.BucketHandle*)any;
	}

	internal unsafe static boost.unordered.TableHandle* AsUnorderedAmw(boost.foreach_detail_.cli* any)
	{
		return (boost.unordered.TableHandle*)any;
	}

	/// <summary>
	/// Starts the null-handle chain for BucketHandle, built the same way as the kc and unordered
	/// chains above.
	/// </summary>
	internal unsafe static boost.clj* MakeNullCljHandle(boost.unordered.BucketHandle* container)
	{
		return null;
	}

	internal unsafe static boost.mpl.clk* MakeNullClkHandle(boost.clj* handle)
	{
		return null;
	}

	internal unsafe static boost.mpl.IndexArg* MakeNullDpFromClg(boost.unordered.BucketHandle* container, int dummy)
	{
		return null;
	}

	internal unsafe static boost.mpl.cll* MakeNullClllHandle(boost.mpl.clk* first, boost.mpl.IndexArg* second)
	{
		return null;
	}

	internal unsafe static boost.@foreach.clm* MakeNullClmHandle(boost.unordered.BucketHandle** container, boost_foreach_argument_dependent_lookup_hack ignored)
	{
		return null;
	}

	internal unsafe static boost.mpl.cln* MakeNullClnHandle(boost.@foreach.clm* handle)
	{
		return null;
	}

	internal unsafe static boost.@foreach.clo* MakeNullCloHandle(boost.unordered.BucketHandle** container, boost_foreach_argument_dependent_lookup_hack ignored)
	{
		return null;
	}

	internal unsafe static boost.mpl.clp* MakeNullClpHandle(boost.mpl.cln* first, boost.@foreach.clo* second)
	{
		return null;
	}

	internal unsafe static boost.mpl.clq* MakeNullClqHandle(boost.mpl.cll* first, boost.mpl.clp* second)
	{
		return null;
	}

	/// <summary>
	/// Stores the BucketHandle address in the first eight bytes of the slot. The count argument is
	/// not read.
	/// </summary>
	internal unsafe static boost.foreach_detail_.CursorAssignable* StoreClgTarget(boost.foreach_detail_.CursorAssignable* slot, boost.unordered.BucketHandle* t, boost.mpl.IndexArg* dummy_last_count)
	{
		*(long*)slot = (long)t;
		return slot;
	}

	internal unsafe static boost.mpl.SlotArg* MakeNullDwFromClg(boost.unordered.BucketHandle* container)
	{
		return null;
	}

	/// <summary>
	/// Returns a typed null cursor tag whatever container and argument are passed.
	/// </summary>
	internal unsafe static boost.foreach_detail_.CursorTag* MakeNullCltHandle(boost.unordered.BucketHandle* container, boost.mpl.SlotArg* what)
	{
		return null;
	}
}
