/*
 * Provides small pointer helpers for tagged-union storage, where an int discriminator says whether
 * a value sits inline in a storage block or behind a pointer stored there. It also supplies
 * fixed-result visitor branches that return either the operand or null for each pairing of value
 * kinds. Alongside these are equality and stream-writing forwarders, power-of-ten and
 * temporal-length arithmetic, release routines for a server-side manager and for list nodes, and
 * three initialisers for the shared msl, mtb and msp fields. Three constructors attach an 8-byte
 * back-pointer block to a container. Most members only reinterpret or return a pointer and keep no
 * state of their own. Several release helpers take a flags word whose lowest bit decides whether
 * the memory is deleted after destruction.
 */
using System.Runtime.InteropServices;

internal partial class Module1 {
	/// <summary>
	/// Returns null for every argument combination and reads none of the visitor, storage, slot,
	/// step or last arguments. The six ApplyVisitor methods that follow behave the same way, so
	/// callers receive null whatever discriminator they pass.
	/// </summary>
	internal static unsafe SelsaRen.EngineCore.textptr* ApplyVisitorTextPointer(int internalWhich, int logicalWhich, boost.detail.variant.cai* visitor, void* storage, boost.mpl.SlotArg slot, boost.Blob48A.has_fallback_type_ fallback, boost.mpl.asg* step, boost.detail.variant.ash* last) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* ApplyVisitorXmlData(int internal_which, boost.detail.variant.cal* visitor, void* storage, SelsaRen.EngineCore.textptr* t, boost.Blob32A.has_fallback_type_ fallback, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* ApplyVisitorUnrolledXml(int internalWhich, boost.detail.variant.cal* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* unrolled, boost.Blob32A.has_fallback_type_ fallback, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* ApplyVisitorXmlDataWide(int internalWhich, int logicalWhich, boost.detail.variant.cal* visitor, void* storage, boost.mpl.SlotArg slot, boost.Blob32A.has_fallback_type_ fallback, boost.mpl.asg* step, boost.detail.variant.ash* last) {
		return null;
	}

	/// <summary>
	/// Mirrors ApplyVisitorXmlData with the types reversed: it takes an XmlData operand and yields
	/// a null text pointer.
	/// </summary>
	internal static unsafe SelsaRen.EngineCore.textptr* ApplyVisitorFromXmlData(int internal_which, boost.detail.variant.cai* visitor, void* storage, SelsaRen.EngineCore.XmlData* t, boost.Blob32A.has_fallback_type_ fallback, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* ApplyVisitorUnrolledTextPointer(int internalWhich, boost.detail.variant.cai* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* unrolled, boost.Blob32A.has_fallback_type_ fallback, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* ApplyVisitorTextPointerWide(int internalWhich, int logicalWhich, boost.detail.variant.cai* visitor, void* storage, boost.mpl.SlotArg slot, boost.Blob32A.has_fallback_type_ fallback, boost.mpl.asg* step, boost.detail.variant.ash* last) {
		return null;
	}

	/// <summary>
	/// If internal_which is 0 or positive, the BinaryData lives directly inside storage, so the
	/// block address itself is returned. A negative value means storage holds a pointer to a
	/// BinaryData elsewhere, and that pointer is loaded and returned. Example: with which -1 and
	/// storage containing address A, the result is A, not storage. The visitor, value and index
	/// arguments are not read.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* GetBinaryDataFromStorage(int internal_which, boost.detail.variant.cah* visitor, void* storage, SelsaRen.Common.BinaryData* value, boost.mpl.IndexArg index) {
		if (internal_which >= 0) {
			return (SelsaRen.Common.BinaryData*)storage;
		}
		return *(SelsaRen.Common.BinaryData**)storage;
	}

	/// <summary>
	/// Takes a text-pointer value parameter but returns null and reads nothing.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataFromStorage(int internal_which, boost.detail.variant.cah* visitor, void* storage, SelsaRen.EngineCore.textptr* value, boost.mpl.IndexArg index) {
		return null;
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryData() {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromBinaryStorage(int internal_which, boost.detail.variant.cai* visitor, void* storage, SelsaRen.Common.BinaryData* value, boost.mpl.IndexArg index) {
		return null;
	}

	/// <summary>
	/// Applies the same inline-versus-pointer rule as GetBinaryDataFromStorage to text pointers: a
	/// non-negative internal_which returns storage itself, and a negative one dereferences it.
	/// </summary>
	internal static unsafe SelsaRen.EngineCore.textptr* GetTextPointerFromStorage(int internal_which, boost.detail.variant.cai* visitor, void* storage, SelsaRen.EngineCore.textptr* value, boost.mpl.IndexArg index) {
		if (internal_which >= 0) {
			return (SelsaRen.EngineCore.textptr*)storage;
		}
		return *(SelsaRen.EngineCore.textptr**)storage;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointer() {
		return null;
	}

	/// <summary>
	/// Uses the same discriminator rule for a WideString. Storage must point to readable memory in
	/// the negative case, because it is dereferenced there.
	/// </summary>
	internal static unsafe std.WideString* GetWideStringFromStorage(int internal_which, boost.detail.variant.caj* visitor, void* storage, std.WideString* value, boost.mpl.IndexArg index) {
		if (internal_which >= 0) {
			return (std.WideString*)storage;
		}
		return *(std.WideString**)storage;
	}

	internal static unsafe std.WideString* NullWideStringFromTextPointerStorage(int internal_which, boost.detail.variant.caj* visitor, void* storage, SelsaRen.EngineCore.textptr* value, boost.mpl.IndexArg index) {
		return null;
	}

	internal static unsafe std.WideString* NullWideString() {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromWideStringStorage(int internal_which, boost.detail.variant.cai* visitor, void* storage, std.WideString* value, boost.mpl.IndexArg index) {
		return null;
	}

	/// <summary>
	/// Uses the same discriminator rule for a StringRef: storage itself when internal_which is
	/// non-negative, otherwise the pointer stored in it.
	/// </summary>
	internal static unsafe std.StringRef* GetStringRefFromStorage(int internal_which, boost.detail.variant.cak* visitor, void* storage, std.StringRef* value, boost.mpl.IndexArg index) {
		if (internal_which >= 0) {
			return (std.StringRef*)storage;
		}
		return *(std.StringRef**)storage;
	}

	internal static unsafe std.StringRef* NullStringRefFromTextPointerStorage(int internal_which, boost.detail.variant.cak* visitor, void* storage, SelsaRen.EngineCore.textptr* value, boost.mpl.IndexArg index) {
		return null;
	}

	internal static unsafe std.StringRef* NullStringRef() {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromStringRefStorage(int internal_which, boost.detail.variant.cai* visitor, void* storage, std.StringRef* value, boost.mpl.IndexArg index) {
		return null;
	}

	/// <summary>
	/// Uses the same discriminator rule for XmlData. The visitor and index are ignored, so the
	/// result depends only on internal_which and storage.
	/// </summary>
	internal static unsafe SelsaRen.EngineCore.XmlData* GetXmlDataFromStorage(int internal_which, boost.detail.variant.cal* visitor, void* storage, SelsaRen.EngineCore.XmlData* value, boost.mpl.IndexArg index) {
		if (internal_which >= 0) {
			return (SelsaRen.EngineCore.XmlData*)storage;
		}
		return *(SelsaRen.EngineCore.XmlData**)storage;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* NullXmlDataFromTextPointerStorage(int internal_which, boost.detail.variant.cal* visitor, void* storage, SelsaRen.EngineCore.textptr* value, boost.mpl.IndexArg index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* NullXmlData() {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromXmlDataStorage(int internal_which, boost.detail.variant.cai* visitor, void* storage, SelsaRen.EngineCore.XmlData* value, boost.mpl.IndexArg index) {
		return null;
	}

	/// <summary>
	/// Copy methods pass the typed operand straight through. Load methods read the first
	/// pointer-sized field of a differently typed operand holder. Null methods return null for any
	/// operand.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* CopyBinaryDataOperand(boost.detail.variant.cah* visitor, SelsaRen.Common.BinaryData* operand, int index) {
		return operand;
	}

	/// <summary>
	/// Reinterprets the first pointer-sized field of the bht holder as a BinaryData pointer. The
	/// holder must be non-null because it is dereferenced.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* LoadBinaryDataFromOperand(boost.detail.variant.cah* visitor, boost.detail.variant.bht* operand, int index) {
		return *(SelsaRen.Common.BinaryData**)operand;
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataFromTextPointer(boost.detail.variant.cah* visitor, SelsaRen.EngineCore.textptr* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataFromOperand(boost.detail.variant.cah* visitor, boost.detail.variant.bhu* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromBinaryOperand(boost.detail.variant.cai* visitor, SelsaRen.Common.BinaryData* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromOperand(boost.detail.variant.cai* visitor, boost.detail.variant.bht* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* CopyTextPointerOperand(boost.detail.variant.cai* visitor, SelsaRen.EngineCore.textptr* operand, int index) {
		return operand;
	}

	/// <summary>
	/// The operand holder is dereferenced, so it must be non-null; the visitor and index are not
	/// read.
	/// </summary>
	internal static unsafe SelsaRen.EngineCore.textptr* LoadTextPointerFromOperand(boost.detail.variant.cai* visitor, boost.detail.variant.bhu* operand, int index) {
		return *(SelsaRen.EngineCore.textptr**)operand;
	}

	internal static unsafe std.WideString* CopyWideStringOperand(boost.detail.variant.caj* visitor, std.WideString* operand, int index) {
		return operand;
	}

	internal static unsafe std.WideString* LoadWideStringFromOperand(boost.detail.variant.caj* visitor, boost.detail.variant.bpc* operand, int index) {
		return *(std.WideString**)operand;
	}

	internal static unsafe std.WideString* NullWideStringFromTextPointerOperand(boost.detail.variant.caj* visitor, SelsaRen.EngineCore.textptr* operand, int index) {
		return null;
	}

	internal static unsafe std.WideString* NullWideStringFromOperand(boost.detail.variant.caj* visitor, boost.detail.variant.bhu* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromWideStringOperand(boost.detail.variant.cai* visitor, std.WideString* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromBpcOperand(boost.detail.variant.cai* visitor, boost.detail.variant.bpc* operand, int index) {
		return null;
	}

	internal static unsafe std.StringRef* CopyStringRefOperand(boost.detail.variant.cak* visitor, std.StringRef* operand, int index) {
		return operand;
	}

	internal static unsafe std.StringRef* LoadStringRefFromOperand(boost.detail.variant.cak* visitor, boost.detail.variant.bpd* operand, int index) {
		return *(std.StringRef**)operand;
	}

	internal static unsafe std.StringRef* NullStringRefFromTextPointerOperand(boost.detail.variant.cak* visitor, SelsaRen.EngineCore.textptr* operand, int index) {
		return null;
	}

	internal static unsafe std.StringRef* NullStringRefFromOperand(boost.detail.variant.cak* visitor, boost.detail.variant.bhu* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromStringRefOperand(boost.detail.variant.cai* visitor, std.StringRef* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromBpdOperand(boost.detail.variant.cai* visitor, boost.detail.variant.bpd* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* CopyXmlDataOperand(boost.detail.variant.cal* visitor, SelsaRen.EngineCore.XmlData* operand, int index) {
		return operand;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* LoadXmlDataFromOperand(boost.detail.variant.cal* visitor, boost.detail.variant.bpe* operand, int index) {
		return *(SelsaRen.EngineCore.XmlData**)operand;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* NullXmlDataFromTextPointerOperand(boost.detail.variant.cal* visitor, SelsaRen.EngineCore.textptr* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* NullXmlDataFromOperand(boost.detail.variant.cal* visitor, boost.detail.variant.bhu* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromXmlDataOperand(boost.detail.variant.cai* visitor, SelsaRen.EngineCore.XmlData* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromBpeOperand(boost.detail.variant.cai* visitor, boost.detail.variant.bpe* operand, int index) {
		return null;
	}

	/// <summary>
	/// These Return methods echo the operand and ignore the visitor. Each pairs with a Null method
	/// below that handles a text pointer on one side of the type pairing.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* ReturnBinaryData(boost.detail.variant.bzx* visitor, SelsaRen.Common.BinaryData* operand) {
		return operand;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* ReturnTextPointer(boost.detail.variant.bzy* visitor, SelsaRen.EngineCore.textptr* operand) {
		return operand;
	}

	internal static unsafe std.WideString* ReturnWideString(boost.detail.variant.bzz* visitor, std.WideString* operand) {
		return operand;
	}

	internal static unsafe std.StringRef* ReturnStringRef(boost.detail.variant.caa* visitor, std.StringRef* operand) {
		return operand;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* ReturnXmlData(boost.detail.variant.cab* visitor, SelsaRen.EngineCore.XmlData* operand) {
		return operand;
	}

	/// <summary>
	/// Returns null for any text-pointer operand; the visitor is not read.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataFromTextPointerPair(boost.detail.variant.bzx* visitor, SelsaRen.EngineCore.textptr* operand) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromBinaryPair(boost.detail.variant.bzy* visitor, SelsaRen.Common.BinaryData* operand) {
		return null;
	}

	internal static unsafe std.WideString* NullWideStringFromTextPointerPair(boost.detail.variant.bzz* visitor, SelsaRen.EngineCore.textptr* operand) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromWideStringPair(boost.detail.variant.bzy* visitor, std.WideString* operand) {
		return null;
	}

	internal static unsafe std.StringRef* NullStringRefFromTextPointerPair(boost.detail.variant.caa* visitor, SelsaRen.EngineCore.textptr* operand) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromStringRefPair(boost.detail.variant.bzy* visitor, std.StringRef* operand) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.XmlData* NullXmlDataFromTextPointerPair(boost.detail.variant.cab* visitor, SelsaRen.EngineCore.textptr* operand) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* NullTextPointerFromXmlDataPair(boost.detail.variant.bzy* visitor, SelsaRen.EngineCore.XmlData* operand) {
		return null;
	}

	/// <summary>
	/// Forwards to TextPtrEquals. The MarshalAs U1 attribute makes the bool cross a native boundary
	/// as a single byte, 1 for true and 0 for false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqual(SelsaRen.EngineCore.textptr* lhs, SelsaRen.EngineCore.textptr* rhs) {
		return TextPtrEquals(lhs, rhs);
	}

	/// <summary>
	/// Writes t into os through WriteTextPtr, which takes the value first and the buffer second,
	/// then returns os so writes can be chained.
	/// </summary>
	internal static unsafe std.StringBuffer* WriteTextPointerToStream(std.StringBuffer* os, SelsaRen.EngineCore.textptr* t) {
		WriteTextPtr(t, os);
		return os;
	}

	/// <summary>
	/// Stores counter into the first pointer field of count and returns count. No reference count
	/// is incremented or decremented in this method.
	/// </summary>
	internal static unsafe boost.detail.shared_count* SetSharedCount(boost.detail.shared_count* count, boost.detail.sp_counted_base* counter) {
		*(boost.detail.sp_counted_base**)count = counter;
		return count;
	}

	/// <summary>
	/// Records storage by writing it into copier's first field, so copier must be non-null; the
	/// storage contents are not touched.
	/// </summary>
	internal static unsafe boost.detail.variant.copy_into* SetCopyIntoStorage(boost.detail.variant.copy_into* copier, void* storage) {
		*(void**)copier = storage;
		return copier;
	}

	/// <summary>
	/// Returns p unchanged; holder and index are not read.
	/// </summary>
	internal static unsafe std.WideString* ReturnWideStringOptional(boost.optional_detail.beu* holder, std.WideString* p, boost.mpl.IndexArg index) {
		return p;
	}

	/// <summary>
	/// Reinterprets the holder address as an untyped pointer without reading it.
	/// </summary>
	internal static unsafe void* AsVoidPointerOptional(boost.optional_detail.bfj* holder) {
		return (void*)holder;
	}

	/// <summary>
	/// Release methods with empty bodies neither free nor change their argument.
	/// </summary>
	internal static unsafe void ReleaseSmallDateTime(SelsaRen.EngineCore.SmallDateTime* value) {
	}

	internal static unsafe void ReleaseAui(boost.aui* value) {
	}

	internal static unsafe boost.aui* ReturnAui(boost.aui* value) {
		return value;
	}

	internal static unsafe void ReleaseException(std.exception* value) {
	}

	/// <summary>
	/// Reads the first pointer-sized field of holder as the container pointer.
	/// </summary>
	internal static unsafe boost.exception_detail.error_info_container* GetErrorInfoContainer(boost.exception_detail.aek* holder) {
		return *(boost.exception_detail.error_info_container**)holder;
	}

	/// <summary>
	/// Zeroes the first eight bytes of holder, which GetErrorInfoContainer reads as the container
	/// pointer, so a later GetErrorInfoContainer on the same holder returns null. No container is
	/// freed here.
	/// </summary>
	internal static unsafe boost.exception_detail.aek* ClearErrorInfo(boost.exception_detail.aek* holder) {
		*(long*)holder = 0L;
		return holder;
	}

	/// <summary>
	/// Forwards to ClrSqlTypesEqual and returns its result as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqual(SelsaRen.EngineCore.ClrSqlType* lhs, SelsaRen.EngineCore.ClrSqlType* rhs) {
		return ClrSqlTypesEqual(lhs, rhs);
	}

	/// <summary>
	/// Forwards to SqlVariantsEqual and returns its result as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqual(SelsaRen.EngineCore.SqlVariant* lhs, SelsaRen.EngineCore.SqlVariant* rhs) {
		return SqlVariantsEqual(lhs, rhs);
	}

	/// <summary>
	/// Forwards to DecimalsEqual and returns its result as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqual(SelsaRen.EngineCore.Decimal* lhs, SelsaRen.EngineCore.Decimal* rhs) {
		return DecimalsEqual(lhs, rhs);
	}

	/// <summary>
	/// Forwards to BinaryDataEqual; both pointers go through unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBinaryDataEqual(SelsaRen.Common.BinaryData* lhs, SelsaRen.Common.BinaryData* rhs) {
		return BinaryDataEqual(lhs, rhs);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCollationZero(SelsaRen.EngineCore.Collation* collation) {
		// Reads the first four bytes of the collation as an int and tests them for 0; the
		// remaining bytes are ignored.
		return 0 == *(int*)collation;
	}

	/// <summary>
	/// Exponents 0 to 10 come straight from the table, and larger exponents peel off 10 per
	/// recursive call. Example: pow 13 gives PowerOfTen(3) * PowerOfTen(10) = 1000 * 10000000000 =
	/// 10^13. Results fit in ulong only up to pow 19; from pow 20 upward the product exceeds the
	/// ulong range.
	/// </summary>
	internal static ulong PowerOfTen(byte pow) {
		switch (pow) {
		case 0:
			return 1ul;
		case 1:
			return 10ul;
		case 2:
			return 100ul;
		case 3:
			return 1000ul;
		case 4:
			return 10000ul;
		case 5:
			return 100000ul;
		case 6:
			return 1000000ul;
		case 7:
			return 10000000ul;
		case 8:
			return 100000000ul;
		case 9:
			return 1000000000ul;
		case 10:
			return 10000000000ul;
		default:
			// The subtraction stays non-negative because this branch runs only for pow above 10.
			// Recursion depth is roughly pow / 10, so pow 255 takes about 25 levels.
			return PowerOfTen((byte)(pow - 10)) * PowerOfTen(10);
		}
	}

	/// <summary>
	/// Returns the first two bytes of the value as an unsigned 16-bit number.
	/// </summary>
	internal static unsafe ushort ReadSmallDateTimeValue(SelsaRen.EngineCore.SmallDateTime* value) {
		return *(ushort*)value;
	}

	/// <summary>
	/// Writes the visitor pointer into holder's first field and returns holder for chaining.
	/// </summary>
	internal static unsafe boost.detail.variant.bhk* SetVariantVisitor(boost.detail.variant.bhk* holder, boost.detail.variant.bhe* visitor) {
		*(boost.detail.variant.bhe**)holder = visitor;
		return holder;
	}

	internal static unsafe SelsaRen.Common.BinaryData* AsBinaryData(void* storage) {
		return (SelsaRen.Common.BinaryData*)storage;
	}

	internal static unsafe SelsaRen.Common.BinaryData* ReturnBinaryDataOperand(SelsaRen.Common.BinaryData* v, int index) {
		return v;
	}

	/// <summary>
	/// GetBhwPointer and SetBhwPointer read and write the same first field, so a pointer stored by
	/// SetBhwPointer is what GetBhwPointer returns next.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* GetBhwPointer(boost.detail.bhw* holder) {
		return *(SelsaRen.Common.BinaryData**)holder;
	}

	internal static unsafe boost.detail.bhw* SetBhwPointer(boost.detail.bhw* holder, SelsaRen.Common.BinaryData* v) {
		*(SelsaRen.Common.BinaryData**)holder = v;
		return holder;
	}

	internal static unsafe SelsaRen.Common.BinaryData* ReturnBinaryDataValue(SelsaRen.Common.BinaryData* v) {
		return v;
	}

	internal static unsafe SelsaRen.Common.BinaryData* ReturnBinaryDataFromVisitor(boost.detail.variant.bhe* visitor, SelsaRen.Common.BinaryData* operand) {
		return operand;
	}

	internal static unsafe SelsaRen.Common.BinaryData* ReturnBinaryDataFromVariant(boost.detail.variant.bhk* visitor, SelsaRen.Common.BinaryData* operand, int index) {
		return operand;
	}

	internal static unsafe SelsaRen.Common.BinaryData* GetBhtBinaryData(boost.detail.variant.bht* holder) {
		return *(SelsaRen.Common.BinaryData**)holder;
	}

	internal static unsafe SelsaRen.Common.BinaryData* LoadBinaryDataFromVariant(boost.detail.variant.bhk* visitor, boost.detail.variant.bht* operand, int index) {
		return *(SelsaRen.Common.BinaryData**)operand;
	}

	internal static unsafe boost.detail.variant.bht* AsBhtPointer(void* storage) {
		return (boost.detail.variant.bht*)storage;
	}

	/// <summary>
	/// Applies the same rule as GetBinaryDataFromStorage for a bhk visitor: non-negative
	/// internal_which returns storage, and negative returns the pointer held in storage.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* GetBinaryDataVariantStorage(int internal_which, boost.detail.variant.bhk* visitor, void* storage, SelsaRen.Common.BinaryData* value, boost.mpl.IndexArg index) {
		if (internal_which >= 0) {
			return (SelsaRen.Common.BinaryData*)storage;
		}
		return *(SelsaRen.Common.BinaryData**)storage;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* AsTextPointer(void* storage) {
		return (SelsaRen.EngineCore.textptr*)storage;
	}

	/// <summary>
	/// Returns null for a text-pointer operand; nothing is dereferenced.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataFromTextPointerVisitor(boost.detail.variant.bhe* visitor, SelsaRen.EngineCore.textptr* operand) {
		return null;
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataFromTextPointerVariant(boost.detail.variant.bhk* visitor, SelsaRen.EngineCore.textptr* operand, int index) {
		return null;
	}

	internal static unsafe SelsaRen.EngineCore.textptr* GetTextPointerFromBhu(boost.detail.variant.bhu* holder) {
		return *(SelsaRen.EngineCore.textptr**)holder;
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataFromBhuVariant(boost.detail.variant.bhk* visitor, boost.detail.variant.bhu* operand, int index) {
		return null;
	}

	internal static unsafe boost.detail.variant.bhu* AsBhuPointer(void* storage) {
		return (boost.detail.variant.bhu*)storage;
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataFromVariantStorage(int internal_which, boost.detail.variant.bhk* visitor, void* storage, SelsaRen.EngineCore.textptr* value, boost.mpl.IndexArg index) {
		return null;
	}

	/// <summary>
	/// Returns null whatever internal_which, storage or fallback are; the text pointer t is not
	/// read.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataApplyVisitor(int internal_which, boost.detail.variant.bhk* visitor, void* storage, SelsaRen.EngineCore.textptr* t, boost.ei.has_fallback_type_ fallback, int index) {
		return null;
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataUnrolledVisitor(int internalWhich, boost.detail.variant.bhk* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* unrolled, boost.ei.has_fallback_type_ fallback, int index) {
		return null;
	}

	/// <summary>
	/// Has no effect when called.
	/// </summary>
	internal static void DoNothing() {
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataResult() {
		return null;
	}

	internal static unsafe SelsaRen.Common.BinaryData* NullBinaryDataWideVisitor(int internalWhich, int logicalWhich, boost.detail.variant.bhk* visitor, void* storage, boost.mpl.SlotArg slot, boost.ei.has_fallback_type_ fallback, boost.mpl.asg* step, boost.detail.variant.ash* last) {
		return null;
	}

	/// <summary>
	/// Reinterprets the aligned storage block address as an untyped pointer.
	/// </summary>
	internal static unsafe void* AsVoidFromAlignedStorage(boost.detail.aligned_storage.bhr* storage) {
		return (void*)storage;
	}

	internal static unsafe void* AsVoidPointerBhp(boost.BoostHolderBhp* holder) {
		return (void*)holder;
	}

	/// <summary>
	/// True when the first int of value is below zero. Together with GetOnesComplementIfNegative
	/// this separates the two encodings held in that int.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNegativeInt(boost.ei* value) {
		return *(int*)value < 0;
	}

	/// <summary>
	/// Maps a negative stored int to -1 - which, its bitwise complement, so -1 becomes 0, -2
	/// becomes 1 and -5 becomes 4. Non-negative values are returned unchanged. Both 3 and -4 map to
	/// 3, so IsNegativeInt is needed to tell them apart. int.MinValue maps to int.MaxValue without
	/// overflow.
	/// </summary>
	internal static unsafe int GetOnesComplementIfNegative(boost.ei* value) {
		int which = *(int*)value;
		if (which < 0) {
			return -1 - which;
		}
		return which;
	}

	/// <summary>
	/// Treats the leading bytes of the DateTimeOffset as a DateTime2; no conversion or copy takes
	/// place.
	/// </summary>
	internal static unsafe SelsaRen.EngineCore.DateTime2* AsDateTime2(SelsaRen.EngineCore.DateTimeOffset* value) {
		return (SelsaRen.EngineCore.DateTime2*)value;
	}

	/// <summary>
	/// Reads the first int and reinterprets its bits as uint, so -1 reads as 4294967295; no range
	/// check is made.
	/// </summary>
	internal static unsafe uint GetDateTimeBits(SelsaRen.EngineCore.DateTime* value) {
		return (uint)(*(int*)value);
	}

	/// <summary>
	/// These As casts reinterpret one pointer type as BinaryData; the bytes at the address are
	/// neither read nor copied.
	/// </summary>
	internal static unsafe SelsaRen.Common.BinaryData* AsBinaryDataFromTextPointer(SelsaRen.EngineCore.textptr* value) {
		return (SelsaRen.Common.BinaryData*)value;
	}

	internal static unsafe SelsaRen.Common.BinaryData* AsBinaryDataFromDecimal(SelsaRen.EngineCore.Decimal* value) {
		return (SelsaRen.Common.BinaryData*)value;
	}

	internal static unsafe SelsaRen.Common.BinaryData* AsBinaryDataFromXmlData(SelsaRen.EngineCore.XmlData* value) {
		return (SelsaRen.Common.BinaryData*)value;
	}

	internal static unsafe void ReleaseDateTimeOffset(SelsaRen.EngineCore.DateTimeOffset* value) {
	}

	/// <summary>
	/// Scale 0 to 2 selects 3, scale 3 to 4 selects 4, and scale 5 or more selects 5, then 3 more
	/// are added. Example: scale 7 gives 5 + 3 = 8, and scale 2 gives 3 + 3 = 6. Scales above 7 are
	/// not rejected and count as 5.
	/// </summary>
	internal static ulong GetTemporalByteLength(byte scale) {
		ulong timeLength;
		if (scale < 3u) {
			timeLength = 3ul;
		} else {
			if (scale >= 5u) {
				timeLength = 5ul;
			} else {
				timeLength = 4ul;
			}
		}
		return timeLength + 3ul;
	}

	internal static unsafe byte GetTimeScale(SelsaRen.EngineCore.Time* value) {
		return *(byte*)value;
	}

	internal static unsafe void ReleaseDateTime2(SelsaRen.EngineCore.DateTime2* value) {
	}

	internal static unsafe void ReleaseDate(SelsaRen.EngineCore.Date* value) {
	}

	internal static unsafe void ReleaseTime(SelsaRen.EngineCore.Time* value) {
	}

	/// <summary>
	/// Uses the same scale-to-length mapping as GetTemporalByteLength without the added 3, so scale
	/// 4 gives 4.
	/// </summary>
	internal static ulong GetTemporalStorageSize(byte scale) {
		if (scale < 3u) {
			return 3ul;
		}
		if (scale >= 5u) {
			return 5ul;
		}
		return 4ul;
	}

	/// <summary>
	/// Reads the scale from the first byte of the Time value, the same byte GetTimeScale returns,
	/// then applies the GetTemporalStorageSize mapping; scale 6 yields 5.
	/// </summary>
	internal static unsafe ulong GetTemporalByteLengthOfTime(SelsaRen.EngineCore.Time* value) {
		ulong timeLength;
		byte scale = *(byte*)value;
		if (scale < 3u) {
			timeLength = 3ul;
		} else {
			if (scale >= 5u) {
				timeLength = 5ul;
			} else {
				timeLength = 4ul;
			}
		}
		return timeLength;
	}

	/// <summary>
	/// This and the Get methods for the manager, char pointer and log source read the first
	/// pointer-sized field of their holder; the holder must be non-null.
	/// </summary>
	internal static unsafe SelsaRen.EngineCore.LogSourceSequentialReader* GetLogSourceSequentialReader(boost.auv* holder) {
		return *(SelsaRen.EngineCore.LogSourceSequentialReader**)holder;
	}

	/// <summary>
	/// Forwards to Win32 DispatchMessageW and widens its result to long; lpMsg is passed on
	/// unchecked.
	/// </summary>
	internal static unsafe long DispatchMessage(tagMSG* lpMsg) {
		return DispatchMessageW(lpMsg);
	}

	internal static unsafe SelsaRen.EngineCore.ServerSideManager* GetServerSideManager(boost.NativeServerSideManagerHandle* holder) {
		return *(SelsaRen.EngineCore.ServerSideManager**)holder;
	}

	/// <summary>
	/// When both arguments address the same slot, nothing is written. Otherwise the two char
	/// pointers are exchanged through a temporary; only the pointers move, not the characters they
	/// point to.
	/// </summary>
	internal static unsafe void SwapCharPointers(char** _Left, char** _Right) {
		if (_Left != _Right) {
			char* temp = *_Left;
			*_Left = *_Right;
			*_Right = temp;
		}
	}

	/// <summary>
	/// Returns pointer unchanged; owner is not stored anywhere.
	/// </summary>
	internal static unsafe boost.detail.sp_any_pointer* SetAnyPointer(boost.detail.sp_any_pointer* pointer, boost.NativeServerSideManagerHandle* owner) {
		return pointer;
	}

	internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerToManager(boost.detail.sp_any_pointer* pointer, SelsaRen.EngineCore.ServerSideManager* manager) {
		return pointer;
	}

	/// <summary>
	/// Returns null for every deleter and type argument.
	/// </summary>
	internal static unsafe void* GetNullTypeInfoPointer(boost.detail.cdd* deleter, type_info* type) {
		return null;
	}

	/// <summary>
	/// A null pointer is ignored. DestroyServerSideManager runs before delete, because the object
	/// must still be alive when it is called.
	/// </summary>
	internal static unsafe void DisposeServerSideManager(SelsaRen.EngineCore.ServerSideManager* x) {
		if (x != null) {
			DestroyServerSideManager(x);
			delete((void*)x);
		}
	}

	/// <summary>
	/// Calls DestroyServerSideManager first, then deletes the memory only if bit 0 of flags is set:
	/// flags 1 or 3 delete, while flags 0 or 2 do not. The same address is returned either way and
	/// must not be dereferenced once deleted. Unlike DisposeServerSideManager, there is no null
	/// check here.
	/// </summary>
	internal static unsafe void* ReleaseServerSideManager(SelsaRen.EngineCore.ServerSideManager* manager, uint flags) {
		DestroyServerSideManager(manager);
		if ((flags & 1u) != 0u) {
			delete((void*)manager);
		}
		return (void*)manager;
	}

	/// <summary>
	/// Frees x through FreeMemory; the deleter argument is not read.
	/// </summary>
	internal static unsafe void FreeCharPointer(boost.dj* deleter, char* x) {
		FreeMemory((void*)x);
	}

	internal static unsafe char* GetCharPointer(boost.akd* holder) {
		return *(char**)holder;
	}

	/// <summary>
	/// Fills the shared msl field. msl and mtb both receive the generic error category, while
	/// InitializeMsp stores the system category in msp; each initialiser must run before its field
	/// is read.
	/// </summary>
	internal static unsafe void InitializeMsl() {
		msl = GetGenericErrorCategory();
	}

	internal static unsafe void InitializeMtb() {
		mtb = GetGenericErrorCategory();
	}

	internal static unsafe void InitializeMsp() {
		msp = GetSystemErrorCategory();
	}

	/// <summary>
	/// Casts both kd pointers to std.hq, hands them to vip, and returns target so assignments can
	/// be chained.
	/// </summary>
	internal static unsafe std.kd* AssignKd(std.kd* target, std.kd* source) {
		vip((std.hq*)target, (std.hq*)source);
		return target;
	}

	internal static unsafe SelsaRen.EngineCore.LogSource* GetLogSource(boost.LogRange* holder) {
		return *(SelsaRen.EngineCore.LogSource**)holder;
	}

	/// <summary>
	/// Deletes the block whose address sits in the holder's first field. The holder itself is not
	/// freed and the field is not cleared, so each stored block must be freed through these Free
	/// methods only once.
	/// </summary>
	internal static unsafe void FreeMn(std.mn* holder) {
		delete(*(void**)holder);
	}

	internal static unsafe void FreeMy(std.my* holder) {
		delete(*(void**)holder);
	}

	internal static unsafe void FreeNk(std.nk* holder) {
		delete(*(void**)holder);
	}

	internal static unsafe void FreeNs(std.ns* holder) {
		delete(*(void**)holder);
	}

	internal static unsafe uint* ReturnUintPointer(uint* _Val) {
		return _Val;
	}

	internal static unsafe std.NativeMarker* ReturnNt(std.NativeMarker* value) {
		return value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessUint(std.ds* comparer, uint* _Left, uint* _Right) {
		return *_Left < *_Right;
	}

	internal static unsafe std.NativeSlot* ReturnMi(std.NativeSlot* value) {
		return value;
	}

	internal static unsafe void FreePs(std.ps* holder) {
		delete(*(void**)holder);
	}

	internal static unsafe std.NativeTag* ReturnPl(std.NativeTag* value) {
		return value;
	}

	/// <summary>
	/// Casts the mutable iterator to its const form and steps it with vli, the same routine
	/// IncrementConstIterator uses, then returns the same iterator.
	/// </summary>
	internal static unsafe std.hq.iterator* IncrementIterator(std.hq.iterator* iterator) {
		vli((std.hq.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Returns a fixed constant regardless of the container; GetNtMaxSize returns the same
	/// constant.
	/// </summary>
	internal static unsafe ulong GetMaxSize(std.hq* container) {
		return 4611686018427387903ul;
	}

	internal static unsafe std.nk._Node** AsNodePointerPointer(std.nk._Node* _Pnode) {
		return (std.nk._Node**)_Pnode;
	}

	internal static unsafe std.WideString* AsWideStringFromMm(std.mm* _Val) {
		return (std.WideString*)_Val;
	}

	/// <summary>
	/// Deletes the node and ignores count, so the count passed does not change what is freed.
	/// </summary>
	internal static unsafe void FreeNode(std.rl* allocator, std.nk._Node* _Ptr, ulong count) {
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Leaves the slot and the node it refers to untouched.
	/// </summary>
	internal static unsafe void ReleaseNodePointer(std.rm* allocator, std.nk._Node** _Ptr) {
	}

	internal static unsafe std.hq.const_iterator* IncrementConstIterator(std.hq.const_iterator* iterator) {
		vli(iterator);
		return iterator;
	}

	/// <summary>
	/// Steps the iterator with vlm, whereas AdvanceHvConstIterator and IncrementHvIterator call
	/// vll.
	/// </summary>
	internal static unsafe std.hv.const_iterator* IncrementHvConstIterator(std.hv.const_iterator* iterator) {
		vlm(iterator);
		return iterator;
	}

	internal static unsafe std.hv.const_iterator* AdvanceHvConstIterator(std.hv.const_iterator* iterator) {
		vll(iterator);
		return iterator;
	}

	/// <summary>
	/// Zeroes the first eight bytes of holder and returns it; ResetRy does the same for std.ry.
	/// </summary>
	internal static unsafe std.rt* ResetRt(std.rt* holder) {
		*(long*)holder = 0L;
		return holder;
	}

	internal static unsafe std.ry* ResetRy(std.ry* holder) {
		*(long*)holder = 0L;
		return holder;
	}

	internal static unsafe ulong GetNtMaxSize(std.NativeMarker* allocator) {
		return 4611686018427387903ul;
	}

	/// <summary>
	/// Returns a fixed constant unrelated to the container contents; GetPlMaxSize returns the same
	/// value.
	/// </summary>
	internal static unsafe ulong GetHvMaxSize(std.hv* container) {
		return 121360158379668102ul;
	}

	internal static unsafe std.hv.iterator* IncrementHvIterator(std.hv.iterator* iterator) {
		vll((std.hv.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Reinterprets the iterator as std.hu and passes _Off unchanged to vlx, including negative
	/// offsets.
	/// </summary>
	internal static unsafe std.pj* OffsetPj(std.pj* iterator, long _Off) {
		vlx((std.hu*)iterator, _Off);
		return iterator;
	}

	internal static unsafe std.nk* InitializeNkNode(std.nk* container, std.ik* _Parg, std.NativeTag* _Al) {
		// Eight bytes hold exactly one pointer, the back-link to container.
		void* memory = @new(8ul);
		std._Aux_cont* proxy;
		std._Aux_cont* allocated = (std._Aux_cont*)memory;
		// constructed turns true only after the back-pointer is written. If anything before that
		// throws, the finally block releases the block with the two-argument delete so the
		// allocation is not lost.
		bool constructed = false;
		try {
			if (memory != null) {
				*(std.nk**)memory = container;
				proxy = (std._Aux_cont*)memory;
			} else {
				proxy = null;
			}
			constructed = true;
		} finally {
			if (!constructed) {
				delete((void*)allocated, memory);
			}
		}
		*(std._Aux_cont**)container = proxy;
		return container;
	}

	internal static unsafe ulong GetPlMaxSize(std.NativeTag* allocator) {
		return 121360158379668102ul;
	}

	internal static unsafe void DestroyNode(std.rl* allocator, std.nk._Node* _Ptr) {
		vmp(_Ptr);
	}

	internal static unsafe void AssignNodePointer(std.rm* allocator, std.nk._Node** _Ptr, std.nk._Node** _Val) {
		if (_Ptr != null) {
			*_Ptr = *_Val;
		}
	}

	/// <summary>
	/// Follows the same allocate, back-link and rollback sequence as InitializeNkNode for std.ns.
	/// _Parg is received by value and not read.
	/// </summary>
	internal static unsafe std.ns* InitializeNsWithAuxCont(std.ns* container, std.ik _Parg, std.NativeTag* _Al) {
		void* memory = @new(8ul);
		std._Aux_cont* proxy;
		std._Aux_cont* allocated = (std._Aux_cont*)memory;
		bool constructed = false;
		try {
			if (memory != null) {
				*(std.ns**)memory = container;
				proxy = (std._Aux_cont*)memory;
			} else {
				proxy = null;
			}
			constructed = true;
		} finally {
			if (!constructed) {
				delete((void*)allocated, memory);
			}
		}
		*(std._Aux_cont**)container = proxy;
		return container;
	}

	/// <summary>
	/// Follows the same sequence again for std.ps, which takes no _Parg; _Al is ignored.
	/// </summary>
	internal static unsafe std.ps* InitializePsWithAuxCont(std.ps* container, std.NativeTag* _Al) {
		void* memory = @new(8ul);
		std._Aux_cont* proxy;
		std._Aux_cont* allocated = (std._Aux_cont*)memory;
		bool constructed = false;
		try {
			if (memory != null) {
				*(std.ps**)memory = container;
				proxy = (std._Aux_cont*)memory;
			} else {
				proxy = null;
			}
			constructed = true;
		} finally {
			if (!constructed) {
				delete((void*)allocated, memory);
			}
		}
		*(std._Aux_cont**)container = proxy;
		return container;
	}

	/// <summary>
	/// Forwards the range bounds and the fill value unchanged to vmw.
	/// </summary>
	internal static unsafe void FillSourceProperties(SelsaRen.EngineCore.SourceProperties* _First, SelsaRen.EngineCore.SourceProperties* _Last, SelsaRen.EngineCore.SourceProperties* _Val) {
		vmw(_First, _Last, _Val);
	}

	internal static unsafe void ReleaseNodeSlot(std.nk._Node** _Ptr) {
	}

	internal static unsafe std.rm* ReturnRm(std.rm* allocator, std.NativeTag* source) {
		return allocator;
	}

	internal static unsafe std.rl* ReturnRl(std.rl* allocator, std.NativeTag* source) {
		return allocator;
	}

	/// <summary>
	/// Runs vmp on the node without freeing it; DestroyNodeOptional adds the conditional delete.
	/// </summary>
	internal static unsafe void DestroyNodeValue(std.nk._Node* _Ptr) {
		vmp(_Ptr);
	}

	/// <summary>
	/// A null target slot is skipped, but _Val is always dereferenced, so _Val must be non-null.
	/// </summary>
	internal static unsafe void AssignNodeSlot(std.nk._Node** _Ptr, std.nk._Node** _Val) {
		if (_Ptr != null) {
			*_Ptr = *_Val;
		}
	}

	internal static unsafe std.AuxAllocatorBase* ReturnUd(std.AuxAllocatorBase* allocator, std.NativeTag* source) {
		return allocator;
	}

	/// <summary>
	/// Runs vmp, then deletes the node only when bit 0 of flags is set. The returned address is the
	/// node pointer in both cases.
	/// </summary>
	internal static unsafe void* DestroyNodeOptional(std.nk._Node* node, uint flags) {
		vmp(node);
		if ((flags & 1u) != 0u) {
			delete((void*)node);
		}
		return (void*)node;
	}

	/// <summary>
	/// Calls vng only when pe is non-null, passing pe first and then ppx and py. With a null pe
	/// nothing happens and ppx and py are not read.
	/// </summary>
	internal static unsafe void NotifyLogSource(boost.LogRange* ppx, SelsaRen.EngineCore.LogSource* py, boost.aqr* pe) {
		if (pe != null) {
			vng(pe, ppx, py);
		}
	}
}
