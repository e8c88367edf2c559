namespace LanroVel.Forms.DataView
{
    /// <summary>
    /// 统计信息表（dgvParameters）各行的行号，在 initParametersGrid 中赋值
    /// </summary>
    public static class RowIndex
    {
        public static int DeviceModel;
        public static int SerialNumber;
        public static int ProbeMode;
        public static int StartMode;
        public static int LogInterval;
        public static int StartDelay;
        public static int MultipleStartStops;
        public static int TimeZone;
        public static int StopMode;
        public static int StorageMode;
        public static int AlarmTone;
        public static int IntervalShortened;
        public static int KeyTone;
        public static int InternalId;
        public static int Description;
        public static int Max;
        public static int Min;
        public static int Average;
        public static int MaxHumi;
        public static int MinHumi;
        public static int AverageHumi;
        public static int Mkt;
        public static int StartTime;
        public static int StopTime;
        public static int DataSum;
        public static int ElapsedTime;
        public static int H3Over;
        public static int H2Over;
        public static int H1Over;
        public static int L1Low;
        public static int L2Low;
        public static int HumiOver;
        public static int HumiLow;
    }
}
