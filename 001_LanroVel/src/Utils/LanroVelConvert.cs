/*
 * An empty internal class that declares no members.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Belsavia.UI.WinForm;
using System.Windows.Forms;
using LanroVel.Models;
using LanroVel.Utils;

namespace LanroVel.Utils
{
    internal class LanroVelConvert
    {
    }
}
