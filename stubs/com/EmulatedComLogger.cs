// Stand-in: the emulated COM data logger behind the stand-in SerialPort (stubs/com/SerialPort.cs).
// 替身：模拟的串口温湿度记录仪。按 COMCommand.cs 的命令帧逐字节应答；型号、编号、状态、参数和记录
// 来自用户可编辑的 JSON 文件：环境变量 DL_COM_LOGGER 给出路径，没有时依次找 exe 目录和当前目录下的
// com-logger.json。没有文件 = 没有插入记录仪。写命令（参数、时钟、行程单、停止、编号、型号）改变状态并存回文件。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanroVel.Devices.COM
{
    internal class EmulatedComLogger
    {
        public const string EnvVar = "DL_COM_LOGGER";
        public const string FileName = "com-logger.json";
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private const double ErrorValue = 888.8;//传感器故障值

        private static readonly object loadSync = new object();
        private static EmulatedComLogger cached;

        private string path;
        private DateTime stamp;
        private long size;
        private JObject json;

        public string Port;
        public int Model;
        public int Firmware;
        public int Address;
        public string SerialNumber;
        public int Interval;//秒
        public int TempUnit;//0x31 °C，0x13 °F
        public double UpperLimitTemp;
        public double LowerLimitTemp;
        public double RegulateTemp;
        public double UpperLimitHumi;
        public double LowerLimitHumi;
        public double RegulateHumi;
        public int State;//0 未启动，1 记录中，2 已停止，3 参数已写入/等待启动
        public DateTime? StartTime;
        public DateTime? LastConnect;
        public int Delay;
        public int ButtonStop;
        public int KeyTone;
        public int AlarmTone;
        public int Battery;
        public string TravelDesc;
        public int RecordLength;//每条记录字节数：2 温度，4 温度+湿度
        public int PacketRecords;//每包记录数
        public int StorageMode;
        public int SensorType;
        public int IntervalShortened;
        public int DisplayTime;
        public int AlarmToneInterval;
        public int MaxMinType;
        public long CycleRecordSum;//-1：等于记录数
        public bool CorruptChecksum;
        public List<double?[]> Records = new List<double?[]>();

        /// <summary>
        /// 状态文件路径
        /// </summary>
        public static string FilePath()
        {
            string env = Environment.GetEnvironmentVariable(EnvVar);
            if (!string.IsNullOrEmpty(env))
            {
                return env;
            }
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
            return File.Exists(exe) ? exe : Path.Combine(Directory.GetCurrentDirectory(), FileName);
        }

        /// <summary>
        /// 读取状态文件（文件未变时用缓存）；没有文件或文件错误时返回 null（没有设备）
        /// </summary>
        public static EmulatedComLogger Load()
        {
            lock (loadSync)
            {
                string p = FilePath();
                try
                {
                    if (!File.Exists(p))
                    {
                        cached = null;
                        return null;
                    }
                    FileInfo fi = new FileInfo(p);
                    if (cached != null && cached.path == p && cached.stamp == fi.LastWriteTimeUtc && cached.size == fi.Length)
                    {
                        return cached;
                    }
                    EmulatedComLogger l = new EmulatedComLogger();
                    l.path = p;
                    l.stamp = fi.LastWriteTimeUtc;
                    l.size = fi.Length;
                    using (JsonTextReader reader = new JsonTextReader(new StringReader(File.ReadAllText(p))))
                    {
                        reader.DateParseHandling = DateParseHandling.None;
                        l.json = JObject.Load(reader);
                    }
                    l.fromJson();
                    cached = l;
                    return l;
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("COM stand-in: cannot read " + p + ": " + ex.Message);
                    cached = null;
                    return null;
                }
            }
        }

        public bool HasExtension
        {
            get { return Model == 0x3D || Model == 0x3E || Model == 0x3F || Model == 0x40 || Model == 0x50; }
        }

        /// <summary>
        /// 应答一帧命令；返回 null 表示不应答（校验错、地址不符、未知命令）。
        /// corruptChecksum 为 true 时，带校验和的应答（参数块、记录数、数据包）校验和错一位，模拟通信干扰
        /// </summary>
        public byte[] Answer(byte[] f)
        {
            byte[] r = answer(f);
            if (CorruptChecksum && r != null && r.Length > 3)
            {
                r[r.Length - 1]++;
            }
            return r;
        }

        private byte[] answer(byte[] f)
        {
            lock (this)
            {
                if (f.Length < 5 || sum(f, f.Length - 1) != f[f.Length - 1])
                {
                    return null;
                }
                if (f[0] == 0xCC)
                {
                    switch (f[2])
                    {
                        case 0x0A: return ack(0xA5);//握手
                        case 0x06: return parameterBlock();//读参数 160 字节
                        case 0x0C: return HasExtension ? extensionBlock() : null;//属性存取位 100 字节
                    }
                    return null;
                }
                if (f[0] != 0x33 || (f[1] != Address && f[1] != 0))
                {
                    return null;
                }
                switch (f[2])
                {
                    case 0x01://记录总数
                        if (f.Length != 5)
                        {
                            return null;
                        }
                        byte[] r = new byte[11];
                        r[0] = 0x55;
                        r[1] = (byte)(Records.Count >> 8);
                        r[2] = (byte)Records.Count;
                        r[10] = sum(r, 10);
                        return r;
                    case 0x02://数据包
                        return f.Length == 5 ? packet(f[3]) : null;
                    case 0x04://型号
                        if (f.Length != 6)
                        {
                            return null;
                        }
                        Model = f[4];
                        save();
                        return ack(0xAC);
                    case 0x05://参数
                        if (f.Length < 19)
                        {
                            return null;
                        }
                        setParameters(f);
                        save();
                        return ack(0xA0);
                    case 0x07://时钟
                        if (f.Length != 12)
                        {
                            return null;
                        }
                        LastConnect = newDateTime(f, 4);
                        save();
                        return ack(0xA3);
                    case 0x08://停止记录
                        if (f.Length != 5)
                        {
                            return null;
                        }
                        if (State == 1 || State == 3)
                        {
                            State = 2;
                            save();
                        }
                        return ack(0xAA);
                    case 0x09://行程单
                        if (f.Length != 105)
                        {
                            return null;
                        }
                        TravelDesc = Encoding.Default.GetString(f, 4, 100).Replace("\0", "");
                        save();
                        return ack(0xAB);
                    case 0x0B://编号
                        if (f.Length != 15)
                        {
                            return null;
                        }
                        SerialNumber = Encoding.Default.GetString(f, 4, 10).Replace("\0", "");
                        save();
                        return ack(0xA7);
                }
                return null;
            }
        }

        private static byte[] ack(byte code)
        {
            return new byte[] { 0x55, code, (byte)(0x55 + code) };
        }

        private static byte sum(byte[] b, int count)
        {
            int s = 0;
            for (int i = 0; i < count; i++)
            {
                s += b[i];
            }
            return (byte)(s & 0xff);
        }

        private static void put16(byte[] b, int i, double value)
        {
            int v = (int)Math.Round(value * 10);
            b[i] = (byte)(v >> 8);
            b[i + 1] = (byte)v;
        }

        private static double get16(byte[] b, int i)
        {
            return (short)((b[i] << 8) | b[i + 1]) / 10.0;
        }

        private static void putTime(byte[] b, int i, DateTime? t)
        {
            if (t == null)
            {
                return;
            }
            DateTime d = t.Value;
            b[i] = (byte)(d.Year >> 8);
            b[i + 1] = (byte)d.Year;
            b[i + 2] = (byte)d.Month;
            b[i + 3] = (byte)d.Day;
            b[i + 4] = (byte)d.Hour;
            b[i + 5] = (byte)d.Minute;
            b[i + 6] = (byte)d.Second;
        }

        private static DateTime? newDateTime(byte[] b, int i)
        {
            try
            {
                return new DateTime(b[i] * 256 + b[i + 1], b[i + 2], b[i + 3], b[i + 4], b[i + 5], b[i + 6]);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void putText(byte[] b, int i, int length, string text)
        {
            byte[] t = Encoding.Default.GetBytes(text ?? "");
            Array.Copy(t, 0, b, i, Math.Min(length, t.Length));
        }

        /// <summary>
        /// 参数块：160 字节，[0]=0x55，[159]=字节 0..158 之和的低 8 位（偏移见 COMCommand.ParseParameter）
        /// </summary>
        private byte[] parameterBlock()
        {
            byte[] b = new byte[160];
            b[0] = 0x55;
            b[1] = (byte)Address;
            b[3] = (byte)Model;
            b[4] = (byte)Firmware;
            b[5] = (byte)Math.Min(255, Interval / 3600);
            b[6] = (byte)(Interval % 3600 / 60);
            b[7] = (byte)(Interval % 60);
            put16(b, 8, UpperLimitTemp);
            put16(b, 10, LowerLimitTemp);
            putTime(b, 12, LastConnect);
            b[19] = (byte)State;
            putTime(b, 20, StartTime);
            b[27] = (byte)ButtonStop;
            b[28] = (byte)Battery;
            b[29] = (byte)(Records.Count >> 8);
            b[30] = (byte)Records.Count;
            putTime(b, 31, DateTime.Now);
            putText(b, 38, 100, TravelDesc);
            putText(b, 138, 10, SerialNumber);
            b[148] = (byte)Delay;
            b[149] = (byte)KeyTone;
            b[150] = (byte)AlarmTone;
            b[151] = (byte)TempUnit;
            b[152] = (byte)(int)Math.Round(RegulateTemp * 10);
            put16(b, 153, UpperLimitHumi);
            put16(b, 155, LowerLimitHumi);
            put16(b, 157, RegulateHumi);
            b[159] = sum(b, 159);
            return b;
        }

        /// <summary>
        /// 属性存取位：100 字节，接在参数块后为偏移 160..259；[0]=0x55，[99]=字节 0..98 之和
        /// </summary>
        private byte[] extensionBlock()
        {
            byte[] e = new byte[100];
            e[0] = 0x55;
            e[5] = (byte)StorageMode;
            e[6] = (byte)SensorType;
            e[7] = (byte)IntervalShortened;
            long cycle = CycleRecordSum < 0 ? Records.Count : CycleRecordSum;
            e[8] = (byte)(cycle >> 24);
            e[9] = (byte)(cycle >> 16);
            e[10] = (byte)(cycle >> 8);
            e[11] = (byte)cycle;
            for (int k = 0; k < 2; k++)
            {
                double max = double.MinValue;
                double min = double.MaxValue;
                double total = 0;
                int n = 0;
                foreach (double?[] rec in Records)
                {
                    if (rec.Length > k && rec[k] != null)
                    {
                        max = Math.Max(max, rec[k].Value);
                        min = Math.Min(min, rec[k].Value);
                        total += rec[k].Value;
                        n++;
                    }
                }
                int at = k == 0 ? 12 : 20;
                put16(e, at, n > 0 ? max : ErrorValue);
                put16(e, at + 2, n > 0 ? min : ErrorValue);
                put16(e, at + 4, n > 0 ? total / n : ErrorValue);
            }
            e[28] = (byte)DisplayTime;
            e[29] = (byte)AlarmToneInterval;
            e[30] = (byte)MaxMinType;
            e[99] = sum(e, 99);
            return e;
        }

        /// <summary>
        /// 数据包：[0]=0x55，记录为大端 int16（值×10），最后一字节为校验和；记录数取自 PacketRecords
        /// </summary>
        private byte[] packet(int id)
        {
            int start = id * PacketRecords;
            if (start >= Records.Count)
            {
                return null;
            }
            int n = Math.Min(PacketRecords, Records.Count - start);
            int values = RecordLength / 2;
            byte[] b = new byte[n * RecordLength + 2];
            b[0] = 0x55;
            for (int i = 0; i < n; i++)
            {
                double?[] rec = Records[start + i];
                for (int k = 0; k < values; k++)
                {
                    double? v = k < rec.Length ? rec[k] : null;
                    put16(b, 1 + i * RecordLength + k * 2, v ?? ErrorValue);
                }
            }
            b[b.Length - 1] = sum(b, b.Length - 1);
            return b;
        }

        /// <summary>
        /// 写参数（COMCommand.SetParameterCommand 的帧）：清空记录，进入等待启动
        /// </summary>
        private void setParameters(byte[] f)
        {
            int last = f.Length - 1;//校验和的位置
            Interval = f[4] * 3600 + f[5] * 60 + f[6];
            UpperLimitTemp = get16(f, 7);
            LowerLimitTemp = get16(f, 9);
            Address = f[11];
            ButtonStop = f[12];
            Delay = f[13];
            KeyTone = f[14];
            AlarmTone = f[15];
            TempUnit = f[16];
            RegulateTemp = (sbyte)f[17] / 10.0;
            if (last > 23)
            {
                UpperLimitHumi = get16(f, 18);
                LowerLimitHumi = get16(f, 20);
                RegulateHumi = get16(f, 22);
            }
            if (HasExtension && last > 28)
            {
                StorageMode = f[24];
                SensorType = f[25];
                IntervalShortened = f[26];
                DisplayTime = f[27];
                AlarmToneInterval = f[28];
                if (last > 29)
                {
                    MaxMinType = f[29];
                }
            }
            State = 3;
            StartTime = DateTime.Now;
            Records.Clear();
            CycleRecordSum = -1;
        }

        private int getInt(string key, int def)
        {
            JToken t = json[key];
            if (t == null || t.Type == JTokenType.Null)
            {
                return def;
            }
            if (t.Type == JTokenType.String)
            {
                string s = ((string)t).Trim();
                return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(s.Substring(2), 16) : int.Parse(s, CultureInfo.InvariantCulture);
            }
            return (int)t;
        }

        private double getDouble(string key, double def)
        {
            JToken t = json[key];
            return t == null || t.Type == JTokenType.Null ? def : (double)t;
        }

        private string getString(string key, string def)
        {
            JToken t = json[key];
            return t == null || t.Type == JTokenType.Null ? def : (string)t;
        }

        private DateTime? getTime(string key)
        {
            string s = getString(key, null);
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            return DateTime.ParseExact(s, TimeFormat, CultureInfo.InvariantCulture);
        }

        private void fromJson()
        {
            Port = getString("port", "COM3");
            Model = getInt("model", 0x2A);
            Firmware = getInt("firmware", 0x10);
            Address = getInt("address", 1);
            SerialNumber = getString("serialNumber", "");
            Interval = getInt("interval", 60);
            JToken unit = json["tempUnit"];
            string u = unit == null ? "C" : ((string)unit).Trim();
            TempUnit = u.Equals("F", StringComparison.OrdinalIgnoreCase) ? 0x13 : u.Equals("C", StringComparison.OrdinalIgnoreCase) ? 0x31 : getInt("tempUnit", 0x31);
            UpperLimitTemp = getDouble("upperLimitTemp", 60);
            LowerLimitTemp = getDouble("lowerLimitTemp", -30);
            RegulateTemp = getDouble("regulateTemp", 0);
            UpperLimitHumi = getDouble("upperLimitHumi", 100);
            LowerLimitHumi = getDouble("lowerLimitHumi", 0);
            RegulateHumi = getDouble("regulateHumi", 0);
            State = getInt("state", 0);
            StartTime = getTime("startTime");
            LastConnect = getTime("lastConnect");
            Delay = getInt("delay", 0);
            ButtonStop = getInt("buttonStop", 1);
            KeyTone = getInt("keyTone", 1);
            AlarmTone = getInt("alarmTone", 1);
            Battery = getInt("battery", 100);
            TravelDesc = getString("travelDesc", "");
            //每条记录字节数，和 COMParameters.RecordLength 一致：温湿度型号（41-44）和 GSP 系列为 4，其余为 2
            RecordLength = getInt("recordLength", HasExtension || (Model >= 0x29 && Model <= 0x2C) ? 4 : 2);
            PacketRecords = getInt("packetRecords", 100);
            StorageMode = getInt("storageMode", 0);
            SensorType = getInt("sensorType", RecordLength >= 4 ? 0x31 : 0x16);
            IntervalShortened = getInt("intervalShortened", 0);
            DisplayTime = getInt("displayTime", 0);
            AlarmToneInterval = getInt("alarmToneInterval", 0);
            MaxMinType = getInt("maxMinType", 0);
            CycleRecordSum = getInt("cycleRecordSum", -1);
            JToken corrupt = json["corruptChecksum"];
            CorruptChecksum = corrupt != null && corrupt.Type == JTokenType.Boolean && (bool)corrupt;
            JArray records = json["records"] as JArray;
            if (records != null)
            {
                foreach (JToken r in records)
                {
                    if (r is JArray)
                    {
                        List<double?> rec = new List<double?>();
                        foreach (JToken v in r)
                        {
                            rec.Add(v.Type == JTokenType.Null ? (double?)null : (double)v);
                        }
                        Records.Add(rec.ToArray());
                    }
                    else
                    {
                        Records.Add(new double?[] { r.Type == JTokenType.Null ? (double?)null : (double)r });
                    }
                }
            }
        }

        private static string time(DateTime? t)
        {
            return t == null ? null : t.Value.ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        private static string number(double? v)
        {
            return v == null ? "null" : Math.Round(v.Value, 1).ToString("0.0##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 写回状态文件（保留文件中其他的键，如说明）
        /// </summary>
        private void save()
        {
            json["port"] = Port;
            json["model"] = Model;
            json["firmware"] = Firmware;
            json["address"] = Address;
            json["serialNumber"] = SerialNumber;
            json["interval"] = Interval;
            json["tempUnit"] = TempUnit == 0x13 ? (JToken)"F" : TempUnit == 0x31 ? (JToken)"C" : TempUnit;
            json["upperLimitTemp"] = UpperLimitTemp;
            json["lowerLimitTemp"] = LowerLimitTemp;
            json["regulateTemp"] = RegulateTemp;
            json["upperLimitHumi"] = UpperLimitHumi;
            json["lowerLimitHumi"] = LowerLimitHumi;
            json["regulateHumi"] = RegulateHumi;
            json["state"] = State;
            json["startTime"] = time(StartTime);
            json["lastConnect"] = time(LastConnect);
            json["delay"] = Delay;
            json["buttonStop"] = ButtonStop;
            json["keyTone"] = KeyTone;
            json["alarmTone"] = AlarmTone;
            json["battery"] = Battery;
            json["travelDesc"] = TravelDesc;
            json["recordLength"] = RecordLength;
            json["packetRecords"] = PacketRecords;
            if (HasExtension || json["sensorType"] != null)
            {
                json["storageMode"] = StorageMode;
                json["sensorType"] = SensorType;
                json["intervalShortened"] = IntervalShortened;
                json["displayTime"] = DisplayTime;
                json["alarmToneInterval"] = AlarmToneInterval;
                json["maxMinType"] = MaxMinType;
                json["cycleRecordSum"] = CycleRecordSum < 0 ? null : (JToken)CycleRecordSum;
            }
            //记录每条一行
            StringBuilder sb = new StringBuilder("[");
            for (int i = 0; i < Records.Count; i++)
            {
                double?[] rec = Records[i];
                sb.Append(i == 0 ? "\n    " : ",\n    ");
                if (rec.Length == 1)
                {
                    sb.Append(number(rec[0]));
                }
                else
                {
                    sb.Append("[");
                    for (int k = 0; k < rec.Length; k++)
                    {
                        sb.Append(k == 0 ? "" : ", ").Append(number(rec[k]));
                    }
                    sb.Append("]");
                }
            }
            sb.Append(Records.Count == 0 ? "]" : "\n  ]");
            json["records"] = new JRaw(sb.ToString());
            try
            {
                File.WriteAllText(path, json.ToString(Formatting.Indented) + "\n");
                lock (loadSync)
                {
                    FileInfo fi = new FileInfo(path);
                    stamp = fi.LastWriteTimeUtc;
                    size = fi.Length;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("COM stand-in: cannot write " + path + ": " + ex.Message);
            }
        }
    }
}
