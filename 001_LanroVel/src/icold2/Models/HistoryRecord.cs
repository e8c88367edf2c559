/*
 * Describes a history record as kept locally and in the cloud: device identity, record counts,
 * per-channel minimum and maximum values, timing, signing and upload state. CloudFileInfo
 * describes each file attached to a record in the cloud. The record's PdfUrl, ExcelUrl and EsfUrl
 * are resolved on every read by scanning FileList for a matching extension. HistoryRecordVo
 * extends the record with per-user fields such as the use flag and user description.
 */
using System;
using System.IO;

namespace LanroVel.icold2.Models
{
  /// <summary>
  /// 历史数据记录
  /// </summary>
  public class HistoryRecord
  {
    public int SID { get; set; }

    public int CloudId { get; set; }

    public string LocalId { get; set; }

    public string DeviceTypeName { get; set; }

    public string DataName { get; set; }
    /// <summary>
    /// 序列号
    /// </summary>
    public string DeviceSN { get; set; }

    /// <summary>
    /// 运输单号
    /// </summary>
    public string TravelNumber { get; set; }
    /// <summary>
    /// 数据总数
    /// </summary>
    public int RecordCount { get; set; }

    /// <summary>
    /// 已读记录数
    /// </summary>
    public int ReadCount { get; set; }

    public double MaxValue1 { get; set; }

    public double MinValue1 { get; set; }

    public double MaxValue2 { get; set; }

    public double MinValue2 { get; set; }
    public double MaxValue3 { get; set; }
    public double MinValue3 { get; set; }
    public double MaxValue4 { get; set; }

    public double MnValue4 { get; set; }
    /// <summary>
    /// Nullable, so a missing value stays distinct from false.
    /// </summary>
    public bool? Sensor2Available { get; set; }

    public string TempUnit { get; set; }

    public DateTime? StartAt { get; set; }

    public DateTime? StopAt { get; set; }

    /// <summary>
    /// 出厂时间
    /// </summary>
    public DateTime? CreatedAt { get; set; }
    /// <summary>
    /// 记录创建时间
    /// </summary>
    public DateTime? CreateTime { get; set; }
    public bool? Warning { get; set; }
    public DateTime? GmtCreate { get; set; }
    public DateTime? GmtModify { get; set; }
    /// <summary>
    /// 签名状态
    /// </summary>
    public bool? Signed { get; set; }
    /// <summary>
    /// 签名结果
    /// </summary>
    public string SignResult { get; set; }
    /// <summary>
    /// 天线模式
    /// </summary>
    public string  Sensor1Type { get; set; }
    /// <summary>
    /// 天线模式
    /// </summary>
    public string Sensor2Type { get; set; }
    /// <summary>
    /// 云端上传状态，1表示正在上传，表示成功状态
    /// </summary>
    public int CloudUploadStatus { get; set; }
    public string TripDesc { get; set; }
    public string Remark { get; set; }
    /// <summary>
    /// Computed on every read; empty when FileList is null or holds no file of that extension,
    /// unlike the Local* fields, which are plain stored strings.
    /// </summary>
    public string PdfUrl => getFileUrlWithExt(".pdf");
    public string LocalPdfUrl;
    /// <summary>
    /// Matches only the .xls extension, so a file named report.xlsx is not returned here.
    /// </summary>
    public string ExcelUrl => getFileUrlWithExt(".xls");
    public string LocalExcelUrl;
    public string EsfUrl => getFileUrlWithExt(".esf");
    public string LocalEsfUrl;

    /// <summary>
    /// Returns the URL of the first file whose extension, lowered, equals fileExt; callers pass
    /// fileExt in lowercase, so Data.PDF still matches .pdf. With no match, or no FileList, the
    /// result is an empty string rather than null.
    /// </summary>
    string getFileUrlWithExt(string fileExt)
    {
      if (FileList == null)
        return string.Empty;
      foreach (var file in FileList)
      {
        if (fileExt.Equals(Path.GetExtension(file.FileName).ToLower()))
          return file.FileUrl;
      }
      return string.Empty;
    }

    /// <summary>
    /// Source for the PdfUrl, ExcelUrl and EsfUrl lookups; may be null.
    /// </summary>
    public CloudFileInfo[] FileList;
    /// <summary>
    /// Same value as LocalId; read-only, so setting it means setting LocalId.
    /// </summary>
    public string Guid => LocalId;
    public long Ts { get; set; }
    public int Id { get; set; }
    public int CreateUserId { get; set; }


  }
  /// <summary>
  /// 云端历史记录数据表
  /// </summary>
  public class CloudFileInfo
  {


    /// <summary>
    /// 主键
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// Tlog文件编号
    /// </summary>
    public int Rid { get; set; }
    /// <summary>
    /// 文件类型，1表示PDF图片，2表示Excel文件
    /// </summary>
    public int FileType { get; set; }
    /// <summary>
    /// 文件URL地址
    /// </summary>
    public string FileUrl { get; set; }
    /// <summary>
    /// 文件名
    /// </summary>
    public string FileName { get; set; }
    /// <summary>
    /// 是否已删除
    /// </summary>
    public bool DeleteFlag { get; set; }
    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime? GmtCreate { get; set; }
    /// <summary>
    /// 修改时间
    /// </summary>
    public DateTime? GmtModify { get; set; }
  }

  /// <summary>
  /// 包含用户使用状态信息的记录
  /// </summary>
  public class HistoryRecordVo : HistoryRecord
  {
    /// <summary>
    /// 使用状态
    /// </summary>
    public int UseFlag { get; set; }
    public string Sn { get; set; }
    public string UserDesc { get; set; }
  }

}
