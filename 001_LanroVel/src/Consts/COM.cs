using LanroVel.Conf;

namespace LanroVel.Consts
{
    /// <summary>
    /// Device type codes. Settable devices use 39 to 61 and 63. GSP6, GSP8 and GSP6G (62, 80, 64)
    /// are only for protocol checks and share the same number space, so any new code must stay
    /// distinct from all of these.
    /// </summary>
    class COM
    {
        public const int RC4Old = 39; //RC4 老设备可设置数据
        public const int RC4 = 40; //RC4设备 20101307 可设置数据
        public const int RC4HA = 41;//RC4R01 20090323 可设置数据
        public const int RC4HC = 42;//20090514  可设置数据
        public const int RC4HD = 43;//20150604  可设置数据
        public const int RC4HE = 44;//20200821  可设置数据
        public const int EC4A = 45;//20221115  可设置数据
        public const int EC4C = 46;//20230321  可设置数据
        public const int RC5 = 50;//新品  可设置数据
        public const int RC61 = 61;//新品  可设置数据
        public const int RC61S = 63;//新品  可设置数据
        public const int GSP6 = 62; //这个只用于协议确认
        public const int GSP8 = 80; //这个只用于协议确认
        public const int GSP6G = 64; //这个只用于协议确认
        /// <summary>
        /// 传感器测量值类型
        /// </summary>
        public enum SensorValueEnum
        {
            /// <summary>
            /// 表示温度类（内置温度）
            /// </summary>
            TemInternal = 22,
            /// <summary>
            /// 表示温湿度类（外置温湿度）
            /// </summary>
            TemHumiExternal = 19,
            /// <summary>
            /// 表示温度类（外置温度）
            /// </summary>
            TemTem = 21,
            /// <summary>
            /// 表示温湿度类（内置温湿度）
            /// </summary>
            TemHumi = 49,
            /// <summary>
            /// 表示温度类（低温传感器）
            /// </summary>
            TempUltraLowExternal = 23,
            /// <summary>
            /// 表示温度类（双插外置温度）
            /// </summary>
            TempTempDoubleGelBottleExternal = 25,
        }

        /// <summary>
        /// Protocol version markers in hex: 0x10 is 16, 0x20 is 32 and 0x30 is 48, one per device
        /// series.
        /// </summary>
        public const int oldRC4SeriesPortocolVersion = 0x10;
        public const int NewRC4SeriesPortocolVersion = 0x20;
        public const int GSPSeriesPortocolVersion = 0x30;
        /// <summary>
        /// 获得设备名称
        /// </summary>
        /// <returns></returns>
        public static string GetDeviceName(int key)
        {
            return "未知的设备";
        }
    }
}
