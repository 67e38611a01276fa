/*
 * Small static helpers that let managed code work with native-layout objects: sources, table
 * readers, connections, lists, table rows and server-side log handlers. Most helpers either return
 * an argument unchanged, reinterpret a pointer as another type, or read or write the first
 * pointer-sized field of a struct as the pointer it wraps. Teardown comes in two forms. The
 * null-checking Release/Dispose helpers run teardown and then delete. The flag-taking Delete
 * helpers always run teardown but free memory only when bit 0 is set. The GCHandle helpers keep a
 * managed Database or log-handler delegate reachable from native memory, and each allocated or
 * copied handle must be freed once. Beyond its arguments, the only state written is the static
 * DisableSscLess flag.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Dereferences the iterator slot and returns the SourceProperties pointer stored there. The
    /// iterator is not advanced.
    /// </summary>
    internal static unsafe SelsaRen.EngineCore.SourceProperties* ReadSourcePropertiesAt(SelsaRen.EngineCore.SourceProperties** iterator)
    {
        return *iterator;
    }

    /// <summary>
    /// Returns the tag pointer unchanged. First and last are never read, so an empty or unrelated
    /// range gives the same result.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* PassThroughRandomAccessTag(std.random_access_iterator_tag* tag, SelsaRen.EngineCore.SourceProperties** first, SelsaRen.EngineCore.SourceProperties** last)
    {
        return tag;
    }

    /// <summary>
    /// The iterator is ignored and a default tag value is returned. Only the tag's type carries
    /// meaning to the caller.
    /// </summary>
    internal static unsafe std._Undefined_move_tag CreateUndefinedMoveTag(SelsaRen.EngineCore.SourceProperties** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Answers every type query with null, whatever type_info is passed. The counter is not read.
    /// </summary>
    internal static unsafe void* NullLogSourceCounterTypeInfo(boost.detail.LogSourceCounter* counter, type_info* type)
    {
        return null;
    }

    /// <summary>
    /// A null source does nothing. Otherwise DisposeLogSource runs while the object is still valid,
    /// and only then does delete release its memory. Swapping the two steps would make teardown
    /// read freed memory.
    /// </summary>
    internal static unsafe void ReleaseLogSource(SelsaRen.EngineCore.LogSource* source)
    {
        if (source != null)
        {
            DisposeLogSource(source);
            delete(source);
        }
    }

    /// <summary>
    /// Performs the same single dereference as ReadSourcePropertiesAt. The checked-iterator tag
    /// only selects this overload and is never read.
    /// </summary>
    internal static unsafe SelsaRen.EngineCore.SourceProperties* ReadSourcePropertiesChecked(SelsaRen.EngineCore.SourceProperties** iterator, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *iterator;
    }

    /// <summary>
    /// Teardown always runs; the flags decide only whether the memory is released. With flags 1,
    /// DisposeLogSource runs and then delete frees the object. With flags 0, only DisposeLogSource
    /// runs and the memory stays with the caller. Other bits are ignored, and the original pointer
    /// value is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteLogSource(SelsaRen.EngineCore.LogSource* source, uint flags)
    {
        DisposeLogSource(source);
        if ((flags & 1u) != 0u)
        {
            delete(source);
        }
        return source;
    }

    /// <summary>
    /// The comparer is never read. The result comes only from IsSubstringOf, with left and right
    /// passed in the order given.
    /// </summary>
    internal static unsafe bool CompareIterators(std.WideStringComparer* comparer, std.WideString* left, std.WideString* right)
    {
        return IsSubstringOf(left, right);
    }

    /// <summary>
    /// CreateFromCoreBlob turns the blob into a stream, that stream backs a new SqlXml, and the
    /// SqlXml is written to the target buffer by WriteSqlXml.
    /// </summary>
    internal static unsafe void WriteSqlXmlBlob(std.StringBuffer* stream, boost.LogReadResult* xmlBlob)
    {
        SqlXml xml = new SqlXml(SelsaRen.Log.BlobBinaryStream.CreateFromCoreBlob(xmlBlob));
        WriteSqlXml(stream, xml);
    }

    /// <summary>
    /// Reads the first pointer-sized field of data as the reader pointer. There is no null check,
    /// so data must point at initialized storage.
    /// </summary>
    internal static unsafe SelsaRen.EngineCore.NativeTableDataReader* ReadNativeTableDataReader(boost.NativeTableData* data)
    {
        return *(SelsaRen.EngineCore.NativeTableDataReader**)data;
    }

    /// <summary>
    /// Wraps the raw row value in a managed RowValueHandle by passing the pointer straight to its
    /// constructor.
    /// </summary>
    internal static unsafe SelsaRen.Common.RowValueHandle CreateRowValueHandle(boost.RowValue* value)
    {
        return new SelsaRen.Common.RowValueHandle(value);
    }

    /// <summary>
    /// When both arguments are the same slot, nothing is written. Otherwise the two stored pointers
    /// are exchanged through temp: if left holds A and right holds B, afterwards left holds B and
    /// right holds A.
    /// </summary>
    internal static unsafe void SwapNativeTableDataReaders(SelsaRen.EngineCore.NativeTableDataReader** left, SelsaRen.EngineCore.NativeTableDataReader** right)
    {
        if (left != right)
        {
            SelsaRen.EngineCore.NativeTableDataReader* temp = *left;
            *left = *right;
            *right = temp;
        }
    }

    /// <summary>
    /// Returns pointer unchanged. The data argument is not read.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* PassThroughSpPointer(boost.detail.sp_any_pointer* pointer, boost.NativeTableData* data)
    {
        return pointer;
    }

    /// <summary>
    /// Returns pointer unchanged. The reader argument is not read.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* PassThroughSpPointerFromReader(boost.detail.sp_any_pointer* pointer, SelsaRen.EngineCore.NativeTableDataReader* reader)
    {
        return pointer;
    }

    /// <summary>
    /// Like NullLogSourceCounterTypeInfo, returns null for any type query without reading the
    /// counter.
    /// </summary>
    internal static unsafe void* NullTableReaderCounterTypeInfo(boost.detail.TableReaderCounter* counter, type_info* type)
    {
        return null;
    }

    /// <summary>
    /// A null reader does nothing. Otherwise ResetTableReader runs before delete, because the reset
    /// needs the object still alive.
    /// </summary>
    internal static unsafe void DisposeNativeTableDataReader(SelsaRen.EngineCore.NativeTableDataReader* reader)
    {
        if (reader != null)
        {
            ResetTableReader(reader);
            delete(reader);
        }
    }

    /// <summary>
    /// ResetTableReader always runs, and bit 0 of flags decides whether the reader is also freed.
    /// For example, flags 1 resets and frees, while flags 0 only resets. The original pointer is
    /// returned either way.
    /// </summary>
    internal static unsafe void* DeleteNativeTableDataReader(SelsaRen.EngineCore.NativeTableDataReader* reader, uint flags)
    {
        ResetTableReader(reader);
        if ((flags & 1u) != 0u)
        {
            delete(reader);
        }
        return reader;
    }

    /// <summary>
    /// Forwards directly to SetApplicationType; no checks are made on configuration or appType.
    /// </summary>
    internal static unsafe void ConfigureApplicationType(SelsaRen.EngineCore.ApplicationConfiguration* configuration, SelsaRen.EngineCore.ApplicationType appType)
    {
        SetApplicationType(configuration, appType);
    }

    /// <summary>
    /// Sets the class-wide static DisableSscLess, which every caller shares; the most recent call
    /// wins.
    /// </summary>
    internal static void SetDisableSscLess(bool disableSscLess)
    {
        DisableSscLess = disableSscLess;
    }

    internal static void DoNothing2()
    {
    }

    /// <summary>
    /// Treats the initializer's memory as a Win32 critical section and initializes it in place.
    /// This must happen before any enter or leave on that address, and it is paired with
    /// DeleteCriticalSectionAt on the same address. The same pointer is returned so it can be
    /// chained.
    /// </summary>
    internal static unsafe Loki.LockHolder.Initializer* InitializeCriticalSectionAt(Loki.LockHolder.Initializer* initializer)
    {
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)initializer);
        return initializer;
    }

    /// <summary>
    /// Releases the critical section set up by InitializeCriticalSectionAt. Win32 requires that no
    /// thread still owns or waits on it at this point.
    /// </summary>
    internal static unsafe void DeleteCriticalSectionAt(Loki.LockHolder.Initializer* initializer)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)initializer);
    }

    /// <summary>
    /// Both lists are viewed through their shared base so CopyListStorage can copy source into
    /// target. Target is returned so assignments can be chained.
    /// </summary>
    internal static unsafe std.NativeList* CopyAssignStorage(std.NativeList* target, std.NativeList* source)
    {
        CopyListStorage((std.NativeListBase*)target, (std.NativeListBase*)source);
        return target;
    }

    /// <summary>
    /// Reinterprets the foreach reference as the block itself. No data is read or copied; only the
    /// pointer type changes.
    /// </summary>
    internal static unsafe std.NativeBlock* CastForeachDetailToNativeBlock(boost.foreach_detail_.NativeBlockRef* reference)
    {
        return (std.NativeBlock*)reference;
    }

    /// <summary>
    /// The block pointer is the first pointer-sized field of info.
    /// </summary>
    internal static unsafe std.NativeBlock* ReadNativeBlockPointer(boost.ConnectionInfo* info)
    {
        return *(std.NativeBlock**)info;
    }

    /// <summary>
    /// Reads the settings pointer held in the first field of pointer.
    /// </summary>
    internal static unsafe std.NativeSettings* ReadNativeSettingsPointer(boost.SettingsPointer* pointer)
    {
        return *(std.NativeSettings**)pointer;
    }

    /// <summary>
    /// Reads the same first field as ReadNativeSettingsPointer, so both return the same value for
    /// the same input.
    /// </summary>
    internal static unsafe std.NativeSettings* ReadNativeSettingsPointerSecond(boost.SettingsPointer* pointer)
    {
        return *(std.NativeSettings**)pointer;
    }

    /// <summary>
    /// Reinterprets the reference as the list; nothing is read.
    /// </summary>
    internal static unsafe std.NativeList* CastNativeListRefToNativeList(boost.foreach_detail_.NativeListRef* reference)
    {
        return (std.NativeList*)reference;
    }

    /// <summary>
    /// Reads the metadata list pointer held in the first field of metadata.
    /// </summary>
    internal static unsafe std.MetadataList* ReadMetadataListPointer(boost.DatabaseMetadata* metadata)
    {
        return *(std.MetadataList**)metadata;
    }

    /// <summary>
    /// Reads the same field as ReadMetadataListPointer and gives the same result.
    /// </summary>
    internal static unsafe std.MetadataList* ReadMetadataListPointerSecond(boost.DatabaseMetadata* metadata)
    {
        return *(std.MetadataList**)metadata;
    }

    internal static unsafe std.MetadataList* CastMetadataListRefToMetadataList(boost.foreach_detail_.MetadataListRef* reference)
    {
        return (std.MetadataList*)reference;
    }

    /// <summary>
    /// Allocates a normal GCHandle to database and stores it as an IntPtr in the handle's first
    /// word. This keeps the managed object alive and reachable from native memory. Whatever the
    /// slot held before is overwritten, not freed.
    /// </summary>
    internal static unsafe DatabaseHandle* AllocateDatabaseHandle(DatabaseHandle* handle, SelsaRen.Log.Database database)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(database));
        return handle;
    }

    /// <summary>
    /// Does not share other's GCHandle. It allocates a fresh handle to the same target, so the two
    /// copies are independent: freeing one leaves the other valid, and each must be freed on its
    /// own.
    /// </summary>
    internal static unsafe DatabaseHandle* CopyDatabaseHandle(DatabaseHandle* handle, DatabaseHandle* other)
    {
        GCHandle source = GCHandle.FromIntPtr(*(IntPtr*)other);
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return handle;
    }

    /// <summary>
    /// Frees the GCHandle and then zeroes the slot. After this, GetDatabaseFromHandle fails,
    /// because GCHandle.FromIntPtr throws InvalidOperationException for IntPtr.Zero.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDatabaseHandle(DatabaseHandle* handle)
    {
        GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    /// <summary>
    /// Recovers the handle from the stored IntPtr and casts its Target. The cast throws if the
    /// handle refers to an object of another type, and gives null if null was allocated.
    /// </summary>
    internal static unsafe SelsaRen.Log.Database GetDatabaseFromHandle(DatabaseHandle* handle)
    {
        return (SelsaRen.Log.Database)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
    }

    /// <summary>
    /// Works like AllocateDatabaseHandle, but pins the log-message delegate so native code can keep
    /// it reachable.
    /// </summary>
    internal static unsafe LogHandlerHandle* AllocateLogHandlerHandle(LogHandlerHandle* handle, SelsaRen.Log.Database.ProcessServerSideLogMessageEventHandler handler)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(handler));
        return handle;
    }

    /// <summary>
    /// Like CopyDatabaseHandle, gives the copy its own GCHandle to the same delegate, so each copy
    /// must be freed separately.
    /// </summary>
    internal static unsafe LogHandlerHandle* CopyLogHandlerHandle(LogHandlerHandle* handle, LogHandlerHandle* other)
    {
        GCHandle source = GCHandle.FromIntPtr(*(IntPtr*)other);
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return handle;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, the same way FreeDatabaseHandle does.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeLogHandlerHandle(LogHandlerHandle* handle)
    {
        GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    /// <summary>
    /// Casts the handle's Target back to the log-message delegate type. A freed, zeroed slot makes
    /// FromIntPtr throw.
    /// </summary>
    internal static unsafe SelsaRen.Log.Database.ProcessServerSideLogMessageEventHandler GetLogHandlerFromHandle(LogHandlerHandle* handle)
    {
        return (SelsaRen.Log.Database.ProcessServerSideLogMessageEventHandler)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
    }

    /// <summary>
    /// Frees the object whose address sits in owner's first field. Owner itself is not freed, and
    /// the field still holds the old address afterwards.
    /// </summary>
    internal static unsafe void DeleteListProxyOwnerPointer(std.ListProxyOwner* owner)
    {
        delete(*(void**)owner);
    }

    /// <summary>
    /// Frees the object whose address sits in owner's first field; owner itself stays.
    /// </summary>
    internal static unsafe void DeleteListValueOwnerPointer(std.ListValueOwner* owner)
    {
        delete(*(void**)owner);
    }

    internal static unsafe void DeleteListNodeStoragePointer(std.ListNodeStorage* storage)
    {
        delete(*(void**)storage);
    }

    internal static unsafe void DeleteListHeadStoragePointer(std.ListHeadStorage* storage)
    {
        delete(*(void**)storage);
    }

    /// <summary>
    /// Reinterprets the node as a pointer to a node pointer, which means its first field is read as
    /// a link.
    /// </summary>
    internal static unsafe std.ListNodeStorage._Node** CastNodeToNodePointer(std.ListNodeStorage._Node* node)
    {
        return (std.ListNodeStorage._Node**)node;
    }

    /// <summary>
    /// Returns allocator unchanged; list is not read.
    /// </summary>
    internal static unsafe std.NativeCounter* ReturnAfhAllocator(std.NativeListBase* list, std.NativeCounter* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns comparer unchanged; list is not read.
    /// </summary>
    internal static unsafe std.WideStringComparer* ReturnWideStringComparer(std.NativeListBase* list, std.WideStringComparer* comparer)
    {
        return comparer;
    }

    internal static unsafe std.WideString* ReturnWideString(std.WideString* value)
    {
        return value;
    }

    /// <summary>
    /// The mutable iterator is viewed as a const_iterator just for ValidateConstIterator, then the
    /// same pointer is returned.
    /// </summary>
    internal static unsafe std.NativeListBase.iterator* NormalizeIterator(std.NativeListBase.iterator* iterator)
    {
        ValidateConstIterator((std.NativeListBase.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns a fixed bound. The list itself is not read.
    /// </summary>
    internal static unsafe ulong MaxSizeNativeListBase(std.NativeListBase* list)
    {
        return 461168601842738790ul;
    }

    /// <summary>
    /// Count is ignored: exactly one delete is issued for node, whatever count says.
    /// </summary>
    internal static unsafe void DeallocateNode(std.NodeAllocator* allocator, std.ListNodeStorage._Node* node, ulong count)
    {
        delete(node);
    }

    /// <summary>
    /// Intentionally leaves the slot untouched; neither argument is read.
    /// </summary>
    internal static unsafe void NoOpNodeSlot(std.NodePointerAllocator* allocator, std.ListNodeStorage._Node** slot)
    {
    }

    /// <summary>
    /// Validates the iterator in place and returns the same pointer.
    /// </summary>
    internal static unsafe std.NativeListBase.const_iterator* NormalizeConstIterator(std.NativeListBase.const_iterator* iterator)
    {
        ValidateConstIterator(iterator);
        return iterator;
    }

    /// <summary>
    /// Nulls the pointer in the slot's first field and returns the slot for chaining; nothing it
    /// pointed to is freed.
    /// </summary>
    internal static unsafe std.ListProxySlot* ClearListProxySlotPointer(std.ListProxySlot* slot)
    {
        *(void**)slot = null;
        return slot;
    }

    /// <summary>
    /// Clears the first pointer field without freeing what it referred to.
    /// </summary>
    internal static unsafe std.ListValueSlot* ClearListValueSlotPointer(std.ListValueSlot* slot)
    {
        *(void**)slot = null;
        return slot;
    }

    /// <summary>
    /// Links the storage and an 8-byte block both ways. The block holds a pointer back to storage,
    /// and storage's first field holds the block. If allocation yields null, the first field is
    /// left null. DeleteListNodeStoragePointer frees this block through that first field.
    /// </summary>
    internal static unsafe std.ListNodeStorage* InitializeNodeHolder(std.ListNodeStorage* storage, std.WideStringComparer* comparer, std.NativeCounter* allocator)
    {
        void* memory = @new(8ul);
        if (memory != null)
        {
            *(void**)memory = storage;
        }
        *(std._Aux_cont**)storage = (std._Aux_cont*)memory;
        return storage;
    }

    /// <summary>
    /// A null slot is skipped. Otherwise the node pointer stored at value is copied into slot;
    /// value is dereferenced only in that case, so it must be valid whenever slot is non-null.
    /// </summary>
    internal static unsafe void AssignNodeSlot(std.NodePointerAllocator* allocator, std.ListNodeStorage._Node** slot, std.ListNodeStorage._Node** value)
    {
        if (slot != null)
        {
            *slot = *value;
        }
    }

    /// <summary>
    /// Same two-way link as InitializeNodeHolder. DeleteListHeadStoragePointer frees the block. The
    /// comparer is taken by value and not used.
    /// </summary>
    internal static unsafe std.ListHeadStorage* InitializeHeadHolder(std.ListHeadStorage* storage, std.WideStringComparer comparer, std.NativeCounter* allocator)
    {
        void* memory = @new(8ul);
        if (memory != null)
        {
            *(void**)memory = storage;
        }
        *(std._Aux_cont**)storage = (std._Aux_cont*)memory;
        return storage;
    }

    /// <summary>
    /// Steps the iterator forward one position in place and returns the same pointer.
    /// </summary>
    internal static unsafe std.NativeListBase.const_iterator* AdvanceConstIterator2(std.NativeListBase.const_iterator* iterator)
    {
        IncrementConstIterator(iterator);
        return iterator;
    }

    /// <summary>
    /// Stores the block pointer in the wrapper's first word. The index argument is not read.
    /// </summary>
    internal static unsafe boost.foreach_detail_.NativeBlockForeach* InitForeachNativeBlock(boost.foreach_detail_.NativeBlockForeach* wrapper, std.NativeBlock* value, boost.mpl.IndexArg* unused)
    {
        *(std.NativeBlock**)wrapper = value;
        return wrapper;
    }

    /// <summary>
    /// Stores the list pointer in the wrapper's first word; the index argument is unused.
    /// </summary>
    internal static unsafe boost.foreach_detail_.NativeListForeach* InitForeachNativeList(boost.foreach_detail_.NativeListForeach* wrapper, std.NativeList* value, boost.mpl.IndexArg* unused)
    {
        *(std.NativeList**)wrapper = value;
        return wrapper;
    }

    /// <summary>
    /// The foreach slot is read as a const_iterator and advanced in place. The rvalue marker is
    /// never read.
    /// </summary>
    internal static unsafe void AdvanceConstIteratorFromAny(boost.foreach_detail_.auto_any_base* current, boost.foreach_detail_.NativeListIsRvalue* unused)
    {
        IncrementConstIterator((std.NativeListBase.const_iterator*)current);
    }

    /// <summary>
    /// Stores the metadata list pointer in the wrapper's first word.
    /// </summary>
    internal static unsafe boost.foreach_detail_.MetadataListForeach* InitForeachMetadataList(boost.foreach_detail_.MetadataListForeach* wrapper, std.MetadataList* value, boost.mpl.IndexArg* unused)
    {
        *(std.MetadataList**)wrapper = value;
        return wrapper;
    }

    /// <summary>
    /// Returns allocator unchanged; other is not read.
    /// </summary>
    internal static unsafe std.NodePointerAllocator* ReturnNodePointerAllocator(std.NodePointerAllocator* allocator, std.NativeCounter* other)
    {
        return allocator;
    }

    /// <summary>
    /// Leaves the slot as it is.
    /// </summary>
    internal static unsafe void NoOpNodeSlotPointer(std.ListNodeStorage._Node** slot)
    {
    }

    /// <summary>
    /// Same exchange as SwapNativeTableDataReaders; a self-swap writes nothing.
    /// </summary>
    internal static unsafe void SwapDataSources(SelsaRen.EngineCore.DataSource** left, SelsaRen.EngineCore.DataSource** right)
    {
        if (left != right)
        {
            SelsaRen.EngineCore.DataSource* temp = *left;
            *left = *right;
            *right = temp;
        }
    }

    /// <summary>
    /// Returns allocator unchanged; other is ignored.
    /// </summary>
    internal static unsafe std.NodeAllocator* ReturnNodeAllocator(std.NodeAllocator* allocator, std.NativeCounter* other)
    {
        return allocator;
    }

    /// <summary>
    /// Same guarded copy as AssignNodeSlot, without an allocator argument.
    /// </summary>
    internal static unsafe void AssignNodeSlotPointers(std.ListNodeStorage._Node** slot, std.ListNodeStorage._Node** value)
    {
        if (slot != null)
        {
            *slot = *value;
        }
    }

    /// <summary>
    /// Copies the pointer stored at value, not the address of value itself. InitForeachNativeBlock,
    /// by contrast, stores the pointer it receives.
    /// </summary>
    internal static unsafe boost.foreach_detail_.NativeBlockForeach* CopyForeachNativeBlock(boost.foreach_detail_.NativeBlockForeach* wrapper, std.NativeBlock** value)
    {
        *(std.NativeBlock**)wrapper = *value;
        return wrapper;
    }

    /// <summary>
    /// The mutable iterator is advanced through the const_iterator routine, since both share a
    /// layout here.
    /// </summary>
    internal static unsafe std.NativeListBase.iterator* AdvanceIterator(std.NativeListBase.iterator* iterator)
    {
        IncrementConstIterator((std.NativeListBase.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Dereferences value and stores the list pointer found there into the wrapper.
    /// </summary>
    internal static unsafe boost.foreach_detail_.NativeListForeach* CopyForeachNativeList(boost.foreach_detail_.NativeListForeach* wrapper, std.NativeList** value)
    {
        *(std.NativeList**)wrapper = *value;
        return wrapper;
    }

    /// <summary>
    /// Dereferences value and stores the metadata list pointer into the wrapper.
    /// </summary>
    internal static unsafe boost.foreach_detail_.MetadataListForeach* CopyForeachMetadataList(boost.foreach_detail_.MetadataListForeach* wrapper, std.MetadataList** value)
    {
        *(std.MetadataList**)wrapper = *value;
        return wrapper;
    }

    /// <summary>
    /// Only a non-null shared base receives the owner and connection through AcceptConnectionOwner.
    /// A null shared base turns the call into a no-op.
    /// </summary>
    internal static unsafe void ForwardDatabaseConnection(boost.ObjectName* owner, SelsaRen.EngineCore.DatabaseConnection* connection, boost.ConnectionSharedBase* shared)
    {
        if (shared != null)
        {
            AcceptConnectionOwner(shared, owner, connection);
        }
    }

    /// <summary>
    /// Returns value unchanged.
    /// </summary>
    internal static unsafe std.NativeBlock* ReturnNativeBlock(std.NativeBlock* value)
    {
        return value;
    }

    /// <summary>
    /// Views the foreach storage as holding a block pointer.
    /// </summary>
    internal static unsafe std.NativeBlock** CastToNativeBlockPointer(boost.foreach_detail_.auto_any_base* any)
    {
        return (std.NativeBlock**)any;
    }

    internal static unsafe std.NativeBlock* ReturnNativeBlockAlt(std.NativeBlock* value)
    {
        return value;
    }

    /// <summary>
    /// Views the same foreach storage as a block iterator instead.
    /// </summary>
    internal static unsafe std.NativeBlockIterator* CastToNativeBlockIterator(boost.foreach_detail_.auto_any_base* any)
    {
        return (std.NativeBlockIterator*)any;
    }

    internal static unsafe std.NativeList* ReturnNativeList(std.NativeList* value)
    {
        return value;
    }

    /// <summary>
    /// Reinterprets the foreach storage as a slot that holds a list pointer.
    /// </summary>
    internal static unsafe std.NativeList** CastToNativeListPointer(boost.foreach_detail_.auto_any_base* any)
    {
        return (std.NativeList**)any;
    }

    internal static unsafe std.NativeList* ReturnNativeListAlt(std.NativeList* value)
    {
        return value;
    }

    /// <summary>
    /// Reinterprets the foreach storage as a list iterator.
    /// </summary>
    internal static unsafe std.NativeListBase.iterator* CastToNativeListIterator(boost.foreach_detail_.auto_any_base* any)
    {
        return (std.NativeListBase.iterator*)any;
    }

    internal static unsafe std.MetadataList* ReturnMetadataList(std.MetadataList* value)
    {
        return value;
    }

    /// <summary>
    /// Reinterprets the foreach storage as a slot that holds a metadata list pointer.
    /// </summary>
    internal static unsafe std.MetadataList** CastToMetadataListPointer(boost.foreach_detail_.auto_any_base* any)
    {
        return (std.MetadataList**)any;
    }

    internal static unsafe std.MetadataList* ReturnMetadataListAlt(std.MetadataList* value)
    {
        return value;
    }

    /// <summary>
    /// Reinterprets the foreach storage as a metadata list iterator.
    /// </summary>
    internal static unsafe std.MetadataListIterator* CastToMetadataListIterator(boost.foreach_detail_.auto_any_base* any)
    {
        return (std.MetadataListIterator*)any;
    }

    /// <summary>
    /// When shared is null nothing happens; otherwise AcceptDataSourceOwner receives the owner and
    /// the source.
    /// </summary>
    internal static unsafe void ForwardDataSource(boost.SourceHandle* owner, SelsaRen.EngineCore.DataSource* source, boost.SourceSharedBase* shared)
    {
        if (shared != null)
        {
            AcceptDataSourceOwner(shared, owner, source);
        }
    }

    /// <summary>
    /// Returns null for every type query.
    /// </summary>
    internal static unsafe void* NullNativeBlockCounterTypeInfo(boost.detail.NativeBlockCounter* counter, type_info* type)
    {
        return null;
    }

    /// <summary>
    /// The int argument is ignored and value is returned unchanged.
    /// </summary>
    internal static unsafe std.NativeBlock* ReturnNativeBlockWithInt(std.NativeBlock* value, int unused)
    {
        return value;
    }

    /// <summary>
    /// Writes value into the holder's first word. LoadNativeBlockFromHolder reads the same word
    /// back.
    /// </summary>
    internal static unsafe boost.detail.NativeBlockHolder* StoreNativeBlockInHolder(boost.detail.NativeBlockHolder* holder, std.NativeBlock* value)
    {
        *(std.NativeBlock**)holder = value;
        return holder;
    }

    internal static unsafe std.NativeBlock* LoadNativeBlockFromHolder(boost.detail.NativeBlockHolder* holder)
    {
        return *(std.NativeBlock**)holder;
    }

    internal static unsafe std.NativeList* ReturnNativeListWithInt(std.NativeList* value, int unused)
    {
        return value;
    }

    /// <summary>
    /// Stores the list pointer in the holder's first word, which LoadNativeListFromHolder reads
    /// back.
    /// </summary>
    internal static unsafe boost.detail.NativeListHolder* StoreNativeListInHolder(boost.detail.NativeListHolder* holder, std.NativeList* value)
    {
        *(std.NativeList**)holder = value;
        return holder;
    }

    internal static unsafe std.NativeList* LoadNativeListFromHolder(boost.detail.NativeListHolder* holder)
    {
        return *(std.NativeList**)holder;
    }

    internal static unsafe std.MetadataList* ReturnMetadataListWithInt(std.MetadataList* value, int unused)
    {
        return value;
    }

    /// <summary>
    /// Stores the metadata list pointer in the holder's first word, which
    /// LoadMetadataListFromHolder reads back.
    /// </summary>
    internal static unsafe boost.detail.MetadataListHolder* StoreMetadataListInHolder(boost.detail.MetadataListHolder* holder, std.MetadataList* value)
    {
        *(std.MetadataList**)holder = value;
        return holder;
    }

    internal static unsafe std.MetadataList* LoadMetadataListFromHolder(boost.detail.MetadataListHolder* holder)
    {
        return *(std.MetadataList**)holder;
    }

    /// <summary>
    /// Returns null whatever type is asked.
    /// </summary>
    internal static unsafe void* NullConnectionCounterTypeInfo(boost.detail.ConnectionCounter* counter, type_info* type)
    {
        return null;
    }

    /// <summary>
    /// A null connection is skipped. Otherwise DestroyDatabaseConnection runs on the live object
    /// before delete frees it.
    /// </summary>
    internal static unsafe void DisposeDatabaseConnection(SelsaRen.EngineCore.DatabaseConnection* connection)
    {
        if (connection != null)
        {
            DestroyDatabaseConnection(connection);
            delete(connection);
        }
    }

    /// <summary>
    /// DestroyDatabaseConnection always runs, and memory is released only when bit 0 of flags is
    /// set. For example, flags 0 tears down but keeps the memory, and flags 1 also frees it. The
    /// original pointer is returned.
    /// </summary>
    internal static unsafe void* DeleteDatabaseConnection(SelsaRen.EngineCore.DatabaseConnection* connection, uint flags)
    {
        DestroyDatabaseConnection(connection);
        if ((flags & 1u) != 0u)
        {
            delete(connection);
        }
        return connection;
    }

    /// <summary>
    /// The adapter lives inside the function buffer itself, so the buffer's address is
    /// reinterpreted as the adapter and called with the message.
    /// </summary>
    internal static unsafe void InvokeLogHandler(boost.detail.function.function_buffer* functionBuffer, std.WideString* message)
    {
        InvokeLogHandlerAdapter((SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter*)functionBuffer, message);
    }

    /// <summary>
    /// The object tag is ignored; clone, move, destroy and type queries are all handled by
    /// ManageSmallFunctor based on operation.
    /// </summary>
    internal static unsafe void ManageFunctorBuffer(boost.detail.function.function_buffer* inBuffer, boost.detail.function.function_buffer* outBuffer, boost.detail.function.functor_manager_operation_type operation, boost.detail.function.function_obj_tag tag)
    {
        ManageSmallFunctor(inBuffer, outBuffer, operation);
    }

    /// <summary>
    /// Same routing as ManageFunctorBuffer. The tag only selects this overload.
    /// </summary>
    internal static unsafe void ManageFunctorBufferMpl(boost.detail.function.function_buffer* inBuffer, boost.detail.function.function_buffer* outBuffer, boost.detail.function.functor_manager_operation_type operation, boost.mpl.SlotArg tag)
    {
        ManageSmallFunctor(inBuffer, outBuffer, operation);
    }

    /// <summary>
    /// Nulls the slot's first pointer field without freeing its old target.
    /// </summary>
    internal static unsafe std.FunctorSlot* ClearFunctorSlotPointer(std.FunctorSlot* slot)
    {
        *(void**)slot = null;
        return slot;
    }

    internal static unsafe std.FunctorSlotAlt* ClearFunctorSlotAltPointer(std.FunctorSlotAlt* slot)
    {
        *(void**)slot = null;
        return slot;
    }

    /// <summary>
    /// DisposeLogHandlerAdapter always runs, and bit 0 of flags adds delete. The original pointer
    /// value is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteLogHandlerAdapter(SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter* adapter, uint flags)
    {
        DisposeLogHandlerAdapter(adapter);
        if ((flags & 1u) != 0u)
        {
            delete(adapter);
        }
        return adapter;
    }

    internal static unsafe SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter* ReturnLogHandlerAdapter(SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter* value)
    {
        return value;
    }

    internal static unsafe SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter* ReturnLogHandlerAdapterWithInt(SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter* value, int unused)
    {
        return value;
    }

    /// <summary>
    /// Stores the adapter pointer in the holder's first word, which LoadLogHandlerAdapterFromHolder
    /// reads back.
    /// </summary>
    internal static unsafe boost.detail.LogHandlerAdapterHolder* StoreLogHandlerAdapterInHolder(boost.detail.LogHandlerAdapterHolder* holder, SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter* value)
    {
        *(SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter**)holder = value;
        return holder;
    }

    internal static unsafe SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter* LoadLogHandlerAdapterFromHolder(boost.detail.LogHandlerAdapterHolder* holder)
    {
        return *(SelsaRen.Log.ProcessServerSideLogMessageEventHandlerAdapter**)holder;
    }

    /// <summary>
    /// Writes false through the pointer and returns false whatever the flag held before.
    /// </summary>
    internal static unsafe bool ClearBoolFlag(bool* flag)
    {
        *flag = false;
        return false;
    }

    /// <summary>
    /// Returns false for any input without reading the argument.
    /// </summary>
    internal static unsafe bool IsNeverAny(boost.foreach_detail_.auto_any_base* any)
    {
        return false;
    }

    /// <summary>
    /// Reads the row list pointer from the first field.
    /// </summary>
    internal static unsafe std.TableRowList* ReadTableRowListPointer(boost.TableRowListPointer* pointer)
    {
        return *(std.TableRowList**)pointer;
    }

    /// <summary>
    /// Reads the same field as ReadTableRowListPointer and gives an identical result.
    /// </summary>
    internal static unsafe std.TableRowList* ReadTableRowListPointerSecond(boost.TableRowListPointer* pointer)
    {
        return *(std.TableRowList**)pointer;
    }

    internal static unsafe std.TableRowList* CastToTableRowList(boost.foreach_detail_.TableRowListRef* reference)
    {
        return (std.TableRowList*)reference;
    }

    /// <summary>
    /// The table pointer is the first pointer-sized field of rowId.
    /// </summary>
    internal static unsafe SelsaRen.EngineCore.Table* ReadTablePointer(boost.TableRowId* rowId)
    {
        return *(SelsaRen.EngineCore.Table**)rowId;
    }

    /// <summary>
    /// Allocates an 8-byte block whose only word points back at storage, then stores the block, or
    /// null if allocation failed, in storage's first field. The allocator argument is not read.
    /// </summary>
    internal static unsafe std.TableRowStorage* InitializeTableRowStorage(std.TableRowStorage* storage, std.TableRowAllocator* allocator)
    {
        void* memory = @new(8ul);
        if (memory != null)
        {
            *(void**)memory = storage;
        }
        *(std._Aux_cont**)storage = (std._Aux_cont*)memory;
        return storage;
    }

    internal static unsafe std.TableRowAllocator* ReturnTableRowAllocator(std.TableRowAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe std.TableRowAllocator* CopyTableRowAllocator(std.TableRowAllocator* allocator, std.TableRowAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Returns a fixed bound without reading item. MaxSizeTableRowAllocator returns the same value.
    /// </summary>
    internal static unsafe ulong MaxSizeRecoveryItem(std.RecoveryItem* item)
    {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Same two-way link as InitializeTableRowStorage.
    /// </summary>
    internal static unsafe std.TableRowHeadStorage* InitializeTableRowHeadStorage(std.TableRowHeadStorage* storage, std.TableRowAllocator* allocator)
    {
        void* memory = @new(8ul);
        if (memory != null)
        {
            *(void**)memory = storage;
        }
        *(std._Aux_cont**)storage = (std._Aux_cont*)memory;
        return storage;
    }

    /// <summary>
    /// Clears the slot's first pointer field and returns the slot.
    /// </summary>
    internal static unsafe std.TableRowSlot* ClearTableRowSlotPointer(std.TableRowSlot* slot)
    {
        *(void**)slot = null;
        return slot;
    }

    internal static unsafe std.TableRowSlotAlt* ClearTableRowSlotAltPointer(std.TableRowSlotAlt* slot)
    {
        *(void**)slot = null;
        return slot;
    }

    /// <summary>
    /// Same limit as MaxSizeRecoveryItem: 2^60 - 1, so count * 16 stays within a ulong.
    /// </summary>
    internal static unsafe ulong MaxSizeTableRowAllocator(std.TableRowAllocator* allocator)
    {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Moves the iterator by offset using the const-iterator routine, in place, and returns the
    /// same pointer.
    /// </summary>
    internal static unsafe std.TableRowIterator* OffsetCgp(std.TableRowIterator* iterator, long offset)
    {
        OffsetTableRowIterator((std.TableRowConstIterator*)iterator, offset);
        return iterator;
    }

    /// <summary>
    /// Stores the row list pointer in the wrapper's first word; the index argument is unused.
    /// </summary>
    internal static unsafe boost.foreach_detail_.TableRowListForeach* InitForeachTableRowList(boost.foreach_detail_.TableRowListForeach* wrapper, std.TableRowList* value, boost.mpl.IndexArg* unused)
    {
        *(std.TableRowList**)wrapper = value;
        return wrapper;
    }

    /// <summary>
    /// Returns allocator unchanged; other is not read.
    /// </summary>
    internal static unsafe std.AuxAllocatorBase* ReturnUd(std.AuxAllocatorBase* allocator, std.TableRowAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Dereferences value and stores the row list pointer found there.
    /// </summary>
    internal static unsafe boost.foreach_detail_.TableRowListForeach* CopyForeachTableRowList(boost.foreach_detail_.TableRowListForeach* wrapper, std.TableRowList** value)
    {
        *(std.TableRowList**)wrapper = *value;
        return wrapper;
    }

    internal static unsafe std.TableRowList* ReturnTableRowList(std.TableRowList* value)
    {
        return value;
    }

    /// <summary>
    /// Reinterprets the foreach storage as a slot holding a row list pointer.
    /// </summary>
    internal static unsafe std.TableRowList** CastToTableRowListPointer(boost.foreach_detail_.auto_any_base* any)
    {
        return (std.TableRowList**)any;
    }

    internal static unsafe std.TableRowList* ReturnTableRowListAlt(std.TableRowList* value)
    {
        return value;
    }

    /// <summary>
    /// Reinterprets the foreach storage as a row list iterator.
    /// </summary>
    internal static unsafe std.TableRowListIterator* CastToTableRowListIterator(boost.foreach_detail_.auto_any_base* any)
    {
        return (std.TableRowListIterator*)any;
    }

    /// <summary>
    /// Dereferences the iterator slot once, without advancing it.
    /// </summary>
    internal static unsafe boost.TableRowId* ReadTablePointerFromIterator(boost.TableRowId** iterator)
    {
        return *iterator;
    }

    /// <summary>
    /// Returns tag unchanged; the range bounds are not read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* PassThroughTableTag(std.random_access_iterator_tag* tag, boost.TableRowId** first, boost.TableRowId** last)
    {
        return tag;
    }

    internal static unsafe std._Undefined_move_tag CreateUndefinedTableTag(boost.TableRowId** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Allocator is ignored; the actual copy is done by AssignTableRowId.
    /// </summary>
    internal static unsafe void AssignTableSlot(std.TableRowAllocator* allocator, boost.TableRowId* slot, boost.TableRowId* value)
    {
        AssignTableRowId(slot, value);
    }

    internal static unsafe std.TableRowList* ReturnTableRowListWithInt(std.TableRowList* value, int unused)
    {
        return value;
    }

    /// <summary>
    /// Stores the row list pointer in the holder's first word, which LoadTableRowListFromHolder
    /// reads back.
    /// </summary>
    internal static unsafe boost.detail.TableRowListHolder* StoreTableRowListInHolder(boost.detail.TableRowListHolder* holder, std.TableRowList* value)
    {
        *(std.TableRowList**)holder = value;
        return holder;
    }

    internal static unsafe std.TableRowList* LoadTableRowListFromHolder(boost.detail.TableRowListHolder* holder)
    {
        return *(std.TableRowList**)holder;
    }

    /// <summary>
    /// Neither argument is read; only the type of the default tag matters.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag CreateNonscalarTag(std.TableRowConstIterator* iterator, boost.TableRowId** value)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Dereferences once. The checked-iterator tag only selects the overload.
    /// </summary>
    internal static unsafe boost.TableRowId* ReadTablePointerChecked(boost.TableRowId** iterator, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *iterator;
    }

    /// <summary>
    /// Exchanges the two table pointers unless both arguments are the same slot.
    /// </summary>
    internal static unsafe void SwapTables(SelsaRen.EngineCore.Table** left, SelsaRen.EngineCore.Table** right)
    {
        if (left != right)
        {
            SelsaRen.EngineCore.Table* temp = *left;
            *left = *right;
            *right = temp;
        }
    }

    /// <summary>
    /// Nulls the slot's first pointer field without freeing anything.
    /// </summary>
    internal static unsafe std.TableRowIteratorSlot* ClearTableRowIteratorSlotPointer(std.TableRowIteratorSlot* slot)
    {
        *(void**)slot = null;
        return slot;
    }

    internal static unsafe std.TableRowIteratorSlotAlt* ClearTableRowIteratorSlotAltPointer(std.TableRowIteratorSlotAlt* slot)
    {
        *(void**)slot = null;
        return slot;
    }

    /// <summary>
    /// Reads the first four bytes of tableName as an int.
    /// </summary>
    internal static unsafe int ReadTableNameValue(SelsaRen.EngineCore.TableName* tableName)
    {
        return *(int*)tableName;
    }

    /// <summary>
    /// Reinterprets the reference as the log record list; nothing is read.
    /// </summary>
    internal static unsafe std.LogRecordList* CastToKb(boost.foreach_detail_.LogRecordListRef* reference)
    {
        return (std.LogRecordList*)reference;
    }

    internal static unsafe int* ReturnIntPointer(int* value)
    {
        return value;
    }

    /// <summary>
    /// Validates the iterator through its const view and returns the same pointer.
    /// </summary>
    internal static unsafe std.IntVector.iterator* NormalizeHwIterator(std.IntVector.iterator* iterator)
    {
        ValidateIntVectorIterator((std.IntVector.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns a fixed bound; the vector is not read.
    /// </summary>
    internal static unsafe ulong MaxSizeHw(std.IntVector* vector)
    {
        return 4611686018427387903ul;
    }

    internal static unsafe std.IntVector.const_iterator* NormalizeHwConstIterator(std.IntVector.const_iterator* iterator)
    {
        ValidateIntVectorIterator(iterator);
        return iterator;
    }

    /// <summary>
    /// Wraps the raw log record in a managed NativeOperationHandle.
    /// </summary>
    internal static unsafe SelsaRen.Common.NativeOperationHandle CreateNativeOperationHandle(boost.LogRecord* record)
    {
        return new SelsaRen.Common.NativeOperationHandle(record);
    }
}
