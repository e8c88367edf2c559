/*
 * SQLite row for a session with an auto-numbered SId, a name and an integer type.
 */
using SQLite.Net.Attributes;

namespace dorlabex
{
    public class Sesiones
    {
        [PrimaryKey, AutoIncrement]
        public int SId { get; set; }
        public string SName { get; set; }
        public int ScrblType { get; set; }

        public string Ses
        {
            // SId 3, SName "OH" and ScrblType 2 give "3 OH 2".
            get { return string.Format("{0} {1} {2}", SId, SName, ScrblType); }
        }
    }
}
