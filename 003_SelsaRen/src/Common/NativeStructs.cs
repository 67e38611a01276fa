/*
 * Declares fixed-size value types that mirror native classes, so managed code can hold, copy and
 * release them through raw pointers. StructLayout Size sets each type's full footprint, and a
 * private long names only its first eight bytes. Static Assign and Destroy methods take pointers
 * to existing instances and mostly forward copying and teardown to Module1 routines. No pointer is
 * checked for null before it is dereferenced or passed on.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable
namespace SelsaRen.Common
{
	/// <summary>
	/// A managed declaration of native class BinaryData, used only for compilation
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	public struct BinaryData
	{
		/// <summary>
		/// Only the first 8 of the 24 declared bytes are named, and Destroy reads them as the
		/// address of the native block it frees.
		/// </summary>
		private long m_data;


		[SpecialName]
		unsafe public static void Assign(BinaryData* target, BinaryData* source)
		{
			// Copying goes through Module1 rather than a plain struct assignment such as the one
			// DateTime.Assign uses.
			Module1.CopyBinaryData(target, source);
		}
		[SpecialName]
		unsafe public static void Destroy(BinaryData* value)
		{
			// Reinterprets m_data as a pointer and passes it to Module1.FreeMemory, so only the
			// block that field addresses is handed over; the 24 bytes at value stay where they
			// are.
			Module1.FreeMemory((void*)value->m_data);
		}
	}
}
namespace SelsaRen.EngineCore
{
	/// <summary>
	/// A managed declaration of native class DateTime, used only for compilation
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct DateTime
	{
		/// <summary>
		/// A 4-byte field inside an 8-byte layout, so the upper four bytes have no name.
		/// </summary>
		private int m_value;


		/// <summary>
		/// Because the layout is 8 bytes, the dereferencing assignment copies all eight, including
		/// the unnamed upper half.
		/// </summary>
		[SpecialName]
		unsafe public static void Assign(DateTime* target, DateTime* source)
		{
			*target = *source;
		}
		[SpecialName]
		unsafe public static void Destroy(DateTime* value)
		{
			// Teardown is handed to Module1.ResetDateTime instead of freeing memory as
			// BinaryData.Destroy does.
			Module1.ResetDateTime(value);
		}
	}
}
namespace SelsaRen.Common.Win
{
	/// <summary>
	/// A managed declaration of native class MappedFile, used only for compilation
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 440)]
	[NativeCppClass]
	[DebugInfoInPDB]
	[UnsafeValueType]
	[MiscellaneousBits(64)]
	internal struct MappedFile
	{
		/// <summary>
		/// Only 8 of the 440 declared bytes are named; the nested Offset, Stream and View types
		/// declare their own 48, 48 and 56 byte sizes.
		/// </summary>
		private long m_data;

		/// <summary>
		/// A managed declaration of native class Offset, used only for compilation
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 48)]
		[MiscellaneousBits(64)]
		[CLSCompliant(false)]
		[NativeCppClass]
		[DebugInfoInPDB]
		public struct Offset
		{
			private long m_data;


			[SpecialName]
			unsafe public static void Assign(MappedFile.Offset* target, MappedFile.Offset* source)
			{
				// Both copying and teardown of an Offset go through Module1, so callers must use
				// Assign and Destroy in pairs on valid pointers.
				Module1.AssignOffset(target, source);
			}
			[SpecialName]
			unsafe public static void Destroy(MappedFile.Offset* value)
			{
				Module1.DestroyOffset(value);
			}
		}

        /// <summary>
        /// A managed declaration of native class Stream, used only for compilation
        /// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 48)]
		[NativeCppClass]
		[CLSCompliant(false)]
		[DebugInfoInPDB]
		[MiscellaneousBits(64)]
		public struct Stream
		{
			/// <summary>
			/// Stream defines no Assign or Destroy, so managed code can only reserve and pass its
			/// 48 bytes.
			/// </summary>
			private long m_data;
		}

		/// <summary>
		/// A managed declaration of native class View, used only for compilation
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 56)]
		[NativeCppClass]
		[CLSCompliant(false)]
		[DebugInfoInPDB]
		[MiscellaneousBits(64)]
		public struct View
		{
			private long m_data;

			/// <summary>
			/// A managed declaration of native class Key, used only for compilation
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Size = 16)]
			[DebugInfoInPDB]
			[NativeCppClass]
			[MiscellaneousBits(65)]
			internal struct Key
			{
				/// <summary>
				/// A 16-byte layout nested in View, with only its first 8 bytes named.
				/// </summary>
				private long m_data;
			}
		}
	}
}
namespace std
{
	/// <summary>
	/// NativeBlock reserves 48 bytes, and its Assign delegates to Module1.AssignBlock.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct NativeBlock
	{
		private long m_data;


		[SpecialName]
		unsafe public static void Assign(NativeBlock* target, NativeBlock* source)
		{
			Module1.AssignBlock(target, source);
		}
	}
	/// <summary>
	/// This struct and the following ones up to NativeOffsetValue declare no fields and no layout
	/// size, so each has the runtime's minimum size for an empty struct.
	/// </summary>
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeCell
	{
		[SpecialName]
		unsafe public static void Assign(NativeCell* target, NativeCell* source)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct NativeSlot
	{
		[SpecialName]
		unsafe public static void Assign(NativeSlot* target, NativeSlot* source)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct NativeMarker
	{
		[SpecialName]
		unsafe public static void Assign(NativeMarker* target, NativeMarker* source)
		{
		}
	}
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeToken
	{
		[SpecialName]
		unsafe public static void Assign(NativeToken* target, NativeToken* source)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct NativeRecord
	{
		[SpecialName]
		unsafe public static void Assign(NativeRecord* target, NativeRecord* source)
		{
		}
	}
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeTag
	{
		[SpecialName]
		unsafe public static void Assign(NativeTag* target, NativeTag* source)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct NativeValueHolder
	{
		[SpecialName]
		unsafe public static void Assign(NativeValueHolder* target, NativeValueHolder* source)
		{
		}
	}
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NativeCounter
	{
		[SpecialName]
		unsafe public static void Assign(NativeCounter* target, NativeCounter* source)
		{
		}
	}
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct NativeFlag
	{
		[SpecialName]
		unsafe public static void Assign(NativeFlag* target, NativeFlag* source)
		{
		}
	}
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct NativeSpan
	{
		[SpecialName]
		unsafe public static void Assign(NativeSpan* target, NativeSpan* source)
		{
		}
	}
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct NativeRange
	{
		[SpecialName]
		unsafe public static void Assign(NativeRange* target, NativeRange* source)
		{
		}
	}
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NativeOffsetValue
	{
		[SpecialName]
		unsafe public static void Assign(NativeOffsetValue* target, NativeOffsetValue* source)
		{
			// Copying a NativeOffsetValue is delegated to Module1.AssignIterator with both
			// pointers passed unchanged.
			Module1.AssignIterator(target, source);
		}
	}
}

#pragma warning restore

namespace boost.filesystem3
{
	/// <summary>
	/// A managed declaration of native class path, used only for compilation
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[UnsafeValueType]
	[MiscellaneousBits(64)]
	internal struct path
	{
		/// <summary>
		/// path reserves 40 bytes and names only the first 8.
		/// </summary>
		private long m_data;

		/// <summary>
		/// A managed declaration of native class iterator, used only for compilation
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 56)]
		[UnsafeValueType]
		[CLSCompliant(false)]
		[DebugInfoInPDB]
		[MiscellaneousBits(64)]
		[NativeCppClass]
		public struct iterator
		{
			private long m_data;


			[SpecialName]
			unsafe public static void Advance(path.iterator* value)
			{
				// The iterator's address is reinterpreted as a std.WideString pointer and passed
				// to Module1.ReleaseWideString, so the iterator's leading bytes are treated as a
				// wide string object.
				Module1.ReleaseWideString((std.WideString*)value);
			}
		}
	}
}
