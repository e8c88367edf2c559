using LanroVel.Consts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LanroVel.Models
{
    /// <summary>
    /// 串口（COM）记录仪的参数：型号决定协议版本、容量、记录长度等（协议见 Devices/COM/COMCommand.cs）
    /// </summary>
    [Serializable]
    public class COMParameters : Parameters
    {
        public COMParameters()
        {
            //未读取数据时统计值显示 N/A
            MaxTemValue = MinTemValue = AverageTemValue = MKTValue = Default.ComErrorTemp;
            MaxHumiValue = MinHumiValue = AverageHumiValue = Default.ComErrorTemp;
        }

        /// <summary>
        /// 设置参数命令的字节数（含校验和）
        /// </summary>
        public int ParByteLen
        {
            get
            {
                if (ProtocolVersion == COM.GSPSeriesPortocolVersion)
                {
                    return MaxMinValueTypeAviable ? 31 : 30;
                }
                //温湿度型号和 RC-51H 带湿度字节
                return Sensor2AlarmAviable || ModelValue == COM.RC4 ? 25 : 19;
            }
        }

        public override int ModelValue
        {
            get { return base.ModelValue; }
            set { base.ModelValue = value; applyModel(); }
        }

        public override int SensorTypeValue
        {
            get { return base.SensorTypeValue; }
            set { base.SensorTypeValue = value; applyModel(); }
        }

        /// <summary>
        /// 按型号（GSP 系列还按探头类型）确定协议版本、容量和数据格式
        /// </summary>
        private void applyModel()
        {
            switch (ModelValue)
            {
                case COM.RC4Old:
                case COM.RC4:
                case COM.RC4HA:
                case COM.RC4HC:
                    ProtocolVersion = COM.oldRC4SeriesPortocolVersion;
                    break;
                case COM.RC4HD:
                case COM.RC4HE:
                case COM.EC4A:
                case COM.EC4C:
                case COM.RC5:
                    ProtocolVersion = COM.NewRC4SeriesPortocolVersion;
                    break;
                case COM.RC61:
                case COM.GSP6:
                case COM.RC61S:
                case COM.GSP6G:
                case COM.GSP8:
                    ProtocolVersion = COM.GSPSeriesPortocolVersion;
                    break;
                default:
                    ProtocolVersion = 0;
                    break;
            }
            IsCompatible = ProtocolVersion != 0;
            DeviceWorkMode = IsCompatible ? 2 : 0;
            if (ProtocolVersion == COM.GSPSeriesPortocolVersion)
            {
                //GSP 系列：第二通道由探头类型决定（湿度，或 0x15/0x17/0x19 的第二路温度）
                Sensor2AlarmAviable = SensorTypeValue == (int)COM.SensorValueEnum.TemHumi || SensorTypeValue == (int)COM.SensorValueEnum.TemHumiExternal
                    || SensorTypeValue == 0x15 || SensorTypeValue == 0x17 || SensorTypeValue == 0x19;
            }
            else
            {
                Sensor2AlarmAviable = ModelValue == COM.RC4HA || ModelValue == COM.RC4HC || ModelValue == COM.RC4HD || ModelValue == COM.RC4HE;
            }
            //每条记录的字节数：COMCommand 在读出探头类型之前取用，GSP 系列固定两路数据
            RecordLength = ProtocolVersion == COM.GSPSeriesPortocolVersion || Sensor2AlarmAviable ? 4 : 2;
            DevicerCapacityMax = IsCompatible ? 16000 : 0;
            PacketRecordNumber = 100;
            UploadSpeed = 300;
        }

        public override string ModelDesc
        {
            get
            {
                switch (ModelValue)
                {
                    case COM.RC4Old:
                    case COM.RC4: return "RC-4";
                    case COM.RC4HA: return "RC-4HA";
                    case COM.RC4HC: return "RC-4HC";
                    case COM.RC4HD: return "RC-4HD";
                    case COM.RC4HE: return "RC-4HE";
                    case COM.EC4A: return "EC-4A";
                    case COM.EC4C: return "EC-4C";
                    case COM.RC5: return "RC-5";
                    case COM.RC61: return "RC-61";
                    case COM.GSP6: return "GSP-6";
                    case COM.RC61S: return "RC-61S";
                    case COM.GSP6G: return "GSP-6G";
                    case COM.GSP8: return "GSP-8";
                    default: return T._("未知的设备");
                }
            }
        }

        public override string Sensor1TempUnitDesc
        {
            get { return SensorTempUnitVAL == 0x13 ? Public.TempUnitF : Public.TempUnitC; }
        }

        public override string FirmwareVersionDesc
        {
            get { return string.Format("V{0}.{1}", FirmwareVersionValue >> 4, FirmwareVersionValue & 0x0F); }
        }

        public override string IntervalDesc
        {
            get { return string.Format("{0:D2}:{1:D2}:{2:D2}", IntervalValue / 3600, IntervalValue % 3600 / 60, IntervalValue % 60); }
        }

        public override string DelayTimeDSC
        {
            get { return Public.TimeToString(DelayTimeValue * 3600L, true); }
        }

        public override string DeviceStateDesc
        {
            get
            {
                switch (DeviceStateValue)
                {
                    case 0: return T._("未启动");
                    case 1: return T._("正在记录");
                    case 2: return T._("停止记录");
                    case 3: return T._("参数写入完成");
                    default: return T._("设备故障");
                }
            }
        }

        //停止记录（2）后下载的数据才能数字签名（数据视图的“数字签名”）
        public override bool DeviceStatusRecording
        {
            get { return DeviceStateValue == 1; }
        }

        public override bool DeviceStatusStopped
        {
            get { return DeviceStateValue == 2; }
        }

        /// <summary>
        /// COM 记录仪没有报警模式可设：温度总是单次报警（1），有第二通道时湿度也是（与 CommonFileConvert 导出的一致）；
        /// 报告只在报警模式为 1 或 2 时列出报警限值和报警状态
        /// </summary>
        public override int AlarmModeTempValue
        {
            get { return 1; }
        }

        public override int AlarmModeHumiValue
        {
            get { return Sensor2AlarmAviable ? 1 : 0; }
        }

        private static string allowDesc(int value)
        {
            return value == 1 ? T._("允许") : T._("禁止");
        }

        public override string ButtonStopAllowDesc
        {
            get { return allowDesc(ButtonStopAllowValue); }
        }

        public override bool KeyToneAllowAvailable
        {
            get { return ProtocolVersion >= COM.NewRC4SeriesPortocolVersion; }
        }

        public override string KeyToneAllowDesc
        {
            get { return allowDesc(KeyToneAllowValue); }
        }

        public override bool AlarmToneAllowAvailable
        {
            get { return ProtocolVersion >= COM.NewRC4SeriesPortocolVersion; }
        }

        public override string AlarmToneAllowDesc
        {
            get { return allowDesc(AlarmToneAllowValue); }
        }

        public override bool IntervalShortenedAvailable
        {
            get { return ProtocolVersion == COM.GSPSeriesPortocolVersion; }
        }

        public override string IntervalShortenedDesc
        {
            //0x13：超限时间隔缩短（见 COMCommand.ParseRecord）
            get { return IntervalShortenedValue == 0x13 ? T._("允许") : T._("禁止"); }
        }

        public override bool StroageModelAvailable
        {
            get { return ProtocolVersion == COM.GSPSeriesPortocolVersion; }
        }

        public override string StroageModelDesc
        {
            get { return StroageModelValue == 0x13 ? T._("循环存储") : T._("存满停止"); }
        }

        public override string ElapsedTimeDesc
        {
            get { return base.ElapsedTimeDesc ?? Public.TimeToString(Math.Max(0, RecordsNumberActual - 1) * (long)IntervalValue, false); }
            set { base.ElapsedTimeDesc = value; }
        }

        public override string[] AlarmStatusUpTempDesc
        {
            get { return AlarmStatusUpTempValue.Select(alarmDesc).ToArray(); }
        }

        public override string[] AlarmStatusDownTempDesc
        {
            get { return AlarmStatusDownTempValue.Select(alarmDesc).ToArray(); }
        }

        public override string[] AlarmStatusUpHumiDesc
        {
            get { return AlarmStatusUpHumiValue.Select(alarmDesc).ToArray(); }
        }

        public override string[] AlarmStatusDownHumiDesc
        {
            get { return AlarmStatusDownHumiValue.Select(alarmDesc).ToArray(); }
        }

        /// <summary>
        /// 报警限值的显示文字：COM 记录仪只有一组上下限
        /// </summary>
        private static string[] limitDesc(float[] values)
        {
            return new string[] { values[0].ToString(Default.OneDecimalPoint), Default.NotApplicable, Default.NotApplicable };
        }

        public override string[] UpperLimitTempDSC
        {
            get { return limitDesc(UpperLimitTempValue); }
        }

        public override string[] LowerLimitTempDSC
        {
            get { return limitDesc(LowerLimitTempValue); }
        }

        public override string[] UpperLimitHumiDSC
        {
            get { return limitDesc(UpperLimitHumiValue); }
        }

        public override string[] LowerLimitHumiDSC
        {
            get { return limitDesc(LowerLimitHumiValue); }
        }

        /// <summary>
        /// 由下载的记录计算统计值：最大/最小/平均、MKT、首末记录时间、报警状态和首次报警时间
        /// </summary>
        public override bool CalculateParameters()
        {
            if (RecordDT == null || RecordDT.Rows.Count == 0)
            {
                return false;
            }
            InitializeAlarmStatistics();
            DataRow[] rows = RecordDT.Select("", "Time ASC");
            FirstRecordTimeValue = Convert.ToDateTime(rows[0]["Time"]);
            LastRecordTimeValue = Convert.ToDateTime(rows[rows.Length - 1]["Time"]);
            ElapsedTimeDesc = Public.TimeToString(LastRecordTimeValue - FirstRecordTimeValue);
            FirstTiggeredTempValue = firstAlarm(rows, "Value1", UpperLimitTempValue.Take(1), LowerLimitTempValue.Take(1));
            FirstTiggeredHumiValue = Sensor2AlarmAviable ? firstAlarm(rows, "Value2", UpperLimitHumiValue.Take(1), LowerLimitHumiValue.Take(1)) : Default.ZeroDateTime1;

            float max1 = float.MinValue, min1 = float.MaxValue, max2 = float.MinValue, min2 = float.MaxValue;
            List<float> values1 = new List<float>();
            double sum2 = 0;
            int count2 = 0;
            foreach (DataRow dr in rows)
            {
                DateTime time = Convert.ToDateTime(dr["Time"]);
                if (dr["Value1"] != DBNull.Value && (float)dr["Value1"] != Default.ErrorValueSoftware)
                {
                    float v = (float)dr["Value1"];
                    if (v > max1) { max1 = v; MaxRecordTime = time; }
                    if (v < min1) { min1 = v; MinRecordTime = time; }
                    values1.Add(v);
                    AlarmStatusUpTempValue[0] += v > UpperLimitTempValue[0] ? 1 : 0;
                    AlarmStatusDownTempValue[0] += v < LowerLimitTempValue[0] ? 1 : 0;
                }
                if (Sensor2AlarmAviable && dr["Value2"] != DBNull.Value && (float)dr["Value2"] != Default.ErrorValueSoftware)
                {
                    float v = (float)dr["Value2"];
                    max2 = Math.Max(max2, v);
                    min2 = Math.Min(min2, v);
                    sum2 += v;
                    count2++;
                    AlarmStatusUpHumiValue[0] += v > UpperLimitHumiValue[0] ? 1 : 0;
                    AlarmStatusDownHumiValue[0] += v < LowerLimitHumiValue[0] ? 1 : 0;
                }
            }
            if (values1.Count > 0)
            {
                MaxTemValue = max1;
                MinTemValue = min1;
                AverageTemValue = (float)Math.Round(values1.Average(v => (double)v), 1);
                MKTAvailable = true;
                MKTValue = mkt(values1);
            }
            if (count2 > 0)
            {
                MaxHumiValue = max2;
                MinHumiValue = min2;
                AverageHumiValue = (float)Math.Round(sum2 / count2, 1);
            }
            DeviceAlarmStatusValue = AlarmStatusUpTempValue[0] + AlarmStatusDownTempValue[0] + AlarmStatusUpHumiValue[0] + AlarmStatusDownHumiValue[0] > 0 ? 1 : 0;
            return true;
        }
    }
}
