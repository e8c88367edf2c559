using System.Windows.Forms;
using LanroVel.Models;
using NGettext;

namespace LanroVel.Forms.FDA.User
{
    public delegate void addUserResult(bool value);
}
