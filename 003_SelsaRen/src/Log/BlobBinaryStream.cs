/*
 * Presents one of several backing sources (nothing, native binary data, a byte array, a log-read
 * blob or a filestream entry) as a read-only, seekable stream. The outer class keeps the current
 * position and hands length, null checks, cloning, equality and ordering to a private
 * implementation object picked when the stream is built. Comparisons pass through a reference
 * check first, then a null rule where null sorts before non-null, then the implementation. Each
 * implementation uses native helpers when both sides are a compatible kind and otherwise falls
 * back to a general content comparison between the owning streams. Writing, flushing and resizing
 * throw NotImplementedException.
 */
using System;
using System.IO;

using SelsaRen.Common;
using SelsaRen.Engine;

using boost;

namespace SelsaRen.Log
{
	/// <summary>
	/// Exposes blob and binary data as a seekable, read-only stream.
	/// </summary>
	public sealed partial class BlobBinaryStream : BinaryStream
	{
		/// <summary>
		/// Contract for each backing source. Read takes an explicit position so an implementation
		/// keeps no cursor of its own, and Owner lets a mismatched comparison fall back to the
		/// outer stream's general content comparison.
		/// </summary>
		private interface IBlobStreamImplementation : IDisposable
		{
			BlobBinaryStream Owner { get; }
			int Read(byte[] buffer, int bufferOffset, long position, int count);
			long GetLength();
			bool IsNull();
			byte[] GetDataHash();

			IBlobStreamImplementation Clone();
			bool Equals(IBlobStreamImplementation other);
			int CompareTo(IBlobStreamImplementation other);
		}

		/// <summary>
		/// Source with no data: zero length, reports null, and reads nothing at any position.
		/// </summary>
		private class EmptyBinaryStream : IBlobStreamImplementation
		{
			private readonly BlobBinaryStream m_owner;

			public EmptyBinaryStream(BlobBinaryStream owner)
			{
				m_owner = owner;
			}

			public BlobBinaryStream Owner
			{
				get { return m_owner; }
			}

			public int Read(byte[] buffer, int bufferOffset, long position, int count)
			{
				return 0;
			}

			public long GetLength()
			{
				return 0;
			}

			public bool IsNull()
			{
				return true;
			}

			public byte[] GetDataHash()
			{
				return s_hash;
			}

			/// <summary>
			/// Shared empty hash, so GetHashCode on an empty stream runs its loop zero times and
			/// returns 0.
			/// </summary>
			private static readonly byte[] s_hash = new byte[] {};

			public IBlobStreamImplementation Clone()
			{
				return new EmptyBinaryStream(m_owner);
			}

			/// <summary>
			/// Any other implementation of length 0 counts as equal, whatever its kind.
			/// </summary>
			public bool Equals(IBlobStreamImplementation other)
			{
				return other.GetLength() == 0;
			}

			/// <summary>
			/// Returns EQUAL against a zero-length source and LESS_THAN otherwise, so an empty
			/// stream orders before any stream with data.
			/// </summary>
			public int CompareTo(IBlobStreamImplementation other)
			{
				CompareToResult result = CompareToResult.EQUAL;
				if (other.GetLength() != 0)
				{
					result = CompareToResult.LESS_THAN;
				}
				return (int)result;
			}

			/// <summary>
			/// Only suppresses finalization; this class holds nothing to release.
			/// </summary>
			public void Dispose()
			{
				GC.SuppressFinalize(this);
			}
		}

		private partial class BinaryStreamFromBinaryData : IBlobStreamImplementation
		{
			private readonly BlobBinaryStream m_owner;
			/// <summary>
			/// Handle to native binary data; Clone passes this same handle, so clones share the
			/// data.
			/// </summary>
			private readonly BinaryDataRef m_data;

			public BinaryStreamFromBinaryData(BlobBinaryStream owner, BinaryDataRef data)
			{
				m_owner = owner;
				m_data = data;
			}

			public unsafe BinaryStreamFromBinaryData(BlobBinaryStream owner, NativeBinaryData* data)
			{
				m_owner = owner;
				m_data = new BinaryDataRef(data);
			}

