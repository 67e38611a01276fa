using System;
using System.Data.SqlTypes;
using SelsaRen.EngineCore;
using SelsaRen.Engine;
using SelsaRen.Common;
using System.Globalization;

namespace SelsaRen.Log
{
    /// <summary>
    /// The visitor to be implemented by the core engine in order to provide the 
    /// string representation of a field 
    /// </summary>
	internal partial class FieldToStringVisitor : IFieldVisitor
	{
        /// <summary>
        /// Only a NULL SqlDateTime gets this text. Other null fields render as Utility.NULL_STRING.
        /// </summary>
        protected static string DATE_TIME_NULL = "N/A";
        protected static string ZERO = "0";
        /// <summary>
        /// Booleans render as 1 and 0, not True and False.
        /// </summary>
        protected static string ONE = "1";
        protected static string DATE_ISO_FORMAT = "yyyy-MM-dd";
        /// <summary>
        /// The index equals the column scale, from 0 to 7. For example, scale 3 gives three
        /// fraction digits. Scale 7 matches the 100-nanosecond tick resolution of DateTime.
        /// </summary>
        protected static String[] DATE_TIME_ISO_FORMAT_BY_SCALE = new String[]
                        {
                            "yyyy-MM-dd HH:mm:ss",
                            "yyyy-MM-dd HH:mm:ss.f",
                            "yyyy-MM-dd HH:mm:ss.ff",
                            "yyyy-MM-dd HH:mm:ss.fff",
                            "yyyy-MM-dd HH:mm:ss.ffff",
                            "yyyy-MM-dd HH:mm:ss.fffff",
                            "yyyy-MM-dd HH:mm:ss.ffffff",
                            "yyyy-MM-dd HH:mm:ss.fffffff",
                        };

        /// <summary>
        /// This array has the same scale-to-index rule as the array above, plus the UTC offset as
        /// "zzz" (for example, +02:00).
        /// </summary>
        protected static String[] DATE_TIME_OFFSET_ISO_FORMAT_BY_SCALE = new String[]
                        {
                            "yyyy-MM-dd HH:mm:ss zzz",
                            "yyyy-MM-dd HH:mm:ss.f zzz",
                            "yyyy-MM-dd HH:mm:ss.ff zzz",
                            "yyyy-MM-dd HH:mm:ss.fff zzz",
                            "yyyy-MM-dd HH:mm:ss.ffff zzz",
                            "yyyy-MM-dd HH:mm:ss.fffff zzz",
                            "yyyy-MM-dd HH:mm:ss.ffffff zzz",
                            "yyyy-MM-dd HH:mm:ss.fffffff zzz",
                        };

        /// <summary>
        /// With g8 and g16, a float and a double keep their significant digits. Together with
        /// InvariantCulture, the decimal separator is always a dot.
        /// </summary>
        protected static String SINGLE_FORMAT = "g8";
        protected static String DOUBLE_FORMAT = "g16";
        /// <summary>
        /// With f4, money always shows four decimals. For example, 5 renders as "5.0000" and
        /// 12.3456 renders as "12.3456".
        /// </summary>
        protected static String MONEY_FORMAT = "f4";

        /// <summary>
        /// Visits the generic field object
        /// </summary>
        /// <param name="field">Generic field object (NULL)</param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(NullFieldImplementation field)
        {
            return Utility.NULL_STRING;
        }

