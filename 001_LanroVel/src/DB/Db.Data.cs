using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel
{
    /// <summary>
    /// 记录数据的存储：parameters 表保存整个参数对象（含记录），store 表保存记录列表的概要
    /// </summary>
    public partial class Db
    {
        private static byte[] serialize(Parameters p)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, p);
                return ms.ToArray();
            }
        }

        private static Parameters deserialize(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                return (Parameters)new BinaryFormatter().Deserialize(ms);
            }
        }

        /// <summary>
        /// 保存一个设备的参数和记录，返回保存的行数
        /// </summary>
        public int SaveData(Parameters p)
        {
            try
            {
                DateTime now = DateTime.Now;
                if (string.IsNullOrEmpty(p.DataName))
                {
                    p.DataName = p.SerialNum + "_" + now.ToString(Default.DBDataNameDateTimeFormat);
                }
                using (SQLiteTransaction tran = GetConnection().BeginTransaction())
                {
                    ExecuteNonQuery("INSERT INTO parameters (serial_number, model, can_sign, created_at) VALUES (@sn, @model, 1, @now)",
                        new SQLiteParameter("@sn", p.SerialNum), new SQLiteParameter("@model", p.ModelDesc), new SQLiteParameter("@now", now));
                    p.ParameterId = Convert.ToInt32(ExecuteScalar("SELECT last_insert_rowid()"));
                    ExecuteNonQuery("UPDATE parameters SET data = @data WHERE id = @id",
                        new SQLiteParameter("@data", serialize(p)), new SQLiteParameter("@id", p.ParameterId));
                    int count = p.RecordDT == null ? 0 : p.RecordDT.Rows.Count;
                    int rows = ExecuteNonQuery("INSERT INTO store (parameters_id, guid, device_type_name, data_name, serial_number, travel_number, record_count, read_count, " +
                        "max_value1, min_value1, max_value2, min_value2, sensor2_available, temp_unit, started_at, stopped_at, created_at, warning, sensor1Type, sensor2Type, trip_desc) " +
                        "VALUES (@pid, @guid, @type, @name, @sn, @travel, @count, @count, @max1, @min1, @max2, @min2, @s2, @unit, @start, @stop, @now, @warning, @t1, @t2, @desc)",
                        new SQLiteParameter("@pid", p.ParameterId), new SQLiteParameter("@guid", Guid.NewGuid().ToString("N")),
                        new SQLiteParameter("@type", p.ModelDesc ?? ""), new SQLiteParameter("@name", p.DataName ?? ""),
                        new SQLiteParameter("@sn", p.SerialNum ?? ""), new SQLiteParameter("@travel", p.TravelNum ?? ""),
                        new SQLiteParameter("@count", count),
                        new SQLiteParameter("@max1", p.MaxTemValue), new SQLiteParameter("@min1", p.MinTemValue),
                        new SQLiteParameter("@max2", p.MaxHumiValue), new SQLiteParameter("@min2", p.MinHumiValue),
                        new SQLiteParameter("@s2", p.Sensor2AlarmAviable), new SQLiteParameter("@unit", p.Sensor1TempUnitDesc ?? ""),
                        new SQLiteParameter("@start", p.FirstRecordTimeValue), new SQLiteParameter("@stop", p.LastRecordTimeValue),
                        new SQLiteParameter("@now", now), new SQLiteParameter("@warning", p.DeviceAlarmStatusValue != 0 ? "1" : "0"),
                        new SQLiteParameter("@t1", p.SensorTypeTempDesc ?? ""), new SQLiteParameter("@t2", p.Sensor2HumiName ?? ""),
                        new SQLiteParameter("@desc", p.TravelDesc ?? ""));
                    tran.Commit();
                    logger.Info(Actions.SAVE_DATA, T._("保存数据") + " " + p.SerialNum, p.ParameterId);
                    return rows;
                }
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// 按编号读取保存的参数（含记录）
        /// </summary>
        public List<Parameters> GetParametersByIds(List<int> ids)
        {
            List<Parameters> list = new List<Parameters>();
            foreach (int id in ids)
            {
                DataTable dt = ExecuteDataTable("SELECT id, data FROM parameters WHERE id = @id", new SQLiteParameter("@id", id));
                if (dt.Rows.Count > 0 && dt.Rows[0]["data"] is byte[] data)
                {
                    Parameters p = deserialize(data);
                    p.ParameterId = id;
                    list.Add(p);
                }
            }
            return list;
        }

        /// <summary>
        /// 设置存储记录的全局编号（上传云平台用）
        /// </summary>
        public void UpdateStoreGuid(int sid, string guid)
        {
            ExecuteNonQuery("UPDATE store SET guid = @guid WHERE id = @id", new SQLiteParameter("@guid", guid), new SQLiteParameter("@id", sid));
        }

        /// <summary>
        /// 设置存储记录的设备型号名称
        /// </summary>
        public void UpdateStoreDeviceTypeName(int sid, string deviceTypeName)
        {
            ExecuteNonQuery("UPDATE store SET device_type_name = @name WHERE id = @id", new SQLiteParameter("@name", deviceTypeName), new SQLiteParameter("@id", sid));
        }
    }
}
