/*
 * Uploads one locally stored history record to the cloud, and separately updates a record's remark
 * there. UploadToCloud loads the record row and its device parameters, and maps the row to a
 * HistoryRecord through DataConvertUtil. It then draws a curve bitmap and exports a PDF report and
 * an ESF file into a per-record folder under icold2.Public.CloudFilePath. Both files are posted
 * together with the record, and on success the database row receives the server's returned record
 * and the local file paths. UploadToCloud has no try block, so exceptions from the database, file
 * or API calls reach the caller; only UpdateRemarkToCloud turns exceptions into false.
 */
using Belsavia.UI.WinForm;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using LanroVel.Consts;
using System.Data;
using LanroVel.Models;
using LanroVel.icold2;
using LanroVel.icold2.Jo;
using LanroVel.icold2.Models;
using Newtonsoft.Json;

namespace LanroVel.Utils
{
    class CloudHelper
    {
        private static Db db = Db.GetDb();
        public static bool UploadToCloud(int sid)
        {
            DataTable dt = db.GetHistoryRecordByID(sid);
            // Assumes the ID matches a row; an empty table makes Rows[0] throw.
            DataRow dr = dt.Rows[0];
            int param_id = Convert.ToInt32(dr["parameters_id"]);
            if (param_id <= 0)
                return false;//自己产生的记录，不处理
            //从数据库中获取参数记录
            List<Parameters> parameters = db.GetParametersByIds(new List<int>() { param_id });

            var model = DataConvertUtil.ToHistroyRecord(dr, db);
            // Missing start or stop times fall back to the first and last record times of the
            // first parameter set, which assumes GetParametersByIds returned at least one entry.
            if (!model.StartAt.HasValue) model.StartAt = parameters[0].FirstRecordTimeValue;
            if (!model.StopAt.HasValue) model.StopAt = parameters[0].LastRecordTimeValue;
            //生成PDF临时文件
            String pdfName = dr["data_name"].ToString() + ".pdf";
            //生成图片的路径
            string tempPicPath = Path.Combine(icold2.Public.CloudFilePath, pdfName + ".bmp");
            // The bitmap is named after data_name, so "T1" gives "T1.pdf.bmp"; if drawing fails,
            // the method returns before any folder is created.
            if (!Consts.Public.drawCurveAndSave2(parameters, tempPicPath)) return false;

            //准备文件
            string filedir = Path.Combine(icold2.Public.CloudFilePath, model.DataName + "_" + model.Guid);
            // Each file repeats the folder stem DataName_Guid, so records that share a data name
            // stay apart.
            string pdffile = Path.Combine(filedir, model.DataName + "_" + model.Guid + ".pdf");
            string esffile = Path.Combine(filedir, model.DataName + "_" + model.Guid + ".esf");
            string xlsxfile = Path.Combine(filedir, model.DataName + "_" + model.Guid + ".xls");

            Directory.CreateDirectory(filedir);//创建目录

            //从设备参数中更新传感器名称
            Consts.Public.Sensor1Name = parameters[0].Sensor1TempName;
            // Together with Sensor1Name above, these are shared static settings overwritten on
            // every upload, so any code reading them afterwards sees this record's sensor names
            // and units.
            Consts.Public.Sensor2Name = parameters[0].Sensor2HumiName;
            Consts.Public.Sensor1Unit = parameters[0].Sensor1TempUnitDesc;
            Consts.Public.Sensor2Unit = parameters[0].Sensor2HumiUnitDesc;

            //将PDF生成到指定目录
            Report.Report report = new Report.Report(Report.EReportType.PDF)
            {
                Parameters = parameters,
                FileName = pdffile,
                PicPath = tempPicPath
            };
            Report.Export export = new Report.Export(false);
            bool export_pdf_result = export.ExportToPdf(report);

            // The temporary bitmap is deleted before the export result is checked, so it is
            // removed whether or not the PDF succeeded.
            File.Delete(tempPicPath);//删除临时文件
            if (!export_pdf_result)
                return false;

            //将ESF文件复制到上传的目录
            Models.CommonFile.CommonFileConvert.Export(parameters[0], esffile, model.LocalId);

            //上传文件到云端
            UploadHRResultJo resultdata = API.UploadHistoryRecord(model, GetTimeZoneDesc(parameters[0].TimeZoneDesc), new string[] { pdffile, esffile });

            // The upload above sends only the PDF and ESF paths, with the time zone passed through
            // GetTimeZoneDesc to strip spaces.
            if (resultdata.IsSuccess)
            {
                if (resultdata.Data != null)
                {
                    db.UpdateHistoryRecord(resultdata.Data);
                }
                // The Excel path is stored as empty because no Excel file is produced here.
                db.UpdateFilePath(model.LocalId, pdffile, string.Empty, esffile);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends a JSON object with the cloud record id and the remark as userDesc, such as
        /// {"id":42,"userDesc":"checked"}; any exception from serialisation or the API call yields
        /// false.
        /// </summary>
        public static bool UpdateRemarkToCloud(int cloud_id, string remark)
        {
            try
            {
                JObject jo = new JObject();
                jo["id"] = cloud_id;
                jo["userDesc"] = remark;
                string postData = JsonConvert.SerializeObject(jo);
                BaseResultJo resultData = API.UpdateHistoryRecord(postData);
                return resultData.IsSuccess;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes every space from the time zone text, so "UTC +08:00" becomes "UTC+08:00"; null
        /// or empty input is returned unchanged.
        /// </summary>
        private static string GetTimeZoneDesc(string timezone)
        {
            try{
                if (!string.IsNullOrEmpty(timezone)){
                    string tz = timezone.Replace(" ", "");
                    return tz;
                }
                return timezone;
            }catch (Exception ex){
                return timezone;
            }
        }
    }
}
