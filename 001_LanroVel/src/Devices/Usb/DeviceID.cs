namespace LanroVel.Devices.Usb
{
    /// <summary>
    /// USB 设备标识（产品号、厂商号）
    /// </summary>
    public class DeviceID
    {
        public ushort Pid { get; }
        public ushort Vid { get; }

        public DeviceID(ushort pid, ushort vid)
        {
            Pid = pid;
            Vid = vid;
        }
    }

    /// <summary>
    /// USB 设备型号：产品号、型号名称、序列号首字母
    /// </summary>
    public class Device
    {
        public ushort Pid { get; }
        public string Name { get; }
        public string Initial { get; }

        public Device(ushort pid, string name, string initial)
        {
            Pid = pid;
            Name = name;
            Initial = initial;
        }
    }
}
