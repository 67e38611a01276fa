using System;
using System.Linq;
using System.Data.SqlTypes;
using SelsaRen.EngineCore;

namespace SelsaRen.Log
{
    /// <summary>
    /// This class has responsability to create an instance of one of implementation of IField interface.
    /// We are using the GoF's Visitor design pattern here (SelsaRen.Common.IVisitor) to make the whole
    /// thing simpler and solve the architectural problem that we have. That is, we need to create an object
    /// with Template Generics which cannot be called with the unmanaged code.
    /// </summary>
    partial class FieldFactoryWorker
    {
        /// <summary>
        /// A direct reference to the factory
        /// </summary>
        unsafe FieldFactory* m_factory;

        /// <summary>
        /// The owner row of this field.
        /// </summary>
        Row m_row;

        /// <summary>
        /// The value
        /// </summary>
        Field m_field;

        /// <summary>
        /// This is core field object
        /// </summary>
        SelsaRen.Common.bml m_coreField;

        /// <summary>
        /// The constructor which sets the reference to the factory.
        /// </summary>
        /// <param name="factory">The reference to the employing factory.</param>
        public unsafe FieldFactoryWorker(FieldFactory* factory)
        {
            // The worker only stores this factory pointer; it neither creates nor frees it, so the
            // factory must outlive every use of this worker.
            m_factory = factory;
        }