        /// <summary>
        /// Visits IncomparableFieldImplementation which holds SqlBytes instance
        /// </summary>
        /// <param name="field">
        /// Incomparable field object holding SqlBytes instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(IncomparableFieldImplementation<System.Data.SqlTypes.SqlBytes> field)
        {
            // Reading SqlBytes.Value on a NULL SqlBytes throws SqlNullValueException. NULL
            // binaries built by CreateNullSqlBytesFieldImplementation do not reach this text as a
            // string.
            return Engine.Utility.ConvertBytesToHexString(field.Value.Value);
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlGuid instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlGuid instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlGuid> field)
        {
            SqlGuid value = field.Value;
            // A NULL SqlGuid renders as "Null".
            return value.ToString();
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlByte instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlByte instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlByte> field)
        {
            SqlByte value = field.Value;
            // The value goes through SqlString, so a NULL byte yields "Null" rather than an
            // exception.
            SqlString sqlstring = value.ToSqlString();
            return sqlstring.ToString();
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds TimeSpan instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding TimeSpan instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<TimeSpan> field)
        {
            TimeSpan value = field.Value;
            // TimeSpan.ToString() uses the invariant constant format, for example
            // "1.02:03:04.5000000".
            return value.ToString();
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlInt32 instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlInt32 instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlInt32> field)
        {
            SqlInt32 value = field.Value;
            // A NULL SqlInt32 renders as "Null" through SqlString.
            SqlString sqlstring = value.ToSqlString();
            return sqlstring.ToString();
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlInt16 instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlInt16 instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlInt16> field)
        {
            SqlInt16 value = field.Value;
            SqlString sqlstring = value.ToSqlString();
            return sqlstring.ToString();
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlSingle instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlSingle instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlSingle> field)
        {
            SqlSingle value = field.Value;
            // SqlSingle.Value throws SqlNullValueException when the value is NULL.
            return value.Value.ToString(SINGLE_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlString instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlString instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlString> field)
        {
            SqlString value = field.Value;
            // SqlString.Value throws SqlNullValueException when the value is NULL, unlike
            // ToString.
            return value.Value;
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlMoney instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlMoney instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlMoney> field)
        {
            SqlMoney value = field.Value;
            // SqlMoney.Value throws SqlNullValueException when the value is NULL.
            return value.Value.ToString(MONEY_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlDouble instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlDouble instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlDouble> field)
        {
            SqlDouble value = field.Value;
            // SqlDouble.Value throws SqlNullValueException when the value is NULL.
            return value.Value.ToString(DOUBLE_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds decimal instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding decimal instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Decimal> field)
        {
            decimal value = field.Value;
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds DateTimeOffset instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding DateTimeOffset instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<DateTimeOffset> field)
        {
            String format;

            DateTimeOffset value = field.Value;
            IColumn column = field.Column;
            // The column scale chooses how many fraction digits are printed. It is not taken from
            // the value itself.
            int scale = column.Scale;

            format = GetDateTimeFormatByScale(DATE_TIME_OFFSET_ISO_FORMAT_BY_SCALE, scale);
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds SqlDateTime instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding SqlDateTime instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlDateTime> field)
        {
            // Of all the visit methods here, only the SqlDateTime one checks for NULL before
            // formatting.
            if (!field.Value.IsNull)
            {
                String format;

                SqlDateTime value = field.Value;
                IColumn column = field.Column;

                // DATE columns print the date part only, whatever their scale.
                if (column.Type == DatabaseFieldType.selsaren_logtype_date)
                {
                    // Standard data type DATE provides SqlDbType.Date in the ADO.NET
                    format = DATE_ISO_FORMAT;
                }
                else
                {
                    // SqlDateTime is converted to DateTime before formatting, so the fraction
                    // digits come from DateTime ticks.
                    format = GetDateTimeFormatByScale(DATE_TIME_ISO_FORMAT_BY_SCALE, column.Scale);
                }
                
                return value.Value.ToString(format, CultureInfo.InvariantCulture);
            }
            return DATE_TIME_NULL;
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds DateTime instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding DateTime instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.DateTime> field)
        {
            String format;

            DateTime value = field.Value;
            IColumn column = field.Column;

            // This is the same choice as GetDateTimeIsoFormat. Both must stay in step.
            if (column.Type == DatabaseFieldType.selsaren_logtype_date)
            {
                // Standard data type DATE provides SqlDbType.Date in the ADO.NET
                format = DATE_ISO_FORMAT;
            }
            else
            {
                format = GetDateTimeFormatByScale(DATE_TIME_ISO_FORMAT_BY_SCALE, column.Scale);
            }

            // InvariantCulture keeps the separators and digits independent of the machine culture.
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds bool instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding bool instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<bool> field)
        {
            string boolVal;

            if (field.Value == true)
                boolVal = ONE;
            else
                boolVal = ZERO;

            return boolVal;
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds long instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding long instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<long> field)
        {
            long value = field.Value;
            // Unlike the other numeric types, a long uses the current culture here.
            return value.ToString();
        }

        /// <summary>
        /// Visits ComparableFieldImplementation which holds System.String instance
        /// </summary>
        /// <param name="field">
        /// Comparable field object holding System.String instance
        /// </param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(ComparableFieldImplementation<System.String> field)
        {
            return field.Value;
        }

        /// <summary>
        /// Visits field which is not one of above declared types
        /// </summary>
        /// <param name="field">Generic field object</param>
        /// <returns>Returns string value of the field data</returns>
        public virtual object Visit(IField field)
        {
            // This is the fallback for field types without a dedicated overload. It throws if
            // GetValue returns null.
            return field.GetValue().ToString();
        }

        /// <summary>
        /// Gets FORMAT Returns DateTime represented by column
        /// </summary>
        /// <param name="column">Column with date-time type</param>
        /// <returns>Returns custom format</returns>
        protected static string GetDateTimeIsoFormat(IColumn column)
        {
            // DATE columns ignore the scale and print only the date part.
            if (column.Type == DatabaseFieldType.selsaren_logtype_date)
            {
                return DATE_ISO_FORMAT;
            }

            return GetDateTimeFormatByScale(DATE_TIME_ISO_FORMAT_BY_SCALE, column.Scale);
        }

        /// <summary>
        /// Gets FORMAT Returns DateTimeOffset represented by column
        /// </summary>
        /// <param name="scale">Scale of the date-time column</param>
        /// <returns>Returns custom format</returns>
        protected static string GetDateTimeOffsetIsoFormat(int scale)
        {
            return GetDateTimeFormatByScale(DATE_TIME_OFFSET_ISO_FORMAT_BY_SCALE, scale);
        }
    }
}
