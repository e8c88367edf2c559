/*
 * Plain property classes that describe a history record. HistoryRecord lists the record's columns.
 * HistoryRecordVo inherits them and adds file names, DateTimeVo timestamps and more identifier
 * fields. HistoryRecordVo is the element type of TLogFileResultJo.Rows and
 * UploadHRResultJo.Records, so cloud replies are read into it. The classes hold no logic.
 */
using LanroVel.icold.Vo;


using System;

namespace LanroVel.icold.Models
{
    /// <summary>
    /// 历史记录表-本地数据库
    /// </summary>
    public class HistoryRecord
    {
        public int SID { get; set; }
        public string GUID { get; set; }
        public string DeviceTypeName { get; set; }
        public string DataName { get; set; }
        public string SerialNumber { get; set; }
        public string TravelNumber { get; set; }
        public int RecordCount { get; set; }
        public int ReadCount { get; set; }
        /// <summary>
        /// There are four max/min pairs of doubles, numbered 1 to 4. The fourth minimum is spelled
        /// MnValue4, so any mapping by property name must use that exact spelling.
        /// </summary>
        public double MaxValue1 { get; set; }
        public double MinValue1 { get; set; }
        public double MaxValue2 { get; set; }
        public double MinValue2 { get; set; }
        public double MaxValue3 { get; set; }
        public double MinValue3 { get; set; }
        public double MaxValue4 { get; set; }
        public double MnValue4 { get; set; }
        public bool? Sensor2Available { get; set; }
        public string TempUnit { get; set; }
        public DateTime? StartedAt { get; set; }
        public DateTime? StoppedAt { get; set; }
        public int Warning { get; set; }
        public DateTime? CreatedAt { get; set; }
        public bool? Signed { get; set; }
        public string SignResult { get; set; }
        public string Sensor1Type { get; set; }
        public string Sensor2Type { get; set; }
        public int CloudUploadStatus { get; set; }
        public string TripDesc { get; set; }
        public string Remark { get; set; }
        public string PdfUrl { get; set; }
        public string ExcelUrl { get; set; }
        public string GenernalUrl { get; set; }
        public long Ts { get; set; }
    }

    /// <summary>
    /// StartAt and StopAt (DateTimeVo) exist alongside the inherited StartedAt and StoppedAt
    /// (DateTime?). These are independent auto-properties, so setting one pair leaves the other
    /// unchanged.
    /// </summary>
    public class HistoryRecordVo : HistoryRecord
    {
        public string PdfFileName { get; set; }
        public string ExcelFileName { get; set; }
        public string TxtFileName { get; set; }
        public string GeneralFileName { get; set; }
        public DateTimeVo UpdateTime { get; set; }
        public DateTimeVo ExpiredTime { get; set; }
        public DateTimeVo UploadTime { get; set; }
        public DateTimeVo StartAt { get; set; }
        public DateTimeVo StopAt { get; set; }
        public long CreateTime { get; set; }
        public int UseFlag { get; set; }
        public string Sn { get; set; }
        public string Comment { get; set; }
        public string DeviceType { get; set; }
        public string LocalId { get; set; }
    }
}
