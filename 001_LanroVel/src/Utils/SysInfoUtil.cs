/*
 * Reads Windows version facts from the OS name or registry values: whether the system is Windows
 * 10 or later, and the installed Internet Explorer version.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace LanroVel.Utils
{
    class SysInfoUtil
    {
        const string OS_NAME_WIN10 = "Windows 10";

        public static bool IsWindows10OrGreater()
        {
            Microsoft.VisualBasic.Devices.ComputerInfo ci = new Microsoft.VisualBasic.Devices.ComputerInfo();
            string osWholeName = ci.OSFullName.ToString();//操作系统全称

            if (osWholeName.ToLower().Contains(OS_NAME_WIN10.ToLower()))
                return true;

            // When the OS name lacks Windows 10, the CurrentMajorVersionNumber DWORD decides; a
            // missing key or value gives false.
            using (Microsoft.Win32.RegistryKey verKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion"))
            {
                object major = verKey == null ? null : verKey.GetValue("CurrentMajorVersionNumber");
                return major is int && (int)major >= 10;
            }

        }
        //获取Internet Explorer版本号
        public static string GetIEVersion()
        {
            Microsoft.Win32.RegistryKey key;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Internet Explorer");
            // Expects both the key and its Version value to be present.
            object ob = key.GetValue("Version");
            return ob.ToString();
        }
    }
}