			public BlobBinaryStream Owner
			{
				get { return m_owner; }
			}

			public unsafe bool IsNull()
			{
				return Module1.IsBinaryDataEmpty(m_data.Ptr);
			}

			public IBlobStreamImplementation Clone()
			{
				return new BinaryStreamFromBinaryData(m_owner, m_data);
			}

			/// <summary>
			/// Two binary-data sources are equal only if both are null or neither is and the native
			/// comparison matches. For any other kind this returns other.Equals(this), so that
			/// kind's rules decide, for example the blob source's blob-to-binary check.
			/// </summary>
			public unsafe bool Equals(IBlobStreamImplementation other)
			{
				BinaryStreamFromBinaryData otherAsBinaryData = other as BinaryStreamFromBinaryData;
				if (otherAsBinaryData != null)
				{
					bool otherIsNull = otherAsBinaryData.m_data.IsNull;
					if (m_data.IsNull)
					{
						return otherIsNull;
					}
					if (otherIsNull)
					{
						return false;
					}
					return Module1.BinaryDataEqual(m_data.Ptr, otherAsBinaryData.m_data.Ptr);
				}
				return other.Equals(this);
			}

			/// <summary>
			/// Null data sorts first: both null gives 0, only this null gives -1, only other null
			/// gives 1. For another kind the operands are swapped in other.CompareTo(this), so the
			/// result goes through InvertCompareToResult to keep this side's viewpoint.
			/// </summary>
			public unsafe int CompareTo(IBlobStreamImplementation other)
			{
				BinaryStreamFromBinaryData otherAsBinaryData = other as BinaryStreamFromBinaryData;
				if (otherAsBinaryData != null)
				{
					bool otherIsNull = otherAsBinaryData.m_data.IsNull;
					if (m_data.IsNull)
					{
						return otherIsNull ? 0 : -1;
					}
					return otherIsNull ? 1 : Module1.CompareBinaryData(m_data.Ptr, otherAsBinaryData.m_data.Ptr);
				}
				return ReferenceComparisonHelper.InvertCompareToResult(other.CompareTo(this));
			}

			/// <summary>
			/// Exposes the native pointer so the blob source can compare a blob with binary data
			/// directly.
			/// </summary>
			public unsafe BinaryData* GetBinaryData()
			{
				return m_data.Ptr;
			}

			public bool IsDataNull
			{
				get { return m_data.IsNull; }
			}

			public void Dispose()
			{
				GC.SuppressFinalize(this);
			}
		}

		private partial class BinaryStreamFromByteArray : IBlobStreamImplementation
		{
			private readonly BlobBinaryStream m_owner;
			/// <summary>
			/// Caller's array, stored as given; clones share it.
			/// </summary>
			private readonly byte[] m_data;

			public BinaryStreamFromByteArray(BlobBinaryStream owner, byte[] data)
			{
				m_owner = owner;
				m_data = data;
			}

			public BlobBinaryStream Owner
			{
				get { return m_owner; }
			}

			/// <summary>
			/// Clamps the request to the bytes left. With length 10, position 8 and count 5, 8 + 5
			/// exceeds 10, so 2 bytes (8 and 9) are copied and 2 is returned. Position equal to the
			/// length yields 0 for end of stream, and a position outside 0..length returns 0 rather
			/// than throwing. The sum is computed as long, so count + position does not overflow
			/// int.
			/// </summary>
			public int Read(byte[] buffer, int bufferOffset, long position, int count)
			{
				if (position >= 0 && position <= GetLength())
				{
					int length = count;
					if (count + position > GetLength())
					{
						length = (int)(GetLength() - position);
					}
					if (length == 0)
					{
						return 0;
					}
					Array.Copy(m_data, (int)position, buffer, bufferOffset, length);
					return length;
				}
				return 0;
			}

			public long GetLength()
			{
				return m_data.Length;
			}

			/// <summary>
			/// Even a zero-length array is non-null, so in CompareContent it orders after an
			/// EmptyBinaryStream, which does report null.
			/// </summary>
			public bool IsNull()
			{
				return false;
			}

