/*
 * SQLite row for one recorded time: an auto-numbered TId, IdS, the time both as text and as an
 * integer, the scramble and the date.
 */
using System;


using SQLite.Net.Attributes;
namespace dorlabex
{
    public class Tiempo
    {
        [PrimaryKey, AutoIncrement]
        public int TId { get; set; }
        public int IdS { get; set; }
        public string TimesF { get; set; }
        public int Times { get; set; }
        public string Scrambless { get; set; }
        public DateTime Fecha { get; set; }
        public override string ToString()
        {
            // Joins TimesF, Scrambless and Fecha with spaces, and Fecha comes out in the current
            // culture's format.
            return string.Format("{0} {1} {2}", TimesF, Scrambless, Fecha);
        }

    }
}
