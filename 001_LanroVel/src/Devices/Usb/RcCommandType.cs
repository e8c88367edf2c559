namespace LanroVel.Devices.Usb
{
    public enum RcCommandType
    {
        // ekeyMeterSetting.lite 使用   美式仪器参数设置
        GetParam = 0,
        // ekeyMeterSetting.lite 使用
        GetRecord,
        // ekeyMeterSetting.lite 使用 美式仪器参数设置
        SetParam,
        Format,
        FirmwareUpdate,
        //读序列号
        GetSerialNumber,
        //读设备背影量子数
        GetRearShadowNumber,
        //读设备正影量子数
        GetFrontShadowNumber,
        //DFU升级
        FirmwareUpdateDfu
    }


}
