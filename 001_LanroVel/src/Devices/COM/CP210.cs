/*
 * Tells whether a serial port name belongs to a CP210 adapter by querying WMI for Plug and Play
 * devices whose display name contains "(COM".
 */
using System;
using System.Management;

namespace LanroVel.Devices.COM
{
    class CP210
    {


        public static bool GetPortNameIsCP210(string iPortName)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_PnPEntity where Name like '%(COM%'"))
                {
                    ManagementObjectCollection coms = searcher.Get();
              
                    foreach (ManagementObject com in coms)
                    {
                        // Devices without a Name value are skipped instead of throwing.
                        if (com.Properties["Name"].Value != null)
                        {
                            string s = com.Properties["Name"].Value.ToString();
                            // Matching "(COM3)" with both parentheses keeps "COM3" from matching a
                            // device named "(COM31)"; the name must also contain "CP210".
                            if (s.Contains("(" + iPortName + ")") && s.Contains("CP210"))
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                }
            }
            catch (Exception)
            {
                // Any WMI failure returns false, so a query error reads the same as no CP210
                // device.
                return false;
            }
        }

    }
}
