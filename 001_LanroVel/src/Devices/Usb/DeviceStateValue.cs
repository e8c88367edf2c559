namespace LanroVel.Devices.Usb
{
    /// <summary>
    /// 记录仪工作状态（参数块中的状态字节）
    /// </summary>
    public enum DeviceStateValue
    {
        未启动 = 0,
        正在记录 = 1,
        已停止 = 2,
        延时启动 = 3,
        无校准证书或未配置 = 6,
        生产测试 = 7,
    }
}
