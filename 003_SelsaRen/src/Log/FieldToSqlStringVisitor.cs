/*
 * Renders field values as SQL literal text by overriding the base visitor's per-type Visit
 * methods. GUID and TimeSpan values take the base visitor's text and wrap it in single quotes.
 * XML, string and SqlString values go through PrepareForSql together with the field's column. Date
 * and time values are formatted with invariant culture into quoted yyyyMMdd-based strings, with
 * precision taken from the column's type and scale. Null SqlString or SqlDateTime values become
 * the bare NULL keyword.
 */
using System;
using System.Text;
using System.Globalization;
using SelsaRen.Engine;

namespace SelsaRen.Log
{
    internal class FieldToSqlStringVisitor : FieldToStringVisitor
    {
        #region Fields

        private static char SINGLE_QUOTE = '\'';
        private static string COLLATE_SUFFIX = " COLLATE ";
        private static string DATE_SQL_FORMAT = "yyyyMMdd";
        /// <summary>
        /// Entry i carries exactly i fractional-second digits, from none at index 0 up to seven at
        /// index 7, which is the tick precision DateTime can hold.
        /// </summary>
        private static string[] DATE_TIME_SQL_FORMAT_BY_SCALE = new string[8]
        {
            "yyyyMMdd HH:mm:ss",
            "yyyyMMdd HH:mm:ss.f",
            "yyyyMMdd HH:mm:ss.ff",
            "yyyyMMdd HH:mm:ss.fff",
            "yyyyMMdd HH:mm:ss.ffff",
            "yyyyMMdd HH:mm:ss.fffff",
            "yyyyMMdd HH:mm:ss.ffffff",
            "yyyyMMdd HH:mm:ss.fffffff"
        };

        /// <summary>
        /// Same ladder as the DateTime table with a trailing zzz, which writes the offset as a
        /// signed hours:minutes suffix such as +02:00.
        /// </summary>
        private static string[] DATE_TIME_OFFSET_SQL_FORMAT_BY_SCALE = new string[8]
        {
            "yyyyMMdd HH:mm:ss zzz",
            "yyyyMMdd HH:mm:ss.f zzz",
            "yyyyMMdd HH:mm:ss.ff zzz",
            "yyyyMMdd HH:mm:ss.fff zzz",
            "yyyyMMdd HH:mm:ss.ffff zzz",
            "yyyyMMdd HH:mm:ss.fffff zzz",
            "yyyyMMdd HH:mm:ss.ffffff zzz",
            "yyyyMMdd HH:mm:ss.fffffff zzz"
        };

        #endregion

        #region IFieldVisitor methods

        public override object Visit(IncomparableFieldImplementation<System.Data.SqlTypes.SqlXml> field)
        {
            return PrepareForSql(base.Visit(field).ToString(), field.Column);
        }

        public override object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlGuid> field)
        {
            return PutInQuotes(base.Visit(field).ToString());
        }

        public override object Visit(ComparableFieldImplementation<System.TimeSpan> field)
        {
            return PutInQuotes(base.Visit(field).ToString());
        }

        /// <summary>
        /// Unlike the GUID and TimeSpan overloads, this passes the raw value on rather than the
        /// base visitor's text.
        /// </summary>
        public override object Visit(ComparableFieldImplementation<string> field)
        {
            return PrepareForSql(field.Value, field.Column);
        }

        public override object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlString> field)
        {
            System.Data.SqlTypes.SqlString sqlString = field.Value;

            // A null SqlString becomes the bare NULL keyword, as a null SqlDateTime does.
            if (sqlString.IsNull)
                return "NULL";
            return PrepareForSql(sqlString.Value, field.Column);
        }

        public override object Visit(ComparableFieldImplementation<System.Data.SqlTypes.SqlDateTime> field)
        {
            System.Data.SqlTypes.SqlDateTime dateTime = field.Value;
            if (!dateTime.IsNull)
            {
                string format;//examples: yyyyMMdd, yyyyMMdd HH:mm:ss or yyyyMMdd HH:mm:ss.ffff

                DateTime value = dateTime.Value;
                IColumn column = field.Column;
                // A Date column always gets the bare yyyyMMdd format, so any time of day in the
                // value is dropped and the scale is never consulted.
                if (column.Type == DatabaseFieldType.Date)
                {
                    format = DATE_SQL_FORMAT;
                }
                else
                {
                    format = GetDateTimeFormatByScale(DATE_TIME_SQL_FORMAT_BY_SCALE, column.Scale);
                }
                // Invariant culture keeps the digits and the ':' time separator fixed whatever the
                // current culture is. Example: 14:05:09.1234567 with the three-digit entry renders
                // its time part as 14:05:09.123.
                return PutInQuotes(value.ToString(format, CultureInfo.InvariantCulture));
            }
            return "NULL";
        }

        /// <summary>
        /// DateTime is a struct and cannot be null here, so unlike the SqlDateTime overload there
        /// is no NULL branch.
        /// </summary>
        public override object Visit(ComparableFieldImplementation<System.DateTime> field)
        {
            string format;//examples: yyyyMMdd, yyyyMMdd HH:mm:ss or yyyyMMdd HH:mm:ss.ffff

            DateTime value = field.Value;
            IColumn column = field.Column;
            if (column.Type == DatabaseFieldType.Date)
            {
                format = DATE_SQL_FORMAT;
            }
            else
            {
                format = GetDateTimeFormatByScale(DATE_TIME_SQL_FORMAT_BY_SCALE, column.Scale);
            }
            return PutInQuotes(value.ToString(format, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// There is no Date-type check here: every DateTimeOffset is formatted from the offset
        /// table according to the column's scale.
        /// </summary>
        public override object Visit(ComparableFieldImplementation<DateTimeOffset> field)
        {
            string format;//example: yyyyMMdd HH:mm:ss.fffff zzz

            DateTimeOffset dateTimeOffset = field.Value;
            int scale = field.Column.Scale;
            format = GetDateTimeFormatByScale(DATE_TIME_OFFSET_SQL_FORMAT_BY_SCALE, scale);
            return PutInQuotes(dateTimeOffset.ToString(format, CultureInfo.InvariantCulture));
        }

        #endregion

        #region FieldValue Functions

        /// <summary>
        /// The builder's capacity, value length plus two, exactly fits the two added quotes; a null
        /// value throws on value.Length.
        /// </summary>
        private static string PutInQuotes(string value)
        {
            StringBuilder converted = new StringBuilder(value.Length + 2);
            converted.Append(SINGLE_QUOTE);
            converted.Append(value);
            converted.Append(SINGLE_QUOTE);

            return converted.ToString();
        }

        /// <summary>
        /// Makes the same choice as the DateTime Visit methods: yyyyMMdd for Date columns,
        /// otherwise the table entry picked by scale.
        /// </summary>
        private static string GetDateTimeSqlFormat(IColumn column)
        {
            if (column.Type == DatabaseFieldType.Date)
                return DATE_SQL_FORMAT;
            else
                return GetDateTimeFormatByScale(DATE_TIME_SQL_FORMAT_BY_SCALE, column.Scale);
        }

        private static string GetDateTimeOffsetSqlFormat(int scale)
        {
            return GetDateTimeFormatByScale(DATE_TIME_OFFSET_SQL_FORMAT_BY_SCALE, scale);
        }
        #endregion
    }
}