			public IBlobStreamImplementation Clone()
			{
				return new BinaryStreamFromByteArray(m_owner, m_data);
			}

			/// <summary>
			/// No shortcut for arrays; equality is whatever the owners' general content comparison
			/// gives.
			/// </summary>
			public bool Equals(IBlobStreamImplementation other)
			{
				return m_owner.GeneralizedContentCompareTo(other.Owner) == 0;
			}

			public int CompareTo(IBlobStreamImplementation other)
			{
				return m_owner.GeneralizedContentCompareTo(other.Owner);
			}

			public void Dispose()
			{
				GC.SuppressFinalize(this);
			}
		}

		private partial class BinaryStreamFromBlob: IBlobStreamImplementation
		{
			private readonly BlobBinaryStream m_owner;
			private readonly BlobHandle m_blob;

			public BinaryStreamFromBlob(BlobBinaryStream owner, BlobHandle blob)
			{
				m_owner = owner;
				m_blob = blob;
			}

			public unsafe BinaryStreamFromBlob(BlobBinaryStream owner, LogReadResult* blob)
			{
				m_owner = owner;
				m_blob = new BlobHandle(blob);
			}

			public BlobBinaryStream Owner
			{
				get { return m_owner; }
			}

			public IBlobStreamImplementation Clone()
			{
				return new BinaryStreamFromBlob(m_owner, m_blob);
			}

			/// <summary>
			/// Blob against blob and blob against binary data use native helpers after the null
			/// checks (both null equal, one null unequal). Any other kind falls back to the owners'
			/// general content comparison.
			/// </summary>
			public unsafe bool Equals(IBlobStreamImplementation other)
			{
				BinaryStreamFromBlob otherAsBlob = other as BinaryStreamFromBlob;
				if (otherAsBlob != null)
				{
					bool otherIsNull = otherAsBlob.m_blob.IsNull;
					if (m_blob.IsNull)
					{
						return otherIsNull;
					}
					if (otherIsNull)
					{
						return false;
					}
					return Module1.BlobsEqual(m_blob.Ptr, otherAsBlob.m_blob.Ptr);
				}
				BinaryStreamFromBinaryData otherAsBinaryData = other as BinaryStreamFromBinaryData;
				if (otherAsBinaryData != null)
				{
					bool otherIsNull = otherAsBinaryData.IsDataNull;
					if (m_blob.IsNull)
					{
						return otherIsNull;
					}
					if (otherIsNull)
					{
						return false;
					}
					return Module1.BlobEqualsBinary(m_blob.Ptr, otherAsBinaryData.GetBinaryData());
				}
				return m_owner.GeneralizedContentCompareTo(other.Owner) == 0;
			}

			/// <summary>
			/// Same null ordering as Equals (null first), then native ordering for blob or
			/// binary-data partners; other kinds use the owners' general comparison.
			/// </summary>
			public unsafe int CompareTo(IBlobStreamImplementation other)
			{
				BinaryStreamFromBlob otherAsBlob = other as BinaryStreamFromBlob;
				if (otherAsBlob != null)
				{
					bool otherIsNull = otherAsBlob.m_blob.IsNull;
					if (m_blob.IsNull)
					{
						return otherIsNull ? 0 : -1;
					}
					return otherIsNull ? 1 : Module1.CompareBlobs(m_blob.Ptr, otherAsBlob.m_blob.Ptr);
				}
				BinaryStreamFromBinaryData otherAsBinaryData = other as BinaryStreamFromBinaryData;
				if (otherAsBinaryData != null)
				{
					bool otherIsNull = otherAsBinaryData.IsDataNull;
					if (m_blob.IsNull)
					{
						return otherIsNull ? 0 : -1;
					}
					return otherIsNull ? 1 : Module1.CompareBlobToBinary(m_blob.Ptr, otherAsBinaryData.GetBinaryData());
				}
				return m_owner.GeneralizedContentCompareTo(other.Owner);
			}

			public void Dispose()
			{
				GC.SuppressFinalize(this);
			}
		}

		private partial class BinaryStreamFromFileStream : IBlobStreamImplementation
		{
			private readonly BlobBinaryStream m_owner;
			/// <summary>
			/// Filestream entry handle; the owner-only constructor leaves it at its default value.
			/// </summary>
			private readonly FilestreamEntryHandle m_fsEntry;

