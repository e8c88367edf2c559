// Stand-in for a USB data logger (the device end of the HID link), used by stubs/usb/hid.cs off Windows.
// Its state lives in a small JSON file that a user can edit; DL_USB_LOGGER names the file (several files,
// one logger each, separated by the path separator). With no file, no logger is plugged in.
// It answers the 64-byte packets of src/Devices/Usb/DataFactory.cs: [0]=0xCC read / 0x33 write,
// [1]=command, [63]=checksum; replies [0]=0x55, [1]=command. A write (format) or a stop changes the file,
// and the logger then drops off the bus for a moment and comes back with the same serial number.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace LanroVel.Devices.Usb
{
    /// <summary>记录仪状态文件的内容（温度单位 °C，延时单位 10 秒）</summary>
    public class UsbLoggerState
    {
        public int Pid = 0x5740;
        public int Vid = 0x0483;
        public int Model = 45216;
        public int Firmware = 15;
        public int Protocol = 22;
        public int WorkMode = 1;
        public int State = 1;
        public int Battery = 4;
        public int EncryptMode = 0;
        public string SerialNumber = "CM1000000001";
        public int TimeZoneMinutes = 480;
        public int CapacityMax = 32000;
        public DateTime StartTime = new DateTime(2024, 1, 1, 8, 0, 0);
        public int SensorNumber = 0;//0 温湿度、1 温度、2 湿度、3 双温度
        public int Features = 0xFF;
        public int Features2 = 0xF3;
        public int Interval = 600;
        public int StartMode = 0;
        public int Delay = 0;
        public DateTime TimingStart = new DateTime(2024, 1, 1, 8, 0, 0);
        public int Capacity = 32000;
        public int AllowCycle = 0;
        public int PauseAllow = 0;
        public int RepeatedlyStart = 0;
        public int StopByButton = 1;
        public int StopBySoftware = 1;
        public int UsbStop = 0;
        public int TemporaryPdf = 0;
        public int PdfLanguage = 0;
        public int TempUnit = 18;
        public int SensorType = 0;
        public int PasswordAllow = 0;
        public string Password = "";
        public int CsvAllow = 0;
        public double RegulateT = 0;
        public double RegulateH = 0;
        public string TravelNum = "";
        public int Illumination = 0;
        public int LedFlashing = 0;
        public int MarkFunc = 0;
        public int AlarmMode = 1;
        public double[] UpperTemp = { 8, 300, 300 };
        public double[] LowerTemp = { 2, -300 };
        public double UpperHumi = 300;
        public double LowerHumi = -300;
        public int[] AlarmTypeUpperTemp = { 0, 0, 0 };
        public int[] AlarmTypeLowerTemp = { 0, 0 };
        public int AlarmTypeUpperHumi = 0;
        public int AlarmTypeLowerHumi = 0;
        public int[] AlarmDelayUpperTemp = { 0, 0, 0 };
        public int[] AlarmDelayLowerTemp = { 0, 0 };
        public int AlarmDelayUpperHumi = 0;
        public int AlarmDelayLowerHumi = 0;
        public string TravelDesc = "";
        public int KeyTone = 0;
        public int AlarmTone = 0;
        public int AlarmToneInterval = 0;
        public int DisplayTime = 0;
        public int Light = 0;
        public int IntervalShortened = 0;
        public int MaxMinType = 0;
        public int DaylightSaving = 0;
        public string DeviceName = "";
        /// <summary>记录：[温度, 湿度] 或 [温度, 湿度, 标志(1 标记 2 暂停 4 停止)]</summary>
        public List<double[]> Records = new List<double[]>();
        public List<double[]> RearShadowRecords = new List<double[]>();
        public List<double[]> FrontShadowRecords = new List<double[]>();
        /// <summary>最后一次固件升级收到的字节数</summary>
        public int FirmwareBytesReceived = 0;
    }

    public class UsbLogger
    {
        private static readonly Dictionary<string, UsbLogger> loggers = new Dictionary<string, UsbLogger>();
        private readonly string path;
        private UsbLoggerState state;
        private readonly byte[] pending = new byte[420];
        private readonly List<byte> firmware = new List<byte>();
        private DateTime absentUntil = DateTime.MinValue;

        public int Generation { get; private set; }

        private UsbLogger(string path)
        {
            this.path = path;
        }

        private static IEnumerable<UsbLogger> all()
        {
            string env = Environment.GetEnvironmentVariable("DL_USB_LOGGER");
            if (string.IsNullOrEmpty(env)) yield break;
            foreach (string p in env.Split(Path.PathSeparator).Where(s => s.Length > 0))
            {
                UsbLogger l;
                lock (loggers)
                {
                    if (!loggers.TryGetValue(p, out l)) loggers[p] = l = new UsbLogger(p);
                }
                if (l.load()) yield return l;
            }
        }

        public static UsbLogger Find(ushort pid, ushort vid)
        {
            return all().FirstOrDefault(l => l.state.Pid == pid && l.state.Vid == vid);
        }

        public static int Count(ushort pid, ushort vid)
        {
            return all().Count(l => l.Present && l.state.Pid == pid && l.state.Vid == vid);
        }

        /// <summary>插在 USB 上：文件存在且不在重启中</summary>
        public bool Present => File.Exists(path) && DateTime.Now >= absentUntil;

        private bool load()
        {
            try
            {
                if (!File.Exists(path)) return false;
                state = JsonConvert.DeserializeObject<UsbLoggerState>(File.ReadAllText(path)) ?? new UsbLoggerState();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void save()
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(state, Formatting.Indented));
        }

        /// <summary>拔出后重新插入（序列号不变）</summary>
        private void reboot(int delayMs)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(delayMs);
                absentUntil = DateTime.Now.AddMilliseconds(1000);
                Generation++;
            });
        }

        /// <summary>处理一个命令包，返回应答包</summary>
        public List<byte[]> Handle(byte[] b)
        {
            List<byte[]> answers = new List<byte[]>();
            int sum = 0;
            for (int i = 0; i < 63; i++) sum += b[i];
            if (b.Length != 64 || (byte)sum != b[63] || !Present || !load()) return answers;
            switch (b[0] << 8 | b[1])
            {
                case 0xCC06: //读参数页
                    answers.Add(reply(0x06, page(b[2])));
                    break;
                case 0xCC01: //序列号
                    answers.Add(reply(0x01, ascii(state.SerialNumber, 12)));
                    break;
                case 0xCC0B: //后影子记录数
                    answers.Add(reply(0x0B, u32(state.RearShadowRecords.Count)));
                    break;
                case 0xCC0C: //前影子记录数
                    answers.Add(reply(0x0C, u32(state.FrontShadowRecords.Count)));
                    break;
                case 0xCC02: //读记录
                    answers.Add(records(b));
                    break;
                case 0x3305: //写参数页（格式化时生效）
                    if (b[2] < 7) Array.Copy(b, 3, pending, b[2] * 60, 60);
                    answers.Add(reply(0x05, b[2], 0));
                    break;
                case 0x3304: //格式化：写入的参数生效，清空记录，重启
                    apply();
                    save();
                    answers.Add(reply(0x04));
                    reboot(200);     //先应答，再重启
                    break;
                case 0x3308: //停止记录，重启
                    if (state.State == 1)
                    {
                        state.State = 2;
                        save();
                    }
                    answers.Add(reply(0x08));
                    reboot(200);     //先应答，再重启
                    break;
                case 0x330F: //固件包
                    int index = b[2] << 8 | b[3], total = b[4] << 8 | b[5];
                    if (index == 0) firmware.Clear();
                    firmware.AddRange(b.Skip(8).Take(b[6]));
                    answers.Add(reply(0x0F, b[2], b[3]));
                    if (index == total - 1)
                    {
                        //固件头第 6 字节为版本号
                        if (firmware.Count > 6) state.Firmware = firmware[6];
                        state.FirmwareBytesReceived = firmware.Count;
                        save();
                        reboot(500);
                    }
                    break;
                case 0x3310: //进入 DFU
                    answers.Add(reply(0x10));
                    break;
            }
            return answers;
        }

        private static byte[] reply(byte command, params byte[] content)
        {
            byte[] b = new byte[64];
            b[0] = 0x55;
            b[1] = command;
            Array.Copy(content, 0, b, 2, Math.Min(content.Length, 61));
            int sum = 0;
            for (int i = 0; i < 63; i++) sum += b[i];
            b[63] = (byte)sum;
            return b;
        }

        private byte[] records(byte[] b)
        {
            int start = b[2] << 24 | b[3] << 16 | b[4] << 8 | b[5], count = b[6];
            bool unopened = state.State == 0 || state.State == 3;
            List<double[]> source = b[7] == 1 || unopened ? state.FrontShadowRecords : state.Records.Concat(state.RearShadowRecords).ToList();
            int size = (state.Features2 & 0x08) != 0 ? 4 : 8;
            byte[] r = reply(0x02, b[2], b[3], b[4], b[5], b[6]);
            for (int i = 0; i < count && start + i < source.Count && 8 + (i + 1) * size <= 56; i++)
            {
                double[] rec = source[start + i];
                int o = 8 + i * size;
                value(r, o, rec[0]);
                value(r, o + 2, rec.Length > 1 ? rec[1] : 0);
                if (size == 8 && rec.Length > 2) r[o + 4] = (byte)rec[2];
            }
            int sum = 0;
            for (int i = 0; i < 63; i++) sum += r[i];
            r[63] = (byte)sum;
            return r;
        }

        #region 参数页
        private byte[] page(int n)
        {
            byte[] k = new byte[420];
            UsbLoggerState s = state;
            u16(k, 0, s.Model); k[2] = (byte)s.Firmware; k[3] = (byte)s.Protocol; k[4] = (byte)s.WorkMode; k[5] = (byte)s.State;
            k[6] = (byte)s.Battery; k[7] = (byte)s.EncryptMode; text(k, 8, 12, s.SerialNumber);
            time(k, 20, DateTime.UtcNow.AddMinutes(s.TimeZoneMinutes));
            k[27] = (byte)(sbyte)(s.TimeZoneMinutes / 60); k[28] = (byte)(Math.Abs(s.TimeZoneMinutes) % 60);
            Array.Copy(u32(s.CapacityMax), 0, k, 29, 4); Array.Copy(u32(s.Records.Count), 0, k, 33, 4); time(k, 37, s.StartTime);
            k[44] = (byte)s.SensorNumber; k[45] = (byte)s.Features; k[46] = (byte)s.Features2;
            Array.Copy(u32(s.Interval), 0, k, 60, 4); k[64] = (byte)s.StartMode; u16(k, 65, s.Delay); time(k, 67, s.TimingStart);
            Array.Copy(u32(s.Capacity), 0, k, 74, 4); k[78] = (byte)s.AllowCycle; k[79] = (byte)s.PauseAllow; k[80] = (byte)s.RepeatedlyStart;
            k[81] = (byte)s.StopByButton; k[82] = (byte)s.StopBySoftware; k[83] = (byte)s.UsbStop; k[84] = (byte)s.TemporaryPdf;
            k[85] = (byte)s.PdfLanguage; k[86] = (byte)s.TempUnit; k[87] = (byte)s.SensorType; k[88] = (byte)s.PasswordAllow;
            text(k, 89, 6, s.Password); k[95] = (byte)s.CsvAllow; value(k, 96, s.RegulateT); value(k, 98, s.RegulateH);
            text(k, 100, 7, s.TravelNum); k[107] = (byte)s.Illumination; k[108] = (byte)s.LedFlashing; k[109] = (byte)s.MarkFunc;
            k[120] = (byte)s.AlarmMode;
            for (int i = 0; i < 3; i++)
            {
                value(k, 121 + i * 2, s.UpperTemp[i]); k[135 + i] = (byte)s.AlarmTypeUpperTemp[i]; u16(k, 142 + i * 2, s.AlarmDelayUpperTemp[i]);
            }
            for (int i = 0; i < 2; i++)
            {
                value(k, 127 + i * 2, s.LowerTemp[i]); k[138 + i] = (byte)s.AlarmTypeLowerTemp[i]; u16(k, 148 + i * 2, s.AlarmDelayLowerTemp[i]);
            }
            value(k, 131, s.UpperHumi); value(k, 133, s.LowerHumi); k[140] = (byte)s.AlarmTypeUpperHumi; k[141] = (byte)s.AlarmTypeLowerHumi;
            u16(k, 152, s.AlarmDelayUpperHumi); u16(k, 154, s.AlarmDelayLowerHumi);
            text(k, 180, 100, s.TravelDesc);
            k[300] = (byte)s.KeyTone; k[301] = (byte)s.AlarmTone; k[302] = (byte)s.AlarmToneInterval; k[303] = (byte)s.DisplayTime;
            k[304] = (byte)s.Light; k[305] = (byte)s.IntervalShortened; k[306] = (byte)s.MaxMinType; k[307] = (byte)s.DaylightSaving;
            byte[] name = Encoding.UTF8.GetBytes(s.DeviceName ?? "");
            Array.Copy(name, 0, k, 360, Math.Min(24, name.Length));
            byte[] content = new byte[61];
            content[0] = (byte)n;
            if (n < 7) Array.Copy(k, n * 60, content, 1, 60);
            return content;
        }

        /// <summary>格式化：写入的设置生效（型号、固件、记录数等只读内容不变）</summary>
        private void apply()
        {
            byte[] k = pending;
            UsbLoggerState s = state;
            if (s.State == 6) s.SerialNumber = gettext(k, 8, 12);
            s.TimeZoneMinutes = (sbyte)k[27] * 60 + ((sbyte)k[27] < 0 ? -k[28] : k[28]);
            s.Interval = (int)getu32(k, 60); s.StartMode = k[64]; s.Delay = getu16(k, 65); s.TimingStart = gettime(k, 67);
            s.Capacity = (int)getu32(k, 74); s.AllowCycle = k[78]; s.PauseAllow = k[79]; s.RepeatedlyStart = k[80];
            s.StopByButton = k[81]; s.StopBySoftware = k[82]; s.UsbStop = k[83]; s.TemporaryPdf = k[84]; s.PdfLanguage = k[85];
            s.TempUnit = k[86]; s.SensorType = k[87]; s.PasswordAllow = k[88]; s.Password = gettext(k, 89, 6); s.CsvAllow = k[95];
            s.RegulateT = getvalue(k, 96); s.RegulateH = getvalue(k, 98); s.TravelNum = gettext(k, 100, 7);
            s.Illumination = k[107]; s.LedFlashing = k[108]; s.MarkFunc = k[109]; s.AlarmMode = k[120];
            for (int i = 0; i < 3; i++)
            {
                s.UpperTemp[i] = getvalue(k, 121 + i * 2); s.AlarmTypeUpperTemp[i] = k[135 + i]; s.AlarmDelayUpperTemp[i] = getu16(k, 142 + i * 2);
            }
            for (int i = 0; i < 2; i++)
            {
                s.LowerTemp[i] = getvalue(k, 127 + i * 2); s.AlarmTypeLowerTemp[i] = k[138 + i]; s.AlarmDelayLowerTemp[i] = getu16(k, 148 + i * 2);
            }
            s.UpperHumi = getvalue(k, 131); s.LowerHumi = getvalue(k, 133); s.AlarmTypeUpperHumi = k[140]; s.AlarmTypeLowerHumi = k[141];
            s.AlarmDelayUpperHumi = getu16(k, 152); s.AlarmDelayLowerHumi = getu16(k, 154);
            s.TravelDesc = gettext(k, 180, 100);
            if (s.Protocol >= 22)
            {
                s.KeyTone = k[300]; s.AlarmTone = k[301]; s.AlarmToneInterval = k[302]; s.DisplayTime = k[303];
                s.Light = k[304]; s.IntervalShortened = k[305]; s.MaxMinType = k[306]; s.DaylightSaving = k[307];
            }
            if ((s.Features & 0x01) != 0) s.DeviceName = Encoding.UTF8.GetString(k, 360, 24).Replace("\0", "");
            //新的记录任务：按键启动等待按键，延时/定时启动等待开始
            s.Records.Clear();
            s.RearShadowRecords.Clear();
            s.FrontShadowRecords.Clear();
            s.State = s.StartMode == 0 ? 0 : 3;
            s.StartTime = s.StartMode == 2 ? s.TimingStart : DateTime.UtcNow.AddMinutes(s.TimeZoneMinutes).AddSeconds(s.Delay * 10);
            Array.Clear(pending, 0, pending.Length);
        }
        #endregion

        #region 字节
        private static void u16(byte[] b, int o, int v) { b[o] = (byte)(v >> 8); b[o + 1] = (byte)v; }
        private static int getu16(byte[] b, int o) { return b[o] << 8 | b[o + 1]; }
        private static byte[] u32(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        private static uint getu32(byte[] b, int o) { return (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]); }
        private static void value(byte[] b, int o, double v) { u16(b, o, (int)Math.Round(v * 10) & 0xFFFF); }
        private static double getvalue(byte[] b, int o) { int r = getu16(b, o); return Math.Round((r > 32767 ? r - 65536 : r) / 10.0, 1); }
        private static byte[] ascii(string s, int len) { byte[] b = new byte[len]; text(b, 0, len, s); return b; }
        private static void text(byte[] b, int o, int len, string s) { byte[] t = Encoding.ASCII.GetBytes(s ?? ""); Array.Copy(t, 0, b, o, Math.Min(len, t.Length)); }
        private static string gettext(byte[] b, int o, int len) { return Encoding.ASCII.GetString(b, o, len).Replace("\0", ""); }
        private static void time(byte[] b, int o, DateTime t) { u16(b, o, t.Year); b[o + 2] = (byte)t.Month; b[o + 3] = (byte)t.Day; b[o + 4] = (byte)t.Hour; b[o + 5] = (byte)t.Minute; b[o + 6] = (byte)t.Second; }
        private static DateTime gettime(byte[] b, int o)
        {
            try { return new DateTime(getu16(b, o), b[o + 2], b[o + 3], b[o + 4], b[o + 5], b[o + 6]); }
            catch (Exception) { return new DateTime(2000, 1, 1, 1, 1, 1); }
        }
        #endregion
    }
}
