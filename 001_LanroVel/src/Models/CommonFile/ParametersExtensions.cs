using LanroVel.Consts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LanroVel.Models.CommonFile
{
    /// <summary>
    /// 导入ESF文件时补全记录仪参数
    /// </summary>
    public static class ParametersExtensions
    {
        /// <summary>
        /// 由保存的Mark记录生成标记描述
        /// </summary>
        public static List<string> GetMarkStringFromMarkRecordList(this Parameters p)
        {
            return p.MarkRecordList.Select(r => markString(p, r.Time, r.Temp, r.Hum)).ToList();
        }

        /// <summary>
        /// 由数据表中的Mark行生成标记描述（重新计算后的数据）
        /// </summary>
        public static List<string> GetMarkStringFromDataTable(this Parameters p)
        {
            return p.RecordDT.Rows.Cast<DataRow>()
                .Where(r => !(r["Mark"] is DBNull) && Convert.ToBoolean(r["Mark"]))
                .Select(r => markString(p, Convert.ToDateTime(r["Time"]),
                    r["Value1"] is DBNull ? 0f : Convert.ToSingle(r["Value1"]),
                    r["Value2"] is DBNull ? 0f : Convert.ToSingle(r["Value2"])))
                .ToList();
        }

        /// <summary>
        /// 文件中的探头类型不在本型号的可选范围内时，取本型号的第一种
        /// </summary>
        public static void FixSensorType(this Parameters p)
        {
            var types = p.SensorTypeTempCollection;
            if (types != null && types.Count > 0 && !types.ContainsKey(p.SensorTypeValue))
            {
                p.SensorTypeValue = types.Keys.First();
            }
        }

        // 时间 温度°C 湿度%RH
        private static string markString(Parameters p, DateTime time, float value1, float value2)
        {
            string desc = time.ToString(Default.DateTimeFormat, Default.FormatProvider) + " " + value1.ToString(Default.OneDecimalPoint) + p.Sensor1TempUnitDesc;
            if (p.Sensor2AlarmAviable)
            {
                desc += " " + value2.ToString(Default.OneDecimalPoint) + p.Sensor2HumiUnitDesc;
            }
            return desc;
        }
    }
}
