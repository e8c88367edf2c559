/*
 * Reads nullable DataRow columns, mapping DBNull (and, for strings, the text "Null") to "" or
 * null; other values are cast directly, so a column must already hold a string, bool or DateTime.
 */
using System;

namespace LanroVel.Utils
{
    class DataRowUtil
    {
        public static String ToString(System.Data.DataRow dr, String fieldName)
        {
            return dr.IsNull(fieldName) || dr[fieldName].ToString() == "Null" ? "" : (String)dr[fieldName];
        }
        public static bool? ToBool(System.Data.DataRow dr, String fieldName)
        {
            return dr.IsNull(fieldName) ? (bool?)null : (bool)dr[fieldName];
        }
        public static DateTime? ToDateTime(System.Data.DataRow dr, String fieldName)
        {
            return dr.IsNull(fieldName) ? (DateTime?)null : (DateTime)dr[fieldName];
        }


    }
}
