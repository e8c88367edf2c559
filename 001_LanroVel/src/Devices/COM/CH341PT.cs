namespace LanroVel.Devices.COM
{
    /// <summary>
    /// 函数名称: CH341PT_NOTIFY_ROUTINE
    /// 功能说明: 声明一个CH341并口设备事件通知回调程序
    /// iDevIndexAndEvent位0-3为CH341设备的索引号,位4-7为事件类型(0无效,1添加设备,2删除设备)
    /// 注意：回调程序的调用需要时间，驱动程序不推荐在NOTIFY_ROUTINE中执行复杂操作，所以须尽快返回，否则将引起插拔事件丢失
    /// </summary>
    public delegate void CH341PT_NOTIFY_ROUTINE(int iDevIndexAndEvent);
}
