/*
 * Holds a row's change history as plain arrays: each operation carries its log position, DML type,
 * date, user, transaction id and state, plus one changed-flag and Field per value, while each
 * column carries a name and type. Every accessor indexes the arrays directly, so an index must be
 * below the matching array's length.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using SelsaRen.Engine;

namespace SelsaRen.Log
{
    [Serializable, ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    public sealed class RowHistory
    {
        public DmlOperationType GetOperationType(uint operation)
        {
            // The uint is cast to int unchecked, so 3000000000 becomes -1294967296; that or any
            // other out-of-range index throws IndexOutOfRangeException.
            return m_operations[(int)operation].m_type;
        }

        public string GetOperationUserName(uint operation)
        {
            return m_operations[(int)operation].m_userName;
        }

        public uint GetOperationsCount()
        {
            // Stored apart from m_operations.Length; nothing in this class keeps the two equal.
            return m_operationsCount;
        }

        public uint GetValuesCount()
        {
            return m_valuesCount;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HistoricValueChanged(uint operation, uint value)
        {
            // Value indexes are per operation, bounded by that operation's own m_values array.
            return m_operations[(int)operation].m_values[(int)value].m_valueChanged;
        }

        public Field GetHistoricValue(uint operation, uint value)
        {
            return m_operations[(int)operation].m_values[(int)value].m_value;
        }

        /// <summary>
        /// Columns are indexed independently of operations and their values.
        /// </summary>
        public string GetColumnName(uint column)
        {
            return m_columns[(int)column].m_name;
        }

        public SelsaRen.Engine.DatabaseFieldType GetColumnType(uint column)
        {
            return m_columns[(int)column].m_type;
        }

        public System.DateTime GetOperationDate(uint operation)
        {
            return m_operations[(int)operation].m_date;
        }

        public Lsn GetOperationLsn(uint operation)
        {
            return m_operations[(int)operation].m_lsn;
        }

        public TransactionId GetOperationTransactionId(uint operation)
        {
            return m_operations[(int)operation].m_transId;
        }

        public TransactionState GetOperationTransactionState(uint operation)
        {
            return m_operations[(int)operation].m_transState;
        }

        /// <summary>
        /// No member of this class assigns these fields, so they must already be filled when an
        /// instance is read.
        /// </summary>
        private uint m_operationsCount;
        private uint m_valuesCount;
        private HistoricOperation[] m_operations;
        private HistoricColumn[] m_columns;

        /// <summary>
        /// The nested types are Serializable too, since serializing RowHistory also serializes
        /// these arrays.
        /// </summary>
        [Serializable, ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
        private class HistoricValue
        {
            public bool m_valueChanged;
            public Field m_value;
        }

        [Serializable, ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
        private class HistoricOperation
        {
            public Lsn m_lsn;
            public DmlOperationType m_type;
            public System.DateTime m_date;
            public string m_userName;
            public TransactionId m_transId;
            public TransactionState m_transState;
            public HistoricValue[] m_values;
        }

        [Serializable, ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
        private class HistoricColumn
        {
            public string m_name;
            public SelsaRen.Engine.DatabaseFieldType m_type;
        }
    }
}