        /// <summary>
        /// The complementary method for 'create' methods which returns the produced value.
        /// </summary>
        /// <returns>A Reflected Field object which is most probably a specialization.</returns>
        public Field EndCreateField()
        {
            // Each Set/Create method only replaces m_field, so only the last one called before
            // this method decides the returned field.
            Field retVal = m_field;

            // some kinds of cleanup
            m_field = null;
            // Clearing the row, the core field and the result keeps the next field from picking up
            // this one's state. A second call without a new Set/Create in between returns null.
            m_row = null;
            m_coreField = null;

            return retVal;
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlDecimal type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlDecimalField(SqlDecimal obj)
        {
            // Every field is built with whatever m_row and m_coreField hold at that moment. Both
            // must be set before any Set/Create call, because EndCreateField clears them.
            m_field = new ComparableFieldImplementation<SqlDecimal>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of DateTime type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetDateTimeField(System.DateTime obj)
        {
            m_field = new ComparableFieldImplementation<System.DateTime>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlMoney type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlMoneyField(SqlMoney obj)
        {
            m_field = new ComparableFieldImplementation<SqlMoney>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlString type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlStringField(SqlString obj)
        {
            m_field = new ComparableFieldImplementation<SqlString>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of long type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetInt64Field(long obj)
        {
            m_field = new ComparableFieldImplementation<long>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of bool type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetBooleanField(bool obj)
        {
            m_field = new ComparableFieldImplementation<bool>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlDateTime type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlDateTimeField(SqlDateTime obj)
        {
            m_field = new ComparableFieldImplementation<SqlDateTime>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of DateTimeOffset type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetDateTimeOffsetField(DateTimeOffset obj)
        {
            m_field = new ComparableFieldImplementation<DateTimeOffset>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlDouble type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlDoubleField(SqlDouble obj)
        {
            m_field = new ComparableFieldImplementation<SqlDouble>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlInt32 type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlInt32Field(SqlInt32 obj)
        {
            m_field = new ComparableFieldImplementation<SqlInt32>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlSinlge type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlSingleField(SqlSingle obj)
        {
            m_field = new ComparableFieldImplementation<SqlSingle>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlInt16 type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlInt16Field(SqlInt16 obj)
        {
            m_field = new ComparableFieldImplementation<SqlInt16>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of TimeSpan type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetTimeSpanField(System.TimeSpan obj)
        {
            m_field = new ComparableFieldImplementation<System.TimeSpan>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlByte type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlByteField(SqlByte obj)
        {
            m_field = new ComparableFieldImplementation<SqlByte>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of SqlGuid type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetSqlGuidField(SqlGuid obj)
        {
            m_field = new ComparableFieldImplementation<SqlGuid>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the comparable field with the real implementation of System.String type.
        /// </summary>
        /// <param name="obj">The value for the field.</param>
        public void SetStringField(string obj)
        {
            m_field = new ComparableFieldImplementation<string>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates the null field.
        /// </summary>
        public void CreateNullFieldImplementation()
        {
            // This is the same result as Visit(bre*), which builds a NullFieldImplementation
            // without any value.
            m_field = new NullFieldImplementation(m_row, m_coreField);
        }


        /// <summary>
        /// Create an incomparable value field holding value of type SqlBytes (read: System.Data.SqlTypes.SqlBytes).
        /// </summary>
        /// <remarks>This kind of field implementation is created when the appropriate DatabaseFieldType is
        /// selsaren_logtype_binary
        /// </remarks>
        /// <param name="value">A value that this field is going to represent.</param>
        public void SetSqlBytesField(SqlBytes value)
        {
            // Binary values become incomparable fields. Only the scalar and string types above are
            // wrapped in ComparableFieldImplementation.
            m_field = new IncomparableFieldImplementation<SqlBytes>(value, m_row, m_coreField);
        }

        /// <summary>
        /// Create an incomparable value field holding value of type SqlBytes built from the given byte array.
        /// </summary>
        /// <param name="value">A value that this field is going to represent.</param>
        public void SetByteArrayField(byte[] value)
        {
            // The array is wrapped in SqlBytes, so this produces the same field type as
            // SetSqlBytesField.
            SqlBytes obj = new SqlBytes(value);
            m_field = new IncomparableFieldImplementation<SqlBytes>(obj, m_row, m_coreField);
        }

        /// <summary>
        /// Creates an incomparable field whose underlaying type is SqlBytes initialized 
        /// to NULL that have been detected by the LOB manager.
        /// </summary>
        public void CreateNullSqlBytesFieldImplementation()
        {
            // A parameterless SqlBytes is a SQL NULL (IsNull is true). The field therefore keeps
            // the SqlBytes type instead of becoming a NullFieldImplementation.
            SqlBytes value = new SqlBytes();
            m_field = new IncomparableFieldImplementation<SqlBytes>(value, m_row, m_coreField);
        }

        /// <summary>
        /// Creates a comparable field of type DateTime with the given Ticks.
        /// </summary>
        /// <param name="ticks">The value that represents the time span, used to initialize the DateTime</param>
        public void CreateDateTimeValueField(long ticks)
        {
            // Ticks are 100-nanosecond units counted from 0001-01-01. A value outside the DateTime
            // range makes the constructor throw ArgumentOutOfRangeException.
            DateTime value = new DateTime(ticks);
            m_field = new ComparableFieldImplementation<DateTime>(value, m_row, m_coreField);
        }

        /// <summary>
        /// Creates a comparable field of type Money (see System.Data.SqlTypes.SqlMoney).
        /// </summary>
        /// <param name="value">The money value around which the field is going to be created.</param>
        public void CreateSqlMoneyValueField(long value)
        {
            // ObriTix internally cares its money values in a proprietary format:
            // money values are kept as integral by ObriTix's engine, that is, multiplied by 10,000
            // try to get the 4 digit precision.
            int moneyScale = 10000;
            // Decimal division is exact here. For example, 123456 becomes 12.3456 and -50000
            // becomes -5. If the result is outside the SqlMoney range, the constructor throws.
            SqlMoney money = new SqlMoney((decimal)value / moneyScale);

            // The scaled value is stored, not the raw integer, so comparisons and text output work
            // on the real amount.
            m_field = new ComparableFieldImplementation<SqlMoney>(money, m_row, m_coreField);
        }

        /// <summary>
        /// Create a NULL SQL_VARIANT field.
        /// </summary>
        public void CreateNullSqlVariantFieldImplementation()
        {
            // A NULL variant is still a SqlVariantFieldImplementation, not a
            // NullFieldImplementation, so visitors dispatch it as a variant.
            m_field = new SqlVariantFieldImplementation(null, m_row, m_coreField);
        }

        /// <summary>
        /// Creates an ErrorField object
        /// </summary>
        /// <param name="ex">Exception that indicates reason of failure upon the field creation</param>
        public void CreateErrorFieldImplementation(Exception ex)
        {
            // Only the message text is kept; the exception object and its stack are dropped. A
            // null ex throws NullReferenceException here.
            m_field = new ErrorFieldImplementation(ex.Message, m_row, m_coreField);
        }

        /// <summary>
        /// Visits the field with SQL_VARIANT type
        /// </summary>
        /// <param name="value">Field with the SQL_VARIANT value</param>
        public unsafe void Visit(SqlVariant* value)
        {
            // Variant values are routed to the partial method that builds the variant field from
            // the unmanaged value.
            CreateSqlVariantFieldImplementation(value);
        }

        /// <summary>
        /// Creates the null field.
        /// </summary>
        /// <param name="nullValue">The null value of this record</param>
        public unsafe void Visit(bre* nullValue)
        {
            // The unmanaged null value is not read; any null record gives the same field.
            m_field = new NullFieldImplementation(m_row, m_coreField);
        }
    }
}