			public BinaryStreamFromFileStream(BlobBinaryStream owner, FilestreamEntryHandle fsEntry)
			{
				m_owner = owner;
				m_fsEntry = fsEntry;
			}

			public BinaryStreamFromFileStream(BlobBinaryStream owner)
			{
				m_owner = owner;
			}

			public BlobBinaryStream Owner
			{
				get { return m_owner; }
			}

			public bool IsNull()
			{
				return false;
			}

			public IBlobStreamImplementation Clone()
			{
				return new BinaryStreamFromFileStream(m_owner, m_fsEntry);
			}

			public bool Equals(IBlobStreamImplementation other)
			{
				return m_owner.GeneralizedContentCompareTo(other.Owner) == 0;
			}

			public int CompareTo(IBlobStreamImplementation other)
			{
				return m_owner.GeneralizedContentCompareTo(other.Owner);
			}

			public void Dispose()
			{
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Backing implementation chosen at construction; every content query and comparison goes
		/// through it.
		/// </summary>
		private IBlobStreamImplementation m_pImpl;

		/// <summary>
		/// Current offset into the content; a fresh clone starts it at 0.
		/// </summary>
		private long m_position;

		public override bool CanRead
		{
			get { return true; }
		}

		public override bool CanSeek
		{
			get { return true; }
		}

		public override bool CanWrite
		{
			get { return false; }
		}

		public override sealed void Flush()
		{
			throw new NotImplementedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// The setter rejects values past Length with IndexOutOfRangeException; a value equal to
		/// Length is accepted and puts the stream at its end.
		/// </summary>
		public override long Position
		{
			get
			{
				return m_position;
			}
			set
			{
				if (value <= Length)
					m_position = value;
				else
					throw new IndexOutOfRangeException("Position cannot be greater than the length.");
			}
		}

		/// <summary>
		/// Begin sets the offset directly, Current adds to it, and End adds it to Length; with
		/// Length 100, Seek(-10, End) gives 90.
		/// </summary>
		public override sealed long Seek(long offset, SeekOrigin origin)
		{
			switch (origin)
			{
				case SeekOrigin.Begin:
				{
					m_position = offset;
					break;
				}
				case SeekOrigin.Current:
				{
					m_position += offset;
					break;
				}
				case SeekOrigin.End:
				{
					m_position = Length + offset;
					break;
				}
			}
			return m_position;
		}

		public override sealed void SetLength(long value)
		{
			throw new NotImplementedException("The method or operation is not implemented.");
		}

		public override sealed void Write(byte[] buffer, int offset, int count)
		{
			throw new NotImplementedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// The clone shares data through m_pImpl.Clone but starts at position 0, whatever this
		/// stream's position is.
		/// </summary>
		public override sealed BinaryStream CreateFreshCloneStream()
		{
			return new BlobBinaryStream(m_pImpl.Clone(), 0);
		}

		/// <summary>
		/// Cases the reference helper can settle end here. Otherwise a length mismatch returns
		/// false before any byte comparison.
		/// </summary>
		public override sealed bool Equals(BinaryStream other)
		{
			ReferenceComparisonHelper.ReferenceComparisonResult refResult = ReferenceComparisonHelper.ReferenceComparisonRight(this, other);
			if (ReferenceComparisonHelper.CanConvertResultToEqualsResult(refResult))
			{
				return ReferenceComparisonHelper.ConvertResultToEqualsResult(refResult);
			}
			if (Length != other.Length)
			{
				return false;
			}
			return CompareContentForEquals(other);
		}

		/// <summary>
		/// A non-BinaryStream argument becomes null through 'as' and is handled by the reference
		/// check.
		/// </summary>
		public override sealed bool Equals(object other)
		{
			return Equals(other as BinaryStream);
		}

		/// <summary>
		/// Starts at 0 and folds in each byte of DataHash with Hasher.Combine, so streams with the
		/// same data hash get the same code.
		/// </summary>
		public override sealed int GetHashCode()
		{
			int hash = 0;
			byte[] dataHash = DataHash;
			for (int i = 0; i < dataHash.Length; ++i)
			{
				Hasher.Combine(ref hash, dataHash[i]);
			}
			return hash;
		}

		public override sealed int CompareTo(object other)
		{
			return CompareTo(other as BinaryStream);
		}

		/// <summary>
		/// The reference helper may settle the order. Otherwise content is ordered through
		/// CompareContent with full ordering rather than equality only.
		/// </summary>
		public override sealed int CompareTo(BinaryStream other)
		{
			ReferenceComparisonHelper.ReferenceComparisonResult refResult = ReferenceComparisonHelper.ReferenceComparisonRight(this, other);
			if (ReferenceComparisonHelper.CanConvertResultToCompareToResult(refResult))
			{
				return ReferenceComparisonHelper.ConvertResultToCompareToResult(refResult);
			}
			return CompareContentForCompareTo(other);
		}

		/// <summary>
		/// Each factory wraps a private constructor for one source kind; CreateEmpty yields the
		/// EmptyBinaryStream-backed stream.
		/// </summary>
		internal static unsafe BlobBinaryStream CreateFromCoreBlob(LogReadResult* blob)
		{
			return new BlobBinaryStream(blob);
		}

		internal unsafe static BlobBinaryStream CreateFromField(ITable table, NativeField* coreField)
		{
			return new BlobBinaryStream(table, coreField);
		}

		internal unsafe static BlobBinaryStream CreateFromRowAssociatedData(Row row, SelsaRen.Log.Field field)
		{
			return new BlobBinaryStream(row, field);
		}

		internal unsafe static BlobBinaryStream CreateEmpty()
		{
			return new BlobBinaryStream();
		}

		internal unsafe static BlobBinaryStream CreateFromByteArray(byte[] data)
		{
			return new BlobBinaryStream(data);
		}

		internal unsafe static BlobBinaryStream CreateFromBinaryData(BinaryData* data)
		{
			return new BlobBinaryStream(data);
		}

		/// <summary>
		/// Used by CreateFreshCloneStream to wrap an already-cloned implementation at a given
		/// position.
		/// </summary>
		private BlobBinaryStream(IBlobStreamImplementation pImpl, long position)
		{
			m_pImpl = pImpl;
			m_position = position;
		}

		/// <summary>
		/// If building the implementation throws, success stays false and the finally block calls
		/// base.Dispose(true) before the exception propagates. On success nothing is disposed.
		/// </summary>
		private BlobBinaryStream()
		{
			m_position = 0;
			bool success = false;
			try
			{
				m_pImpl = new EmptyBinaryStream(this);
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		private bool CompareContentForEquals(BinaryStream other)
		{
			return CompareContent(other, true) == 0;
		}

		private int CompareContentForCompareTo(BinaryStream other)
		{
			return CompareContent(other, false);
		}

		/// <summary>
		/// A non-blob partner goes to the general content comparison. Otherwise both null gives 0,
		/// this null -1, other null 1. In equality-only mode, 1 means just "different", not
		/// "greater", because the implementation's Equals result is mapped to 0 or 1.
		/// </summary>
		private int CompareContent(BinaryStream other, bool compareForEqualityOnly)
		{
			BlobBinaryStream otherAsBlob = other as BlobBinaryStream;
			if (otherAsBlob == null)
			{
				return GeneralizedContentCompareTo(other);
			}
			bool otherIsNull = otherAsBlob.m_pImpl.IsNull();
			if (m_pImpl.IsNull())
			{
				return otherIsNull ? 0 : -1;
			}
			if (otherIsNull)
			{
				return 1;
			}
			if (compareForEqualityOnly)
			{
				return m_pImpl.Equals(otherAsBlob.m_pImpl) ? 0 : 1;
			}
			return m_pImpl.CompareTo(otherAsBlob.m_pImpl);
		}

		/// <summary>
		/// When disposing, the implementation is released, and base.Dispose(true) still runs in
		/// finally if that release throws. On the finalizer path only base.Dispose(false) runs.
		/// </summary>
		protected sealed override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseImplementation();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
