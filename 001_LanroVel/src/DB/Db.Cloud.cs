using System.Data;
using System.Data.SQLite;
using LanroVel.EnumCloud;
using LanroVel.icold2.Models;

namespace LanroVel
{
    /// <summary>
    /// 存储记录（store 表）的云平台信息
    /// </summary>
    public partial class Db
    {
        /// <summary>
        /// 按编号读取一条存储记录
        /// </summary>
        public DataTable GetHistoryRecordByID(int sid)
        {
            return ExecuteDataTable("SELECT * FROM store WHERE id = @id", new SQLiteParameter("@id", sid));
        }

        /// <summary>
        /// 上传成功后记下云端的编号和上传状态（按全局编号 guid 对应）
        /// </summary>
        public void UpdateHistoryRecord(HistoryRecordVo vo)
        {
            ExecuteNonQuery("UPDATE store SET cloud_id = @cid, cloud_upload_status = @status WHERE guid = @guid",
                new SQLiteParameter("@cid", vo.Id), new SQLiteParameter("@status", (int)CloudUploadStatus.UploadSuccess),
                new SQLiteParameter("@guid", vo.LocalId));
        }

        /// <summary>
        /// 记下上传的文件路径
        /// </summary>
        public void UpdateFilePath(string localId, string pdf, string excel, string esf)
        {
            ExecuteNonQuery("UPDATE store SET pdf_url = @pdf, excel_url = @excel, esf_url = @esf WHERE guid = @guid",
                new SQLiteParameter("@pdf", pdf), new SQLiteParameter("@excel", excel), new SQLiteParameter("@esf", esf),
                new SQLiteParameter("@guid", localId));
        }
    }
}
