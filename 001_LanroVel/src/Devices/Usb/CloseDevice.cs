namespace LanroVel.Devices.Usb
{
    /// <summary>
    /// 关闭设备
    /// </summary>
    public delegate void CloseDevice();
}
