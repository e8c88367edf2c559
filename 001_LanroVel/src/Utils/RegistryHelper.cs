using System;
using Microsoft.Win32;

namespace LanroVel.Utils
{
    /// <summary>
    /// 注册表操作（HKEY_LOCAL_MACHINE\SOFTWARE 下的软件项）
    /// </summary>
    public class RegistryHelper
    {
        private static RegistryHelper instance;

        /// <summary>
        /// 获取注册表操作对象，注册表不可读时返回 null
        /// </summary>
        public static RegistryHelper GetRegistry()
        {
            if (instance == null)
            {
                try
                {
                    using (Registry.LocalMachine.OpenSubKey("SOFTWARE"))
                    {
                    }
                    instance = new RegistryHelper();
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return instance;
        }

        /// <summary>
        /// 判断 SOFTWARE\root 下是否存在 key 值
        /// </summary>
        public bool IsRegistryExist(string root, string key)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + root))
            {
                return rk != null && rk.GetValue(key) != null;
            }
        }

        /// <summary>
        /// 在 parent 项下创建 name 项
        /// </summary>
        public bool CreateRegistFile(string parent, string name)
        {
            try
            {
                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(parent + "\\" + name))
                {
                    return rk != null;
                }
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 在 SOFTWARE\root 下写入 key 值
        /// </summary>
        public void addRegistItem(string root, string key, string value)
        {
            SetRegistryData("SOFTWARE\\" + root, key, value);
        }

        /// <summary>
        /// 在 path 项下写入 key 值
        /// </summary>
        public bool SetRegistryData(string path, string key, string value)
        {
            try
            {
                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(path))
                {
                    rk.SetValue(key, value);
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 读取 SOFTWARE\root 下的 key 值，不存在时返回 null
        /// </summary>
        public string GetRegistryData(string root, string key)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + root))
            {
                return rk?.GetValue(key)?.ToString();
            }
        }
    }
}
