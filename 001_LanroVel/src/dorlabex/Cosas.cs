/*
 * SQLite table row holding an auto-numbered key and one flag, with Ses giving that flag as text.
 */
using SQLite.Net.Attributes;

namespace dorlabex
{
    class Cosas
    {
        [PrimaryKey, AutoIncrement]
        public int CId { get; set; }
        public bool inspreccion { get; set; }

        public string Ses
        {
            // A bool formats as "True" or "False".
            get { return string.Format("{0}", inspreccion); }
        }
    }
}
