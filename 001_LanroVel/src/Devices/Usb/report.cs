using System;

namespace LanroVel.Devices.Usb
{
    /// <summary>
    /// HID 报告：报告号 + 64 字节数据
    /// </summary>
    public class report : EventArgs
    {
        public readonly byte reportID;
        public readonly byte[] reportBuff;

        public report(byte id, byte[] buff)
        {
            reportID = id;
            reportBuff = buff;
        }
    }
}
