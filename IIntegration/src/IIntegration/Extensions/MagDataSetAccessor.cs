/*
 * Extension methods that read a named column from a DataRow as a string, decimal, bool, DateTime
 * or int. They return a default instead of failing when the cell is null, DBNull or of an
 * unexpected type. Every reader goes through the private Get, so a column name missing from the
 * table still makes the DataRow indexer throw.
 */
using System;
using System.Collections.Generic; // For IEnumerable<string>
using System.Data; // For DataRow

namespace IIntegration.Extensions
{
    public static class MagDataSetAccessor
    {
        public static string GetString(this DataRow row, string field)
        {
            object value = row.Get(field);
            // Any other value is converted with ToString, so a number or date comes back in its
            // default text form.
            return value == null || value == DBNull.Value ? null : value.ToString();
        }

        /// <summary>
        /// Only int, decimal and string are converted, so another boxed type such as double or long
        /// returns 0. An unparseable string also gives 0, because TryParse sets the out value to
        /// zero on failure.
        /// </summary>
        public static decimal GetDecimal(this DataRow row, string field)
        {
            object value = row.Get(field);

            if (value == null || value == DBNull.Value)
                return 0;
            if (value is int)
                return (int)value;
            if (value is decimal)
                return (decimal)value;
            if (value is string)
            {
                decimal returnValue;
                decimal.TryParse((string)value, out returnValue);
                return returnValue;
            }
            return 0;
        }

        public static bool GetBool(this DataRow row, string field)
        {
            object value = row.Get(field);
            if (value == null || value == DBNull.Value)
                return false;
            // need to handle cases where this is a string
            if (value is string str)
            {
                // "TRUE" matches in any casing, and "1" is the only numeric text accepted, so
                // "yes" or "0" give false. A boxed int 1 is neither string nor bool and falls
                // through to false.
                if (str.ToUpper() == "TRUE" || str == "1")
                    return true;
                return false;
            }
            if (value is bool)
                return (bool)value;

            return false;
        }

        public static DateTime GetDateTime(this DataRow row, string field)
        {
            object value = row.Get(field);

            if (value == null || value == DBNull.Value)
                return DateTime.MinValue;
            if (value is DateTime)
                return (DateTime)value;
            if (value is string && DateTime.TryParse((string)value, out DateTime dt))
            {
                return dt;
            }

            return DateTime.MinValue;
        }

        public static int GetInt(this DataRow row, string field)
        {
            object value = row.Get(field);

            if (value == null || value == DBNull.Value)
                return 0;
            if (value is int)
                return (int)value;
            if (value is decimal)
                return (int)(decimal)value;

            // string specific
            if (value is string valueStr)
            {
                // Text with a decimal point is parsed as decimal and truncated toward zero, so
                // "3.9" gives 3 and "-2.7" gives -2.
                if (valueStr.Contains("."))
                {
                    decimal.TryParse(valueStr, out decimal dec);
                    return (int)dec;
                }
                else
                {
                    int.TryParse(valueStr, out int result);
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Stops at the first listed field holding a non-null value; an empty field list returns
        /// false.
        /// </summary>
        public static bool HasDataInField(this DataRow row, IEnumerable<string> fields)
        {
            // treat null or DBNull.Value as empty
            bool hasValue = false;
            foreach (string field in fields)
            {
                object value = row.Get(field);
                if (!(value == DBNull.Value || value == null))
                {
                    hasValue = true;
                    break;
                }
            }
            return hasValue;
        }

        private static object Get(this DataRow row, string field)
        {
            return row[field];
        }
    }
}
