/*
 * Maps one history-record DataRow to a HistoryRecord model, repairing two stored fields on the
 * way. When the row lacks a guid or a device type name, it fills the value in and writes it back
 * through Db, so later reads of the same row get the same value. The remaining columns are copied
 * with Convert calls or DataRowUtil helpers, and the creation time is also turned into a
 * millisecond timestamp.
 */
using LanroVel.Models;
using LanroVel.icold2.Models;
using System;
using System.Collections.Generic;

namespace LanroVel.Utils
{
    class DataConvertUtil
    {
        public static HistoryRecord ToHistroyRecord(System.Data.DataRow dr, Db db)
        {
            int sid = Convert.ToInt32(dr["id"]);
            int paramId = Convert.ToInt32(dr["parameters_id"]);

            string guid = dr["guid"].ToString();
            if (guid.Length == 0)
            {
                // Format "N" gives 32 hex digits with no hyphens; saving the value makes the
                // generated ID permanent for this row.
                guid = Guid.NewGuid().ToString("N");
                db.UpdateStoreGuid(sid, guid);
            }
            string deviceTypeName = dr["device_type_name"].ToString();
            if (deviceTypeName.Length == 0)
            {
                var ps = db.GetParametersByIds(new List<int>() { paramId });
                // If no parameter set is found, the device type name stays empty and nothing is
                // written back.
                if (ps.Count > 0)
                {
                    deviceTypeName = ps[0].ModelDesc;
                    db.UpdateStoreDeviceTypeName(sid, deviceTypeName);
                }
            }

            DateTime dt = Convert.ToDateTime(dr["created_at"]);
            // Uses the same tick offset as DateTimeUtil.TiksUtc1970, so the result matches
            // DateTime.ToTimestamp: a UTC time 2.5 s past that origin gives 25,000,000 ticks /
            // 10,000 = 2500.
            long ts = (dt.ToUniversalTime().Ticks - 621355968000000000L) / 10000;

            // Columns read with Convert must hold values, since Convert throws on DBNull; nullable
            // columns go through DataRowUtil, and Warning is true only for the text "1".
            var model = new HistoryRecord()
            {
                SID = sid,
                LocalId = guid,
                DeviceTypeName = deviceTypeName,
                DataName = dr["data_name"].ToString(),
                DeviceSN = dr["serial_number"].ToString(),
                TravelNumber = dr["travel_number"].ToString(),
                RecordCount = Convert.ToInt32(dr["record_count"]),
                ReadCount = Convert.ToInt32(dr["read_count"]),
                MaxValue1 = Convert.ToDouble(dr["max_value1"]),
                MinValue1 = Convert.ToDouble(dr["min_value1"]),
                MaxValue2 = Convert.ToDouble(dr["max_value2"]),
                MinValue2 = Convert.ToDouble(dr["min_value2"]),
                Sensor2Available = DataRowUtil.ToBool(dr, "sensor2_available"),
                TempUnit = dr["temp_unit"].ToString(),
                StartAt = DataRowUtil.ToDateTime(dr, "started_at"),
                StopAt = DataRowUtil.ToDateTime(dr, "stopped_at"),
                CreatedAt = DataRowUtil.ToDateTime(dr, "created_at"),
                Warning = dr["warning"].ToString() == "1",
                Signed = DataRowUtil.ToBool(dr, "signed"),
                SignResult = dr["sign_result"].ToString(),
                Sensor1Type = DataRowUtil.ToString(dr, "sensor1Type"),
                Sensor2Type = DataRowUtil.ToString(dr, "sensor2Type"),
                CloudUploadStatus = Convert.ToInt32(dr["cloud_upload_status"]),
                TripDesc = dr["trip_desc"].ToString(),
                Remark = dr["remark"].ToString(),

                LocalEsfUrl = dr["esf_url"].ToString(),
                LocalExcelUrl = dr["excel_url"].ToString(),
                LocalPdfUrl = dr["pdf_url"].ToString(),
                Ts = ts
            };
            return model;
        }
    }
}
