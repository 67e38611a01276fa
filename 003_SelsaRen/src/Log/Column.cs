/*
 * Describes one table column's metadata (identifiers, name, type declarations, storage type codes,
 * size, precision, collation and key membership) as read-only properties over private fields. A
 * private constructor fills neutral defaults, and a single shared instance built that way serves
 * as the null column. Two static helpers sort a DatabaseFieldType into one of two blob type
 * groups.
 */
using System;

namespace SelsaRen.Log
{
    /// <summary>
    /// Marked serializable, so every private field, including those without a getter, is carried
    /// when an instance is serialized.
    /// </summary>
    [Serializable]
    public sealed class Column : SelsaRen.Engine.IColumn
    {
        private int m_tableId;
        private int m_id;
        private string m_name;
        private string m_sqlServerTypeDeclaration;
        private string m_fullTypeDeclaration;
        private int m_xusertype;
        private int m_length;
        private int m_minLength;
        private int m_xoffset;
        private int m_nullbit;
        private int m_collationid;
        private short m_bitpos;
        private byte m_xtype;
        private byte m_xprec;
        private byte m_xscale;
        private byte m_typestat;
        private bool m_isVariable;
        private bool m_isBlob;
        private bool m_isIdentity;
        private bool m_isNullable;
        private bool m_isSparse;
        private bool m_isFileStream;
        private bool m_isUniqueifier;
        private bool m_isDropped;
        private bool m_isComputed;
        private bool m_isPartOfPrimaryKey;
        private bool m_isPartOfClusteredIndex;

        public int TableOwnerId { get { return m_tableId; } }
        public int Id { get { return m_id; } }
        public string Name { get { return m_name; } }
        public string SqlServerTypeDeclaration { get { return m_sqlServerTypeDeclaration; } }
        public string FullTypeDeclaration { get { return m_fullTypeDeclaration; } }
        public SelsaRen.Engine.DatabaseFieldType Type
        {
			get 
			{
				// A user alias type reports its base type, so a column whose m_xtype is 167 and
				// m_xusertype is 257 reports type 167.
				return (SelsaRen.Engine.DatabaseFieldType) m_xtype;
			}
        }
        public int TypeId { get { return m_xtype; } }
        public int UserTypeId { get { return m_xusertype; } }
        public int Length { get { return m_length; } }
        public int MinLength { get { return m_minLength; } }
        /// <summary>
        /// Precision and Scale widen the stored byte codes, so values stay within 0 to 255.
        /// </summary>
        public int Precision { get { return m_xprec; } }
        public int Scale { get { return m_xscale; } }
        public int CollationId { get { return m_collationid; } }
        /// <summary>
        /// Resolved on each read through the SystemProperties singleton rather than stored; a
        /// column left at defaults asks for collation id 0.
        /// </summary>
        public string CollationName { get { return SystemProperties.Instance().GetCollationName(m_collationid); } }
        public bool IsPartOfPrimaryKey { get { return m_isPartOfPrimaryKey; } }
        public bool IsPartOfClusteredIndex { get { return m_isPartOfClusteredIndex; } }
		public bool IsFileStream { get { return m_isFileStream; } }
		public bool IsComputed { get { return m_isComputed; } }

        private Column() 
        { 
            m_tableId = 0; 
            m_id = 0; 
            // Text fields start as Utility.NULL_STRING rather than a C# null reference.
            m_name = Utility.NULL_STRING; 
            m_sqlServerTypeDeclaration = Utility.NULL_STRING;
            m_fullTypeDeclaration = Utility.NULL_STRING;
            m_xusertype = 0;
            m_length = 0;
            m_minLength = 0; 
            m_xoffset = 0; 
            m_nullbit = 0; 
            m_collationid = 0;
            m_bitpos = 0;
            m_xtype = 0;
            m_xprec = 0;
            m_xscale = 0;
            m_typestat = 0;
            m_isVariable = false;
            m_isBlob = false;
            m_isIdentity = false;
            // Nullable is the only flag defaulting to true, so the null column reports IsNullable
            // as true.
            m_isNullable = true;
            m_isSparse = false;
            m_isFileStream = false;
            m_isUniqueifier = false;
            m_isDropped = false;
            m_isComputed = false;
            m_isPartOfPrimaryKey = false;
            m_isPartOfClusteredIndex = false;
        }

		///<summary>
		///Represents a null log storage column
		///</summary>
		internal static Column NullColumn
		{
			// Every call returns the same shared instance, so callers can compare against it by
			// reference.
			get { return s_nullColumn; }
		}

        internal bool IsNullable { get { return m_isNullable; } }
        internal bool IsIdentity { get { return m_isIdentity; } }

		internal static bool IsOldBlobType(SelsaRen.Engine.DatabaseFieldType type)
		{
			// Matches text, image and ntext; the set is disjoint from IsNewBlobType, so dbtext
			// returns true here and false there.
			return type == SelsaRen.Engine.DatabaseFieldType.dbtext || type == SelsaRen.Engine.DatabaseFieldType.dbimage || type == SelsaRen.Engine.DatabaseFieldType.dbntext;
		}

		internal static bool IsNewBlobType(SelsaRen.Engine.DatabaseFieldType type)
		{
			// Matches varchar, varbinary, nvarchar and xml by type code alone; length is not
			// consulted, so a short varchar column still returns true.
			return type == SelsaRen.Engine.DatabaseFieldType.dbvarchar
				|| type == SelsaRen.Engine.DatabaseFieldType.dbvarbinary
				|| type == SelsaRen.Engine.DatabaseFieldType.dbnvarchar
				|| type == SelsaRen.Engine.DatabaseFieldType.dbxml;
		}

		///<summary>
		///Represents a null column used in log storage
		///</summary>
		private static Column s_nullColumn = new Column();
    }
}
