namespace LanroVel.Report
{
    public enum EDataType
    {
        //温度
        Temperature,
        //湿度
        Humidity,
    }

    public enum EReportType
    {
        //PDF
        PDF,
        //EXCEL
        Excel,
        //TXT
        TXT,
        ESF,
        ELT,
    }

    /// <summary>
    /// 报警模式（与 Parameters.AlarmModeTempValue 比较）
    /// </summary>
    public static class AlarmMode
    {
        //无报警
        public const int Close = 0;
        //单一报警
        public const int Min = 1;
    }

    /// <summary>
    /// 通讯协议（与 Parameters.DeviceProtocolMode 比较）
    /// </summary>
    public static class CommunicationProtocol
    {
        public const int CUR = 0;
    }
}
