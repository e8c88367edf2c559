using System.Linq;

namespace LanroVel.Utils
{
    class ExtendedWindowStyles
    {
        public const int WS_EX_COMPOSITED = 0x02000000;//' transparent form 
        /// <summary>
        /// Declared long, unlike the others, so it needs a cast when combined with an int ExStyle.
        /// </summary>
        public const long WS_EX_APPWINDOW = 0x00040000L;//' taskbar show from 

        public const int WS_EX_LAYERED = 0x00080000;//' transparent form 
    }
}
