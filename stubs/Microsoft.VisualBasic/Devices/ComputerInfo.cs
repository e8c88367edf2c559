// Stand-in for Microsoft.VisualBasic: only the members the program calls; Mono here has no Microsoft.VisualBasic.
// Devices.ComputerInfo.OSFullName (Utils/SysInfoUtil.cs).
using System;
using System.IO;

namespace Microsoft.VisualBasic.Devices
{
    public class ComputerInfo
    {
        /// <summary>
        /// 操作系统全称（Windows 上如 "Microsoft Windows 10 Pro"）：
        /// 这里取 /etc/os-release 的 PRETTY_NAME，没有则为 Environment.OSVersion
        /// </summary>
        public string OSFullName
        {
            get
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    try
                    {
                        foreach (string line in File.ReadAllLines("/etc/os-release"))
                        {
                            if (line.StartsWith("PRETTY_NAME=", StringComparison.Ordinal))
                            {
                                string name = line.Substring("PRETTY_NAME=".Length).Trim().Trim('"');
                                if (name.Length > 0)
                                {
                                    return name;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return Environment.OSVersion.VersionString;
            }
        }
    }
}
