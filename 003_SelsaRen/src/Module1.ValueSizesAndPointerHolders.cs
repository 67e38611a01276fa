/*
 * Gives fixed byte widths for scalar, date and time values, passes variable-width values on to
 * separate size functions, and reports every such value as non-empty. It also tests the sign or
 * equality of the raw leading bytes of blobs and keys, swaps two flags, wraps native pointers in
 * new handle objects, and sets up or tears down a Win32 critical section held in loader-lock
 * storage. Most of the remaining code repeats one group per holder type: Set writes a pointer into
 * the holder's first eight bytes, Get and Peek read it back, and Release reads it and then zeroes
 * the slot. That slot is the only state these methods share, so a holder should be Set before it
 * is read. After Release, every read gives null until the next Set. The pass-through, void-pointer
 * and empty Release methods for other holder types read or write no memory.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The U1 return marshalling sends the result as a single byte, 0 or 1, whenever the method is
    /// called across a native boundary. a must point to at least four readable bytes, since it is
    /// dereferenced without a null test.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsNegativeHandleA(
        boost.Blob48B* a)
    {
        // Only the first four bytes of the blob are read, as a signed int, and the remaining bytes
        // never affect the result: the result is just that int's sign bit. For example, 0x80000000
        // gives true and 0x7FFFFFFF gives false.
        return *(int*)a < 0;
    }

    /// <summary>
    /// This takes a Blob48A, where IsNegativeHandleA takes a Blob48B, but both read the same
    /// leading int. Two blobs that start with the same four bytes therefore give the same answer.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsNegativeHandleB(
        boost.Blob48A* a)
    {
        // Same test as IsNegativeHandleA: only the sign of the first four bytes, read as an int,
        // counts.
        return *(int*)a < 0;
    }

    /// <summary>
    /// Only four bytes are examined, so the smaller Blob32A gives the same result as the 48-byte
    /// blob types when their leading bytes match.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsNegativeHandleC(
        boost.Blob32A* a)
    {
        // Same test as IsNegativeHandleA, applied to the first four bytes of this blob type.
        return *(int*)a < 0;
    }

    /// <summary>
    /// Exchanges the two flags in place through their pointers.
    /// </summary>
    internal unsafe static void SwapBoolValues(
        bool* _Left, 
        bool* _Right)
    {
        // When both pointers name the same bool, nothing is written. Two null pointers compare
        // equal and are left alone, but a single null pointer is dereferenced.
        if (_Left != _Right)
        {
          // Both sides are read as raw bytes. The left slot receives the right byte unchanged,
          // while the right slot receives a normalised bool, so any non-zero byte becomes true
          // there. For example, left 0 and right 2 give left 2 and right 0; left 5 and right 0
          // give left 0 and right 1.
          bool _Tmp0 = *(byte*)_Left != 0;
          *(byte*)_Left = *(byte*)_Right;
          *_Right = _Tmp0;
        }
    }
    
    /// <summary>
    /// ptr goes to the constructor without a null test, so any handling of null is left to
    /// DatabaseFieldHandle itself.
    /// </summary>
    internal unsafe static SelsaRen.Common.DatabaseFieldHandle CreateDatabaseFieldHandle(
        boost.NativeField* ptr)
    {
        // Each call constructs a new DatabaseFieldHandle from ptr, so repeated calls with one pointer
        // yield distinct wrapper objects.
        return new SelsaRen.Common.DatabaseFieldHandle(
            ptr);
    }

    /// <summary>
    /// As in CreateDatabaseFieldHandle, ptr goes to the constructor without a null test, and this
    /// class keeps no reference to the result.
    /// </summary>
    internal unsafe static SelsaRen.Common.FieldFactoryHandle CreateFieldFactoryHandle(
        SelsaRen.Log.FieldFactory* ptr)
    {
        // Each call constructs a new FieldFactoryHandle from ptr, so repeated calls yield distinct
        // wrapper objects.
        return new SelsaRen.Common.FieldFactoryHandle(
            ptr);
    }

    internal unsafe static ulong GetSizeOfInt64(
        long* a)
    {
        // Fixed at eight bytes, the width of a long. The argument is never read, so null is
        // accepted.
        return 8UL;
    }

    /// <summary>
    /// Returns the same eight as GetSizeOfInt64 and also leaves t unread, so the two getters agree
    /// for every input, null included.
    /// </summary>
    internal unsafe static ulong GetSizeOfInt64Value(
        long* t)
    {
        return 8UL;
    }

    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsInt64Empty(
        long* a)
    {
        // Always false, and the argument is not read, so null is accepted.
        // Every Is...Empty method in this class has the same body, so no value of these types is
        // ever reported empty.
        return false;
    }

    /// <summary>
    /// Always false, because a is never read, so any BinaryData counts as non-empty whatever it
    /// holds.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsBinaryDataEmpty2(
        SelsaRen.Common.BinaryData* a)
    {
        return false;
    }

    internal unsafe static ulong GetSizeOfBool(
        bool* a)
    {
        // One byte per flag whatever the pointer holds. Null is accepted because the argument is
        // not read.
        return 1UL;
    }

    /// <summary>
    /// Gives the same 1 as GetSizeOfBool, without reading t.
    /// </summary>
    internal unsafe static ulong GetSizeOfBoolValue(
        bool* t)
    {
        return 1UL;
    }

    /// <summary>
    /// A flag holding false is not treated as empty. Both flag values give false because a is never
    /// read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsBoolEmpty(
        bool* a)
    {
        return false;
    }

    internal unsafe static ulong GetSerializedSizeStringRef(
        std.StringRef* t)
    {
        // Passes t on unchanged. The result is whatever GetNarrowStringSize reports, not a fixed
        // width.
        return Module1.GetNarrowStringSize(t);
    }

    /// <summary>
    /// GetSerializedSizeStringRef passes the value on, but this method never looks at the string,
    /// so its result cannot depend on the contents.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsStringRefEmpty(
        std.StringRef* a)
    {
        return false;
    }

    internal unsafe static ulong GetSizeOfDate(
        SelsaRen.EngineCore.Date* a)
    {
        // Fixed at 3 bytes, the SQL Server date storage width. The argument is not read.
        return 3UL;
    }

    /// <summary>
    /// Matches GetSizeOfDate at 3 and likewise leaves t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfDateValue(
        SelsaRen.EngineCore.Date* t)
    {
        return 3UL;
    }

    /// <summary>
    /// Always false, and a is never read, so no date value is reported empty.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDateEmpty(
        SelsaRen.EngineCore.Date* a)
    {
        return false;
    }

    internal unsafe static ulong GetSizeOfDateTime(
        SelsaRen.EngineCore.DateTime* a)
    {
        // Fixed at 8 bytes, the SQL Server datetime storage width. The argument is not read.
        return 8UL;
    }

    /// <summary>
    /// Same 8 as GetSizeOfDateTime, with t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfDateTimeValue(
        SelsaRen.EngineCore.DateTime* t)
    {
        return 8UL;
    }

    /// <summary>
    /// Returns false for every DateTime, including a null pointer, because a is not dereferenced.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDateTimeEmpty(
        SelsaRen.EngineCore.DateTime* a)
    {
        return false;
    }

    /// <summary>
    /// a is not read, so every DateTime2 value is reported non-empty.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDateTime2Empty(
        SelsaRen.EngineCore.DateTime2* a)
    {
        return false;
    }

    /// <summary>
    /// No part of the DateTimeOffset is examined, so the result is false for every input.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDateTimeOffsetEmpty(
        SelsaRen.EngineCore.DateTimeOffset* a)
    {
        return false;
    }

    /// <summary>
    /// Every Decimal, including a zero amount, is reported non-empty because a is never read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDecimalEmpty(
        SelsaRen.EngineCore.Decimal* a)
    {
        return false;
    }

    internal unsafe static ulong GetSizeOfDouble(
        double* a)
    {
        // Fixed at 8 bytes, the width of a double. The argument is not read.
        return 8UL;
    }

    /// <summary>
    /// Same 8 as GetSizeOfDouble, with t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfDoubleValue(
        double* t)
    {
        return 8UL;
    }

    /// <summary>
    /// A double holding 0.0 or NaN still gives false, since a is never read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDoubleEmpty(
        double* a)
    {
        return false;
    }

    /// <summary>
    /// The size is whatever GetEngineSizedValueESize reports for t, not a fixed width. t is passed
    /// on as given, null included.
    /// </summary>
    internal unsafe static ulong GetSerializedSizeEngineSizedValueE(
        SelsaRen.EngineCore.EngineSizedValueE* t)
    {
        return Module1.GetEngineSizedValueESize(t);
    }

    internal unsafe static ulong GetSizeOfInt32(
        int* a)
    {
        // Fixed at 4 bytes, the width of an int. The argument is not read.
        return 4UL;
    }

    /// <summary>
    /// Same 4 as GetSizeOfInt32, with t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfInt32Value(
        int* t)
    {
        return 4UL;
    }

    /// <summary>
    /// Zero is not treated as empty. Every int gives false because a is never read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsInt32Empty(
        int* a)
    {
        return false;
    }

    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool AreDetailLongKeysEqual(
        SelsaRen.EngineCore.detail.DetailLongKey* lhs, 
        SelsaRen.EngineCore.detail.DetailLongKey* rhs)
    {
        // Equality is decided by the first eight bytes alone, compared as one long, so any later
        // bytes of the key are ignored. Both pointers are dereferenced, so neither may be null.
        return *(long*)lhs == *(long*)rhs;
    }

    internal unsafe static ulong GetSizeOfDetailLongKey(
        SelsaRen.EngineCore.detail.DetailLongKey* t)
    {
        // Eight bytes, matching the eight-byte comparison in AreDetailLongKeysEqual. The argument
        // is not read.
        return 8UL;
    }

    /// <summary>
    /// Every DetailLongKey is reported non-empty, since a is never read, even though
    /// AreDetailLongKeysEqual does read the key's first eight bytes.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDetailLongKeyEmpty(
        SelsaRen.EngineCore.detail.DetailLongKey* a)
    {
        return false;
    }

    internal unsafe static ulong GetSerializedSizeWideString(
        std.WideString* t)
    {
        // Passes t on unchanged. The result comes from GetWideStringSize rather than a constant.
        return Module1.GetWideStringSize(t);
    }

    /// <summary>
    /// Every WideString gives false without being read, whereas GetSerializedSizeWideString passes
    /// the value to GetWideStringSize.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsWideStringEmpty(
        std.WideString* a)
    {
        return false;
    }

    /// <summary>
    /// Forwards t unchanged to GetEngineSizedValueBSize and returns its result, so the width can
    /// differ from value to value.
    /// </summary>
    internal unsafe static ulong GetSerializedSizeEngineSizedValueB(
        SelsaRen.EngineCore.EngineSizedValueB* t)
    {
        return Module1.GetEngineSizedValueBSize(t);
    }

    internal unsafe static ulong GetSizeOfSingle(
        float* a)
    {
        // Fixed at 4 bytes, the width of a float. The argument is not read.
        return 4UL;
    }

    /// <summary>
    /// Same 4 as GetSizeOfSingle, with t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfSingleValue(
        float* t)
    {
        return 4UL;
    }

    /// <summary>
    /// Returns false for 0.0f and for every other float, because a is never read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsSingleEmpty(
        float* a)
    {
        return false;
    }

    internal unsafe static ulong GetSizeOfSmallDateTime(
        SelsaRen.EngineCore.SmallDateTime* a)
    {
        // Fixed at 4 bytes, the SQL Server smalldatetime storage width. The argument is not read.
        return 4UL;
    }

    /// <summary>
    /// Same 4 as GetSizeOfSmallDateTime, with t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfSmallDateTimeValue(
        SelsaRen.EngineCore.SmallDateTime* t)
    {
        return 4UL;
    }

    /// <summary>
    /// Every SmallDateTime is reported non-empty, and a is not read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsSmallDateTimeEmpty(
        SelsaRen.EngineCore.SmallDateTime* a)
    {
        return false;
    }

    internal unsafe static ulong GetSizeOfInt16(
        short* a)
    {
        // Fixed at 2 bytes, the width of a short. The argument is not read.
        return 2UL;
    }

    /// <summary>
    /// Same 2 as GetSizeOfInt16, with t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfInt16Value(
        short* t)
    {
        return 2UL;
    }

    /// <summary>
    /// Every short, zero included, gives false because a is not read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsInt16Empty(
        short* a)
    {
        return false;
    }

    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool AreDetailIntKeysEqual(
        SelsaRen.EngineCore.detail.DetailIntKey* lhs, 
        SelsaRen.EngineCore.detail.DetailIntKey* rhs)
    {
        // Equality uses only the first four bytes, compared as one int. Both pointers are
        // dereferenced and must be readable.
        return *(int*)lhs == *(int*)rhs;
    }

    internal unsafe static ulong GetSizeOfDetailIntKey(
        SelsaRen.EngineCore.detail.DetailIntKey* t)
    {
        // Four bytes, matching the four-byte comparison in AreDetailIntKeysEqual. The argument is
        // not read.
        return 4UL;
    }

    /// <summary>
    /// Every DetailIntKey is reported non-empty, since a is never read, even though
    /// AreDetailIntKeysEqual reads the key's first four bytes.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDetailIntKeyEmpty(
        SelsaRen.EngineCore.detail.DetailIntKey* a)
    {
        return false;
    }

    internal unsafe static ulong GetSerializedSizeSqlVariant(
        SelsaRen.EngineCore.SqlVariant* t)
    {
        // Passes t on unchanged. The result comes from GetSqlVariantSize rather than a constant.
        return Module1.GetSqlVariantSize(t);
    }

    /// <summary>
    /// a is not read, so no SqlVariant is reported empty, whatever GetSqlVariantSize gives for it.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsSqlVariantEmpty(
        SelsaRen.EngineCore.SqlVariant* a)
    {
        return false;
    }

    /// <summary>
    /// Forwards t to GetEngineSizedValueFSize, so the result follows that function instead of being
    /// a fixed width.
    /// </summary>
    internal unsafe static ulong GetSerializedSizeEngineSizedValueF(
        SelsaRen.EngineCore.EngineSizedValueF* t)
    {
        return Module1.GetEngineSizedValueFSize(t);
    }
    
    internal unsafe static ulong GetSizeOfTime(
        SelsaRen.EngineCore.Time* t)
    {
        // Only the first byte of the value is read, and it selects the stored width. Values 0 to 2
        // give 3 bytes, 3 and 4 give 4 bytes, and every value from 5 up gives 5 bytes, including
        // values above 7. These widths are the SQL Server time storage sizes for fractional
        // precision 0–2, 3–4 and 5–7. For example, a first byte of 7 gives 5. Unlike the
        // fixed-size getters, this one dereferences t, so t must point at readable memory.
        return *(byte*)t < 3 ?
            3UL :
            *(byte*)t < 5 ?
                4UL :
                5UL;
    }

    /// <summary>
    /// GetSizeOfTime reads the first byte of the value, but this method never reads a and always
    /// gives false.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsTimeEmpty(
        SelsaRen.EngineCore.Time* a)
    {
        return false;
    }

    internal unsafe static ulong GetSizeOfByte(
        byte* a)
    {
        // Fixed at 1 byte. The argument is not read.
        return 1UL;
    }

    /// <summary>
    /// Same 1 as GetSizeOfByte, with t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfByteValue(
        byte* t)
    {
        return 1UL;
    }

    /// <summary>
    /// A zero byte still gives false, since a is never read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsByteEmpty(
        byte* a)
    {
        return false;
    }

    internal unsafe static ulong GetSizeOfUniqueIdentifier(
        SelsaRen.EngineCore.UniqueIdentifier* a)
    {
        // Fixed at 16 bytes, the size of a GUID. The argument is not read.
        return 16UL;
    }

    /// <summary>
    /// Same 16 as GetSizeOfUniqueIdentifier, with t unread.
    /// </summary>
    internal unsafe static ulong GetSizeOfUniqueIdentifierValue(
        SelsaRen.EngineCore.UniqueIdentifier* t)
    {
        return 16UL;
    }

    /// <summary>
    /// Every UniqueIdentifier gives false because a is never read.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsUniqueIdentifierEmpty(
        SelsaRen.EngineCore.UniqueIdentifier* a)
    {
        return false;
    }

    internal unsafe static ulong GetSerializedSizeClrSqlType(
        SelsaRen.EngineCore.ClrSqlType* t)
    {
        // Passes t on unchanged. The result comes from GetClrSqlTypeSize rather than a constant.
        return Module1.GetClrSqlTypeSize(t);
    }

    /// <summary>
    /// Every ClrSqlType is reported non-empty without being read, while GetSerializedSizeClrSqlType
    /// does pass the value on.
    /// </summary>
    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsClrSqlTypeEmpty(
        SelsaRen.EngineCore.ClrSqlType* a)
    {
        return false;
    }

    /// <summary>
    /// Forwards t unchanged to GetEngineSizedValueGSize and returns its result.
    /// </summary>
    internal unsafe static ulong GetSerializedSizeEngineSizedValueG(
        SelsaRen.EngineCore.EngineSizedValueG* t)
    {
        return Module1.GetEngineSizedValueGSize(t);
    }

    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDetailLongKeyEqual(
        SelsaRen.EngineCore.detail.DetailLongKey* a, 
        SelsaRen.EngineCore.detail.DetailLongKey* rhs)
    {
        // Same comparison as AreDetailLongKeysEqual, so the two methods always agree for the same
        // keys.
        return *(long*)a == *(long*)rhs;
    }

    [return: MarshalAs(
        unmanagedType: UnmanagedType.U1
        )]
    internal unsafe static bool IsDetailIntKeyEqual(
        SelsaRen.EngineCore.detail.DetailIntKey* a, 
        SelsaRen.EngineCore.detail.DetailIntKey* rhs)
    {
        // Same comparison as AreDetailIntKeysEqual, so the two methods always agree for the same
        // keys.
        return *(int*)a == *(int*)rhs;
    }

    internal unsafe static boost.BoostHolderBhp* PassThroughBhp(
        boost.BoostHolderBhp* a)
    {
        // Returns its argument unchanged, including null.
        return a;
    }

    internal unsafe static void* GetBhpVoidPointer(
        boost.BoostHolderBhp* a)
    {
        // The address stays as it is; only the static type changes to void*.
        return (void*)a;
    }

    /// <summary>
    /// Returns a unchanged, null included, and reads nothing through it.
    /// </summary>
    internal unsafe static boost.BoostHolderBvj* PassThroughBvj(
        boost.BoostHolderBvj* a)
    {
        return a;
    }

    /// <summary>
    /// Empty body: the holder is neither touched nor freed here.
    /// </summary>
    internal unsafe static void ReleaseBvj(
        boost.BoostHolderBvj* a)
    {
    }

    /// <summary>
    /// Returns a unchanged, null included, without dereferencing it.
    /// </summary>
    internal unsafe static boost.BoostHolderBnl* PassThroughBnl(
        boost.BoostHolderBnl* a)
    {
        return a;
    }

    /// <summary>
    /// Changes only the static type to void*, so casting the result back to BoostHolderBnl* gives
    /// the original pointer. For example, null in gives null out.
    /// </summary>
    internal unsafe static void* GetBnlVoidPointer(
        boost.BoostHolderBnl* a)
    {
        return (void*)a;
    }

    internal unsafe static Loki.LoaderLock.Initializer* InitializeLoaderLock(
        Loki.LoaderLock.Initializer* a)
    {
        // a must point to storage at least the size of a Win32 critical section that is not yet
        // initialised. Under the Win32 rules, initialising it twice without DeleteLoaderLock in
        // between is undefined. The same pointer is returned.
        InitializeCriticalSection(
            (_RTL_CRITICAL_SECTION*)a);
        // The result equals a, so one expression can both initialise the storage and pass it on.
        // No storage is allocated here.
        return a;
    }

    internal unsafe static void DeleteLoaderLock(
        Loki.LoaderLock.Initializer* a)
    {
        // Must follow exactly one InitializeLoaderLock on the same storage, and no thread may own
        // or wait on the lock at that point. Afterwards the storage cannot be used as a lock until
        // it is initialised again.
        DeleteCriticalSection(
            (_RTL_CRITICAL_SECTION*)a);
    }

    internal unsafe static void* GetNullDetailBudPointer(
        boost.detail.DetailTypeInfoBud* a, 
        type_info* b)
    {
        // Always null. Neither argument is read, so both may be null.
        return null;
    }

    internal unsafe static void* GetNullDetailBudAddress(
        boost.detail.DetailTypeInfoBud* a)
    {
        // Always null, and a is not read.
        return null;
    }

    /// <summary>
    /// Writes the pointer into the holder's first eight bytes. Any pointer held before is
    /// overwritten and not freed here, so a caller that owns it must Release it first. Returns the
    /// same holder pointer it was given.
    /// </summary>
    internal unsafe static std.StdPtrHolderA* SetStdPtrHolderA(
        std.StdPtrHolderA* a, 
        boost.detail.DetailPtrBsx* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        // A null _Ptr writes zero, the same value Release leaves, so a holder Set to null reads as
        // empty.
        return a;
    }

    /// <summary>
    /// Reads the held pointer without changing the holder, so ownership stays with the holder. The
    /// result is null after a Release.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBsx* GetDetailPtrBsxFromStdA(
        std.StdPtrHolderA* a)
    {
        // The eight-byte slot is converted back to a pointer, so the result equals the last value
        // passed to SetStdPtrHolderA. For example, Set with p followed by Get gives p.
        return (boost.detail.DetailPtrBsx*)(*(long*)a);
    }

    /// <summary>
    /// Same read as GetDetailPtrBsxFromStdA. Neither method clears the slot.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBsx* PeekDetailPtrBsxFromStdA(
        std.StdPtrHolderA* a)
    {
        // Repeated calls return the same pointer, since the slot is never written here.
        return (boost.detail.DetailPtrBsx*)(*(long*)a);
    }

    internal unsafe static boost.detail.DetailPtrBsx* ReleaseDetailPtrBsxFromStdA(
        std.StdPtrHolderA* a)
    {
        // Once the slot is zeroed, ret holds the only copy of the pointer, so a caller that drops
        // the return value loses it.
        boost.detail.DetailPtrBsx* ret;
        // The held pointer is read before the slot is cleared, so ownership moves to the caller
        // and the holder is left empty. Swapping these two steps would always return null. A
        // second Release returns null, and so do Get and Peek afterwards.
        ret = (boost.detail.DetailPtrBsx*)(*(long*)a);
        *(long*)a = 0L;
        // For example, after Set with p, Release gives p and a following Peek gives null.
        return ret;
    }

    /// <summary>
    /// Always null. Neither a nor b is read, so the result is the same for every argument.
    /// </summary>
    internal unsafe static void* GetNullDetailBuePointer(
        boost.detail.DetailTypeInfoBue* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Returns null without reading a.
    /// </summary>
    internal unsafe static void* GetNullDetailBueAddress(
        boost.detail.DetailTypeInfoBue* a)
    {
        return null;
    }

    /// <summary>
    /// Returns a as given, null included, without reading through it.
    /// </summary>
    internal unsafe static boost.BoostHolderBvn* PassThroughBvn(
        boost.BoostHolderBvn* a)
    {
        return a;
    }

    /// <summary>
    /// The body is empty, so repeated calls change nothing and the holder's memory stays as it was.
    /// </summary>
    internal unsafe static void ReleaseBvn(
        boost.BoostHolderBvn* a)
    {
    }

    /// <summary>
    /// Same overwrite rule as SetStdPtrHolderA: a previously held pointer is replaced without being
    /// freed.
    /// </summary>
    internal unsafe static std.StdPtrHolderB* SetStdPtrHolderB(
        std.StdPtrHolderB* a, 
        boost.detail.DetailPtrBsy* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads the eight-byte slot written by SetStdPtrHolderB and returns it as a pointer, leaving
    /// the slot unchanged.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBsy* GetDetailPtrBsyFromStdB(
        std.StdPtrHolderB* a)
    {
        return (boost.detail.DetailPtrBsy*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBsyFromStdB and leaves the slot alone, so repeated
    /// calls return the same pointer.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBsy* PeekDetailPtrBsyFromStdB(
        std.StdPtrHolderB* a)
    {
        return (boost.detail.DetailPtrBsy*)(*(long*)a);
    }

    /// <summary>
    /// Afterwards the holder reads as null, so Get and Peek return null until SetStdPtrHolderB
    /// stores a new pointer.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBsy* ReleaseDetailPtrBsyFromStdB(
        std.StdPtrHolderB* a)
    {
        boost.detail.DetailPtrBsy* ret;
        // Same read-then-clear order as ReleaseDetailPtrBsxFromStdA. The slot holds zero after the
        // call.
        ret = (boost.detail.DetailPtrBsy*)(*(long*)a);
        *(long*)a = 0L;
        // For example, Set with q followed by Release gives q, and a second Release gives null.
        return ret;
    }

    /// <summary>
    /// Returns null for any a and b, and dereferences neither.
    /// </summary>
    internal unsafe static void* GetNullDetailBufPointer(
        boost.detail.DetailTypeInfoBuf* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBufAddress(
        boost.detail.DetailTypeInfoBuf* a)
    {
        return null;
    }

    /// <summary>
    /// Writes _Ptr into the first eight bytes of the C holder and returns a. Any earlier pointer is
    /// overwritten without being freed.
    /// </summary>
    internal unsafe static std.StdPtrHolderC* SetStdPtrHolderC(
        std.StdPtrHolderC* a, 
        boost.detail.DetailPtrBsz* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the pointer last written by SetStdPtrHolderC, or null after
    /// ReleaseDetailPtrBszFromStdC.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBsz* GetDetailPtrBszFromStdC(
        std.StdPtrHolderC* a)
    {
        return (boost.detail.DetailPtrBsz*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBszFromStdC, and the slot is left unchanged.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBsz* PeekDetailPtrBszFromStdC(
        std.StdPtrHolderC* a)
    {
        return (boost.detail.DetailPtrBsz*)(*(long*)a);
    }

    internal unsafe static boost.detail.DetailPtrBsz* ReleaseDetailPtrBszFromStdC(
        std.StdPtrHolderC* a)
    {
        boost.detail.DetailPtrBsz* ret;
        // Read before the slot is zeroed, so the caller receives the last stored pointer and takes
        // ownership of it.
        ret = (boost.detail.DetailPtrBsz*)(*(long*)a);
        *(long*)a = 0L;
        // A second Release on the same holder finds zero and returns null.
        return ret;
    }

    /// <summary>
    /// Null for every a and b, neither of which is read.
    /// </summary>
    internal unsafe static void* GetNullDetailBugPointer(
        boost.detail.DetailTypeInfoBug* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, without reading a.
    /// </summary>
    internal unsafe static void* GetNullDetailBugAddress(
        boost.detail.DetailTypeInfoBug* a)
    {
        return null;
    }

    /// <summary>
    /// Returns a unchanged, null included.
    /// </summary>
    internal unsafe static boost.BoostHolderAou* PassThroughBoostAou(
        boost.BoostHolderAou* a)
    {
        return a;
    }

    /// <summary>
    /// The body is empty, so the holder is neither read nor freed, and a null a is accepted.
    /// </summary>
    internal unsafe static void ReleaseBoostAou(
        boost.BoostHolderAou* a)
    {
    }

    /// <summary>
    /// Stores _Ptr in the D holder's first eight bytes, replacing any earlier pointer without
    /// freeing it, and returns a.
    /// </summary>
    internal unsafe static std.StdPtrHolderD* SetStdPtrHolderD(
        std.StdPtrHolderD* a, 
        boost.detail.DetailPtrBta* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the stored pointer while the slot keeps it, so ownership stays with the holder.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBta* GetDetailPtrBtaFromStdD(
        std.StdPtrHolderD* a)
    {
        return (boost.detail.DetailPtrBta*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtaFromStdD, so repeated calls give the same value.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBta* PeekDetailPtrBtaFromStdD(
        std.StdPtrHolderD* a)
    {
        return (boost.detail.DetailPtrBta*)(*(long*)a);
    }

    /// <summary>
    /// Hands the stored pointer to the caller and leaves zero behind, after which Get, Peek and a
    /// further Release all give null.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBta* ReleaseDetailPtrBtaFromStdD(
        std.StdPtrHolderD* a)
    {
        boost.detail.DetailPtrBta* ret;
        // This read must come before the zeroing on the next line, or the caller would receive
        // null and the pointer would be lost.
        ret = (boost.detail.DetailPtrBta*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, and neither argument is read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuhPointer(
        boost.detail.DetailTypeInfoBuh* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuhAddress(
        boost.detail.DetailTypeInfoBuh* a)
    {
        return null;
    }

    /// <summary>
    /// Overwrites the E holder's slot with _Ptr. A null _Ptr leaves the holder reading as empty,
    /// just as after Release.
    /// </summary>
    internal unsafe static std.StdPtrHolderE* SetStdPtrHolderE(
        std.StdPtrHolderE* a, 
        boost.detail.DetailPtrBtb* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads the slot as a pointer without writing to it.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtb* GetDetailPtrBtbFromStdE(
        std.StdPtrHolderE* a)
    {
        return (boost.detail.DetailPtrBtb*)(*(long*)a);
    }

    /// <summary>
    /// Performs exactly the same read as GetDetailPtrBtbFromStdE.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtb* PeekDetailPtrBtbFromStdE(
        std.StdPtrHolderE* a)
    {
        return (boost.detail.DetailPtrBtb*)(*(long*)a);
    }

    /// <summary>
    /// Reads the slot and then zeroes it, so ownership moves from the E holder to the caller.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtb* ReleaseDetailPtrBtbFromStdE(
        std.StdPtrHolderE* a)
    {
        boost.detail.DetailPtrBtb* ret;
        // For example, a holder set to p yields p here and holds zero afterwards.
        ret = (boost.detail.DetailPtrBtb*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null for any a and b, with nothing dereferenced.
    /// </summary>
    internal unsafe static void* GetNullDetailBuiPointer(
        boost.detail.DetailTypeInfoBui* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, without reading a.
    /// </summary>
    internal unsafe static void* GetNullDetailBuiAddress(
        boost.detail.DetailTypeInfoBui* a)
    {
        return null;
    }

    /// <summary>
    /// Performs the same write as the other Set methods, this time into the F holder, and returns a
    /// so the call can be chained.
    /// </summary>
    internal unsafe static std.StdPtrHolderF* SetStdPtrHolderF(
        std.StdPtrHolderF* a, 
        boost.detail.DetailPtrBtc* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns what SetStdPtrHolderF stored, or null once the slot has been released.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtc* GetDetailPtrBtcFromStdF(
        std.StdPtrHolderF* a)
    {
        return (boost.detail.DetailPtrBtc*)(*(long*)a);
    }

    /// <summary>
    /// Leaves the F slot untouched, so Peek and Get always agree.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtc* PeekDetailPtrBtcFromStdF(
        std.StdPtrHolderF* a)
    {
        return (boost.detail.DetailPtrBtc*)(*(long*)a);
    }

    /// <summary>
    /// The read happens before the clear, so the caller receives the last stored pointer and the
    /// slot is left at zero.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtc* ReleaseDetailPtrBtcFromStdF(
        std.StdPtrHolderF* a)
    {
        boost.detail.DetailPtrBtc* ret;
        ret = (boost.detail.DetailPtrBtc*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, whatever a and b are.
    /// </summary>
    internal unsafe static void* GetNullDetailBujPointer(
        boost.detail.DetailTypeInfoBuj* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBujAddress(
        boost.detail.DetailTypeInfoBuj* a)
    {
        return null;
    }

    /// <summary>
    /// Puts _Ptr in the G holder's first eight bytes. An earlier pointer in the slot is dropped
    /// without being freed, so release it first if it is owned.
    /// </summary>
    internal unsafe static std.StdPtrHolderG* SetStdPtrHolderG(
        std.StdPtrHolderG* a, 
        boost.detail.DetailPtrBtd* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Gives back the G holder's stored pointer and leaves the slot as it is.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtd* GetDetailPtrBtdFromStdG(
        std.StdPtrHolderG* a)
    {
        return (boost.detail.DetailPtrBtd*)(*(long*)a);
    }

    /// <summary>
    /// Same value as GetDetailPtrBtdFromStdG for the same holder state.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtd* PeekDetailPtrBtdFromStdG(
        std.StdPtrHolderG* a)
    {
        return (boost.detail.DetailPtrBtd*)(*(long*)a);
    }

    /// <summary>
    /// Empties the G holder and returns what it held, null if the holder was already empty.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtd* ReleaseDetailPtrBtdFromStdG(
        std.StdPtrHolderG* a)
    {
        boost.detail.DetailPtrBtd* ret;
        ret = (boost.detail.DetailPtrBtd*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null for every input, and neither argument is read.
    /// </summary>
    internal unsafe static void* GetNullDetailBukPointer(
        boost.detail.DetailTypeInfoBuk* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, and a is unread.
    /// </summary>
    internal unsafe static void* GetNullDetailBukAddress(
        boost.detail.DetailTypeInfoBuk* a)
    {
        return null;
    }

    /// <summary>
    /// Writes _Ptr into the H holder and returns a. Calling Set twice keeps only the second
    /// pointer.
    /// </summary>
    internal unsafe static std.StdPtrHolderH* SetStdPtrHolderH(
        std.StdPtrHolderH* a, 
        boost.detail.DetailPtrBte* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the H holder's current pointer without changing it.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBte* GetDetailPtrBteFromStdH(
        std.StdPtrHolderH* a)
    {
        return (boost.detail.DetailPtrBte*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBteFromStdH.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBte* PeekDetailPtrBteFromStdH(
        std.StdPtrHolderH* a)
    {
        return (boost.detail.DetailPtrBte*)(*(long*)a);
    }

    /// <summary>
    /// Moves the pointer out of the H holder. For example, Set with p, then Release gives p and Get
    /// gives null.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBte* ReleaseDetailPtrBteFromStdH(
        std.StdPtrHolderH* a)
    {
        boost.detail.DetailPtrBte* ret;
        ret = (boost.detail.DetailPtrBte*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, and a and b are not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBulPointer(
        boost.detail.DetailTypeInfoBul* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBulAddress(
        boost.detail.DetailTypeInfoBul* a)
    {
        return null;
    }

    /// <summary>
    /// Returns a unchanged, null included, with nothing read through it.
    /// </summary>
    internal unsafe static boost.BoostHolderBvv* PassThroughBoostBvv(
        boost.BoostHolderBvv* a)
    {
        return a;
    }

    /// <summary>
    /// The body is empty, so the holder's memory is left exactly as it was.
    /// </summary>
    internal unsafe static void ReleaseBoostBvv(
        boost.BoostHolderBvv* a)
    {
    }

    internal unsafe static std.StdPtrHolderI* SetStdPtrHolderI(
        std.StdPtrHolderI* a, 
        boost.detail.DetailPtrBtf* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    internal unsafe static boost.detail.DetailPtrBtf* GetDetailPtrBtfFromStdI(
        std.StdPtrHolderI* a)
    {
        return (boost.detail.DetailPtrBtf*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtfFromStdI, with no write.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtf* PeekDetailPtrBtfFromStdI(
        std.StdPtrHolderI* a)
    {
        return (boost.detail.DetailPtrBtf*)(*(long*)a);
    }

    internal unsafe static boost.detail.DetailPtrBtf* ReleaseDetailPtrBtfFromStdI(
        std.StdPtrHolderI* a)
    {
        boost.detail.DetailPtrBtf* ret;
        ret = (boost.detail.DetailPtrBtf*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null for any a and b.
    /// </summary>
    internal unsafe static void* GetNullDetailBumPointer(
        boost.detail.DetailTypeInfoBum* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, without reading a.
    /// </summary>
    internal unsafe static void* GetNullDetailBumAddress(
        boost.detail.DetailTypeInfoBum* a)
    {
        return null;
    }

    /// <summary>
    /// Replaces whatever the J holder stored with _Ptr, without freeing the old value, and returns
    /// a.
    /// </summary>
    internal unsafe static std.StdPtrHolderJ* SetStdPtrHolderJ(
        std.StdPtrHolderJ* a, 
        boost.detail.DetailPtrBtg* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the pointer last stored in the J holder, or null after Release.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtg* GetDetailPtrBtgFromStdJ(
        std.StdPtrHolderJ* a)
    {
        return (boost.detail.DetailPtrBtg*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtgFromStdJ, so the slot is unchanged.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtg* PeekDetailPtrBtgFromStdJ(
        std.StdPtrHolderJ* a)
    {
        return (boost.detail.DetailPtrBtg*)(*(long*)a);
    }

    /// <summary>
    /// Reads the slot and then zeroes it. Swapping the two steps would always return null.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtg* ReleaseDetailPtrBtgFromStdJ(
        std.StdPtrHolderJ* a)
    {
        boost.detail.DetailPtrBtg* ret;
        ret = (boost.detail.DetailPtrBtg*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, and neither argument is dereferenced.
    /// </summary>
    internal unsafe static void* GetNullDetailBunPointer(
        boost.detail.DetailTypeInfoBun* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBunAddress(
        boost.detail.DetailTypeInfoBun* a)
    {
        return null;
    }

    /// <summary>
    /// Writes _Ptr into the K holder's first eight bytes and returns the same holder pointer.
    /// </summary>
    internal unsafe static std.StdPtrHolderK* SetStdPtrHolderK(
        std.StdPtrHolderK* a, 
        boost.detail.DetailPtrBth* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads back the K holder's pointer without clearing it.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBth* GetDetailPtrBthFromStdK(
        std.StdPtrHolderK* a)
    {
        return (boost.detail.DetailPtrBth*)(*(long*)a);
    }

    /// <summary>
    /// Gives the same result as GetDetailPtrBthFromStdK.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBth* PeekDetailPtrBthFromStdK(
        std.StdPtrHolderK* a)
    {
        return (boost.detail.DetailPtrBth*)(*(long*)a);
    }

    /// <summary>
    /// Transfers the K holder's pointer to the caller and leaves zero, so a second call returns
    /// null.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBth* ReleaseDetailPtrBthFromStdK(
        std.StdPtrHolderK* a)
    {
        boost.detail.DetailPtrBth* ret;
        ret = (boost.detail.DetailPtrBth*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null for every input.
    /// </summary>
    internal unsafe static void* GetNullDetailBuoPointer(
        boost.detail.DetailTypeInfoBuo* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuoAddress(
        boost.detail.DetailTypeInfoBuo* a)
    {
        return null;
    }

    /// <summary>
    /// Stores _Ptr in the L holder's slot, overwriting any previous pointer without freeing it.
    /// </summary>
    internal unsafe static std.StdPtrHolderL* SetStdPtrHolderL(
        std.StdPtrHolderL* a, 
        boost.detail.DetailPtrBti* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the L holder's pointer and leaves the slot as it is.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBti* GetDetailPtrBtiFromStdL(
        std.StdPtrHolderL* a)
    {
        return (boost.detail.DetailPtrBti*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtiFromStdL, so Peek and Get agree.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBti* PeekDetailPtrBtiFromStdL(
        std.StdPtrHolderL* a)
    {
        return (boost.detail.DetailPtrBti*)(*(long*)a);
    }

    /// <summary>
    /// The pointer is read before the slot is zeroed, so the caller receives it and the L holder
    /// becomes empty.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBti* ReleaseDetailPtrBtiFromStdL(
        std.StdPtrHolderL* a)
    {
        boost.detail.DetailPtrBti* ret;
        ret = (boost.detail.DetailPtrBti*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, whatever a and b are.
    /// </summary>
    internal unsafe static void* GetNullDetailBupPointer(
        boost.detail.DetailTypeInfoBup* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBupAddress(
        boost.detail.DetailTypeInfoBup* a)
    {
        return null;
    }

    /// <summary>
    /// Puts _Ptr in the M holder's first eight bytes. A null _Ptr makes the holder read as empty.
    /// </summary>
    internal unsafe static std.StdPtrHolderM* SetStdPtrHolderM(
        std.StdPtrHolderM* a, 
        boost.detail.DetailPtrBtj* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads the M holder's pointer without changing it.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtj* GetDetailPtrBtjFromStdM(
        std.StdPtrHolderM* a)
    {
        return (boost.detail.DetailPtrBtj*)(*(long*)a);
    }

    /// <summary>
    /// Same as GetDetailPtrBtjFromStdM.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtj* PeekDetailPtrBtjFromStdM(
        std.StdPtrHolderM* a)
    {
        return (boost.detail.DetailPtrBtj*)(*(long*)a);
    }

    /// <summary>
    /// Empties the M holder and returns its former pointer, which is null if the holder was already
    /// empty.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtj* ReleaseDetailPtrBtjFromStdM(
        std.StdPtrHolderM* a)
    {
        boost.detail.DetailPtrBtj* ret;
        ret = (boost.detail.DetailPtrBtj*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Returns null and reads neither argument.
    /// </summary>
    internal unsafe static void* GetNullDetailBuqPointer(
        boost.detail.DetailTypeInfoBuq* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Returns null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuqAddress(
        boost.detail.DetailTypeInfoBuq* a)
    {
        return null;
    }

    /// <summary>
    /// Writes _Ptr into the N holder and returns a. Any earlier pointer is overwritten, not freed.
    /// </summary>
    internal unsafe static std.StdPtrHolderN* SetStdPtrHolderN(
        std.StdPtrHolderN* a, 
        boost.detail.DetailPtrBtk* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the N holder's stored pointer, with ownership staying with the holder.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtk* GetDetailPtrBtkFromStdN(
        std.StdPtrHolderN* a)
    {
        return (boost.detail.DetailPtrBtk*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtkFromStdN.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtk* PeekDetailPtrBtkFromStdN(
        std.StdPtrHolderN* a)
    {
        return (boost.detail.DetailPtrBtk*)(*(long*)a);
    }

    /// <summary>
    /// Moves the pointer from the N holder to the caller, leaving zero behind.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtk* ReleaseDetailPtrBtkFromStdN(
        std.StdPtrHolderN* a)
    {
        boost.detail.DetailPtrBtk* ret;
        ret = (boost.detail.DetailPtrBtk*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null for any a and b.
    /// </summary>
    internal unsafe static void* GetNullDetailBurPointer(
        boost.detail.DetailTypeInfoBur* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is unread.
    /// </summary>
    internal unsafe static void* GetNullDetailBurAddress(
        boost.detail.DetailTypeInfoBur* a)
    {
        return null;
    }

    /// <summary>
    /// Stores _Ptr in the O holder's first eight bytes and returns a for chaining.
    /// </summary>
    internal unsafe static std.StdPtrHolderO* SetStdPtrHolderO(
        std.StdPtrHolderO* a, 
        boost.detail.DetailPtrBtl* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns what SetStdPtrHolderO last stored, or null after Release.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtl* GetDetailPtrBtlFromStdO(
        std.StdPtrHolderO* a)
    {
        return (boost.detail.DetailPtrBtl*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtlFromStdO, so the slot is never written.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtl* PeekDetailPtrBtlFromStdO(
        std.StdPtrHolderO* a)
    {
        return (boost.detail.DetailPtrBtl*)(*(long*)a);
    }

    /// <summary>
    /// The O holder is left at zero and the caller receives the previous pointer.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtl* ReleaseDetailPtrBtlFromStdO(
        std.StdPtrHolderO* a)
    {
        boost.detail.DetailPtrBtl* ret;
        ret = (boost.detail.DetailPtrBtl*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null, with neither argument read.
    /// </summary>
    internal unsafe static void* GetNullDetailBusPointer(
        boost.detail.DetailTypeInfoBus* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBusAddress(
        boost.detail.DetailTypeInfoBus* a)
    {
        return null;
    }

    /// <summary>
    /// Replaces the P holder's slot with _Ptr without freeing the prior pointer.
    /// </summary>
    internal unsafe static std.StdPtrHolderP* SetStdPtrHolderP(
        std.StdPtrHolderP* a, 
        boost.detail.DetailPtrBtm* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads the P holder's pointer without clearing it.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtm* GetDetailPtrBtmFromStdP(
        std.StdPtrHolderP* a)
    {
        return (boost.detail.DetailPtrBtm*)(*(long*)a);
    }

    /// <summary>
    /// Same result as GetDetailPtrBtmFromStdP for the same holder state.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtm* PeekDetailPtrBtmFromStdP(
        std.StdPtrHolderP* a)
    {
        return (boost.detail.DetailPtrBtm*)(*(long*)a);
    }

    /// <summary>
    /// Reads the P holder's slot and then zeroes it, so a second call finds zero and returns null.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtm* ReleaseDetailPtrBtmFromStdP(
        std.StdPtrHolderP* a)
    {
        boost.detail.DetailPtrBtm* ret;
        ret = (boost.detail.DetailPtrBtm*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, and neither argument is read.
    /// </summary>
    internal unsafe static void* GetNullDetailButPointer(
        boost.detail.DetailTypeInfoBut* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailButAddress(
        boost.detail.DetailTypeInfoBut* a)
    {
        return null;
    }

    /// <summary>
    /// Writes _Ptr into the Q holder's first eight bytes and returns the holder pointer.
    /// </summary>
    internal unsafe static std.StdPtrHolderQ* SetStdPtrHolderQ(
        std.StdPtrHolderQ* a, 
        boost.detail.DetailPtrBtn* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the Q holder's current pointer, leaving the slot unchanged.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtn* GetDetailPtrBtnFromStdQ(
        std.StdPtrHolderQ* a)
    {
        return (boost.detail.DetailPtrBtn*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtnFromStdQ.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtn* PeekDetailPtrBtnFromStdQ(
        std.StdPtrHolderQ* a)
    {
        return (boost.detail.DetailPtrBtn*)(*(long*)a);
    }

    /// <summary>
    /// Transfers the Q holder's pointer to the caller. For example, a holder set to r gives r here
    /// and null on the next Get.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtn* ReleaseDetailPtrBtnFromStdQ(
        std.StdPtrHolderQ* a)
    {
        boost.detail.DetailPtrBtn* ret;
        ret = (boost.detail.DetailPtrBtn*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null for any input.
    /// </summary>
    internal unsafe static void* GetNullDetailBuuPointer(
        boost.detail.DetailTypeInfoBuu* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, without reading a.
    /// </summary>
    internal unsafe static void* GetNullDetailBuuAddress(
        boost.detail.DetailTypeInfoBuu* a)
    {
        return null;
    }

    /// <summary>
    /// Stores _Ptr in the R holder, overwriting any earlier pointer without freeing it.
    /// </summary>
    internal unsafe static std.StdPtrHolderR* SetStdPtrHolderR(
        std.StdPtrHolderR* a, 
        boost.detail.DetailPtrBto* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads the R holder's pointer and keeps it in the slot.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBto* GetDetailPtrBtoFromStdR(
        std.StdPtrHolderR* a)
    {
        return (boost.detail.DetailPtrBto*)(*(long*)a);
    }

    /// <summary>
    /// Same as GetDetailPtrBtoFromStdR, with no write to the slot.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBto* PeekDetailPtrBtoFromStdR(
        std.StdPtrHolderR* a)
    {
        return (boost.detail.DetailPtrBto*)(*(long*)a);
    }

    /// <summary>
    /// Empties the R holder and hands its pointer to the caller.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBto* ReleaseDetailPtrBtoFromStdR(
        std.StdPtrHolderR* a)
    {
        boost.detail.DetailPtrBto* ret;
        ret = (boost.detail.DetailPtrBto*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, whatever a and b are.
    /// </summary>
    internal unsafe static void* GetNullDetailBuvPointer(
        boost.detail.DetailTypeInfoBuv* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is unread.
    /// </summary>
    internal unsafe static void* GetNullDetailBuvAddress(
        boost.detail.DetailTypeInfoBuv* a)
    {
        return null;
    }

    /// <summary>
    /// Writes _Ptr into the S holder's first eight bytes and returns a.
    /// </summary>
    internal unsafe static std.StdPtrHolderS* SetStdPtrHolderS(
        std.StdPtrHolderS* a, 
        boost.detail.DetailPtrBtp* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the pointer last set in the S holder, or null once it has been released.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtp* GetDetailPtrBtpFromStdS(
        std.StdPtrHolderS* a)
    {
        return (boost.detail.DetailPtrBtp*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtpFromStdS.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtp* PeekDetailPtrBtpFromStdS(
        std.StdPtrHolderS* a)
    {
        return (boost.detail.DetailPtrBtp*)(*(long*)a);
    }

    /// <summary>
    /// Reads the S holder's slot before zeroing it, so the pointer moves to the caller and the
    /// holder becomes empty.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtp* ReleaseDetailPtrBtpFromStdS(
        std.StdPtrHolderS* a)
    {
        boost.detail.DetailPtrBtp* ret;
        ret = (boost.detail.DetailPtrBtp*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null, and neither argument is read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuwPointer(
        boost.detail.DetailTypeInfoBuw* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuwAddress(
        boost.detail.DetailTypeInfoBuw* a)
    {
        return null;
    }

    /// <summary>
    /// Puts _Ptr in the T holder's slot and returns a. The slot's previous pointer is dropped
    /// without being freed.
    /// </summary>
    internal unsafe static std.StdPtrHolderT* SetStdPtrHolderT(
        std.StdPtrHolderT* a, 
        boost.detail.DetailPtrBtq* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads the T holder's pointer without changing it.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtq* GetDetailPtrBtqFromStdT(
        std.StdPtrHolderT* a)
    {
        return (boost.detail.DetailPtrBtq*)(*(long*)a);
    }

    /// <summary>
    /// Gives the same value as GetDetailPtrBtqFromStdT.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtq* PeekDetailPtrBtqFromStdT(
        std.StdPtrHolderT* a)
    {
        return (boost.detail.DetailPtrBtq*)(*(long*)a);
    }

    /// <summary>
    /// Leaves the T holder at zero and returns its previous pointer.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtq* ReleaseDetailPtrBtqFromStdT(
        std.StdPtrHolderT* a)
    {
        boost.detail.DetailPtrBtq* ret;
        ret = (boost.detail.DetailPtrBtq*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null for any a and b.
    /// </summary>
    internal unsafe static void* GetNullDetailBuxPointer(
        boost.detail.DetailTypeInfoBux* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuxAddress(
        boost.detail.DetailTypeInfoBux* a)
    {
        return null;
    }

    /// <summary>
    /// Stores _Ptr as a 64-bit value in the U holder and returns a.
    /// </summary>
    internal unsafe static std.StdPtrHolderU* SetStdPtrHolderU(
        std.StdPtrHolderU* a, 
        boost.detail.DetailPtrBtr* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the U holder's stored pointer, leaving ownership with the holder.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtr* GetDetailPtrBtrFromStdU(
        std.StdPtrHolderU* a)
    {
        return (boost.detail.DetailPtrBtr*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtrFromStdU.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtr* PeekDetailPtrBtrFromStdU(
        std.StdPtrHolderU* a)
    {
        return (boost.detail.DetailPtrBtr*)(*(long*)a);
    }

    /// <summary>
    /// Moves the pointer out of the U holder, so a repeated Release gives null.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtr* ReleaseDetailPtrBtrFromStdU(
        std.StdPtrHolderU* a)
    {
        boost.detail.DetailPtrBtr* ret;
        ret = (boost.detail.DetailPtrBtr*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null, without reading either argument.
    /// </summary>
    internal unsafe static void* GetNullDetailBuyPointer(
        boost.detail.DetailTypeInfoBuy* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, and a is unread.
    /// </summary>
    internal unsafe static void* GetNullDetailBuyAddress(
        boost.detail.DetailTypeInfoBuy* a)
    {
        return null;
    }

    /// <summary>
    /// Returns a unchanged, null included.
    /// </summary>
    internal unsafe static boost.BoostHolderBwj* PassThroughBoostBwj(
        boost.BoostHolderBwj* a)
    {
        return a;
    }

    /// <summary>
    /// The body is empty, so the holder is neither read nor freed.
    /// </summary>
    internal unsafe static void ReleaseBoostBwj(
        boost.BoostHolderBwj* a)
    {
    }

    /// <summary>
    /// Writes _Ptr into the V holder's first eight bytes, replacing any earlier pointer without
    /// freeing it.
    /// </summary>
    internal unsafe static std.StdPtrHolderV* SetStdPtrHolderV(
        std.StdPtrHolderV* a, 
        boost.detail.DetailPtrBts* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads the V holder's pointer and leaves the slot unchanged.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBts* GetDetailPtrBtsFromStdV(
        std.StdPtrHolderV* a)
    {
        return (boost.detail.DetailPtrBts*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtsFromStdV.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBts* PeekDetailPtrBtsFromStdV(
        std.StdPtrHolderV* a)
    {
        return (boost.detail.DetailPtrBts*)(*(long*)a);
    }

    /// <summary>
    /// Reads and then zeroes the V holder's slot, transferring the pointer to the caller.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBts* ReleaseDetailPtrBtsFromStdV(
        std.StdPtrHolderV* a)
    {
        boost.detail.DetailPtrBts* ret;
        ret = (boost.detail.DetailPtrBts*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, and neither argument is read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuzPointer(
        boost.detail.DetailTypeInfoBuz* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBuzAddress(
        boost.detail.DetailTypeInfoBuz* a)
    {
        return null;
    }

    /// <summary>
    /// Stores _Ptr in the W holder and returns a. A null _Ptr leaves the holder reading as empty.
    /// </summary>
    internal unsafe static std.StdPtrHolderW* SetStdPtrHolderW(
        std.StdPtrHolderW* a, 
        boost.detail.DetailPtrBtt* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the W holder's pointer without clearing it.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtt* GetDetailPtrBttFromStdW(
        std.StdPtrHolderW* a)
    {
        return (boost.detail.DetailPtrBtt*)(*(long*)a);
    }

    /// <summary>
    /// Same as GetDetailPtrBttFromStdW.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtt* PeekDetailPtrBttFromStdW(
        std.StdPtrHolderW* a)
    {
        return (boost.detail.DetailPtrBtt*)(*(long*)a);
    }

    /// <summary>
    /// Empties the W holder and returns what it held, null if it was already empty.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtt* ReleaseDetailPtrBttFromStdW(
        std.StdPtrHolderW* a)
    {
        boost.detail.DetailPtrBtt* ret;
        ret = (boost.detail.DetailPtrBtt*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null for any a and b.
    /// </summary>
    internal unsafe static void* GetNullDetailBvaPointer(
        boost.detail.DetailTypeInfoBva* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, without reading a.
    /// </summary>
    internal unsafe static void* GetNullDetailBvaAddress(
        boost.detail.DetailTypeInfoBva* a)
    {
        return null;
    }

    /// <summary>
    /// Writes _Ptr into the X holder's first eight bytes and returns the same holder pointer.
    /// </summary>
    internal unsafe static std.StdPtrHolderX* SetStdPtrHolderX(
        std.StdPtrHolderX* a, 
        boost.detail.DetailPtrBtu* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the pointer last stored in the X holder, or null after Release.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtu* GetDetailPtrBtuFromStdX(
        std.StdPtrHolderX* a)
    {
        return (boost.detail.DetailPtrBtu*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtuFromStdX, with no write.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtu* PeekDetailPtrBtuFromStdX(
        std.StdPtrHolderX* a)
    {
        return (boost.detail.DetailPtrBtu*)(*(long*)a);
    }

    /// <summary>
    /// Read-then-zero order: the caller gets the pointer and the X holder ends up empty.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtu* ReleaseDetailPtrBtuFromStdX(
        std.StdPtrHolderX* a)
    {
        boost.detail.DetailPtrBtu* ret;
        ret = (boost.detail.DetailPtrBtu*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, and neither argument is read.
    /// </summary>
    internal unsafe static void* GetNullDetailBvbPointer(
        boost.detail.DetailTypeInfoBvb* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is unread.
    /// </summary>
    internal unsafe static void* GetNullDetailBvbAddress(
        boost.detail.DetailTypeInfoBvb* a)
    {
        return null;
    }

    /// <summary>
    /// Overwrites the Y holder's slot with _Ptr without freeing the old value.
    /// </summary>
    internal unsafe static std.StdPtrHolderY* SetStdPtrHolderY(
        std.StdPtrHolderY* a, 
        boost.detail.DetailPtrBtv* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads the Y holder's pointer, leaving ownership with the holder.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtv* GetDetailPtrBtvFromStdY(
        std.StdPtrHolderY* a)
    {
        return (boost.detail.DetailPtrBtv*)(*(long*)a);
    }

    /// <summary>
    /// Same result as GetDetailPtrBtvFromStdY.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtv* PeekDetailPtrBtvFromStdY(
        std.StdPtrHolderY* a)
    {
        return (boost.detail.DetailPtrBtv*)(*(long*)a);
    }

    /// <summary>
    /// Transfers the Y holder's pointer to the caller and leaves zero in the slot.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtv* ReleaseDetailPtrBtvFromStdY(
        std.StdPtrHolderY* a)
    {
        boost.detail.DetailPtrBtv* ret;
        ret = (boost.detail.DetailPtrBtv*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null for every input.
    /// </summary>
    internal unsafe static void* GetNullDetailBvcPointer(
        boost.detail.DetailTypeInfoBvc* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBvcAddress(
        boost.detail.DetailTypeInfoBvc* a)
    {
        return null;
    }

    /// <summary>
    /// Stores _Ptr in the Z holder's first eight bytes and returns a.
    /// </summary>
    internal unsafe static std.StdPtrHolderZ* SetStdPtrHolderZ(
        std.StdPtrHolderZ* a, 
        boost.detail.DetailPtrBtw* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the Z holder's current pointer without changing the slot.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtw* GetDetailPtrBtwFromStdZ(
        std.StdPtrHolderZ* a)
    {
        return (boost.detail.DetailPtrBtw*)(*(long*)a);
    }

    /// <summary>
    /// Performs the same read as GetDetailPtrBtwFromStdZ.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtw* PeekDetailPtrBtwFromStdZ(
        std.StdPtrHolderZ* a)
    {
        return (boost.detail.DetailPtrBtw*)(*(long*)a);
    }

    /// <summary>
    /// Reads and then clears the Z holder's slot. For example, Set with s, then Release gives s and
    /// Peek gives null.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtw* ReleaseDetailPtrBtwFromStdZ(
        std.StdPtrHolderZ* a)
    {
        boost.detail.DetailPtrBtw* ret;
        ret = (boost.detail.DetailPtrBtw*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Always null, whatever a and b are.
    /// </summary>
    internal unsafe static void* GetNullDetailBvdPointer(
        boost.detail.DetailTypeInfoBvd* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Always null, and a is not read.
    /// </summary>
    internal unsafe static void* GetNullDetailBvdAddress(
        boost.detail.DetailTypeInfoBvd* a)
    {
        return null;
    }

    /// <summary>
    /// Writes _Ptr into the AA holder and returns a. Any earlier pointer is overwritten without
    /// being freed.
    /// </summary>
    internal unsafe static std.StdPtrHolderAA* SetStdPtrHolderAA(
        std.StdPtrHolderAA* a, 
        boost.detail.DetailPtrBtx* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Returns the AA holder's stored pointer and keeps it in the slot.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtx* GetDetailPtrBtxFromStdAA(
        std.StdPtrHolderAA* a)
    {
        return (boost.detail.DetailPtrBtx*)(*(long*)a);
    }

    /// <summary>
    /// Same read as GetDetailPtrBtxFromStdAA.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtx* PeekDetailPtrBtxFromStdAA(
        std.StdPtrHolderAA* a)
    {
        return (boost.detail.DetailPtrBtx*)(*(long*)a);
    }

    /// <summary>
    /// Moves the AA holder's pointer to the caller, so later reads give null until the next Set.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBtx* ReleaseDetailPtrBtxFromStdAA(
        std.StdPtrHolderAA* a)
    {
        boost.detail.DetailPtrBtx* ret;
        ret = (boost.detail.DetailPtrBtx*)(*(long*)a);
        *(long*)a = 0L;
        return ret;
    }

    /// <summary>
    /// Null, and neither argument is read.
    /// </summary>
    internal unsafe static void* GetNullDetailBvePointer(
        boost.detail.DetailTypeInfoBve* a, 
        type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Null, without reading a.
    /// </summary>
    internal unsafe static void* GetNullDetailBveAddress(
        boost.detail.DetailTypeInfoBve* a)
    {
        return null;
    }

    /// <summary>
    /// Stores _Ptr in the AB holder's first eight bytes and returns a, replacing any earlier
    /// pointer without freeing it.
    /// </summary>
    internal unsafe static std.StdPtrHolderAB* SetStdPtrHolderAB(
        std.StdPtrHolderAB* a, 
        boost.detail.DetailPtrBty* _Ptr)
    {
        *(long*)a = (long)_Ptr;
        return a;
    }

    /// <summary>
    /// Reads back the AB holder's pointer as last stored by SetStdPtrHolderAB, leaving the slot
    /// unchanged.
    /// </summary>
    internal unsafe static boost.detail.DetailPtrBty* GetDetailPtrBtyFromStdAB(
        std.StdPtrHolderAB* a)
    {
        return (boost.detail.DetailPtrBty*)(*(long*)a);
    }
};
