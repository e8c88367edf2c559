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
}
