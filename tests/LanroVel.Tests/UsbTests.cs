using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using LanroVel.Consts;
using LanroVel.Devices.Usb;
using LanroVel.Forms.Setting.USB;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Utils;
using Newtonsoft.Json;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// USB 记录仪：CUSB / UsbCommand 对接模拟记录仪（stubs/usb），DataFactory 组包解析，配置界面
    /// </summary>
    [Collection("usb")]
    public class UsbTests
    {
        /// <summary>
        /// Shared by all tests: the CUSB handlers write these and the tests read them, always under
        /// sync.
        /// </summary>
        static readonly object sync = new object();
        static USBParameters loaded;
        static USBParameters downloaded;
        static USBParameters firmwareDone;
        static readonly List<string> notices = new List<string>();
        static readonly List<USBParameters> history = new List<USBParameters>();
        static string file;

        static UsbTests()
        {
            //程序的图片等文件在测试输出目录（测试程序集被影子复制）
            Public.BasePath = Path.GetDirectoryName(new Uri(typeof(UsbTests).Assembly.CodeBase).LocalPath);
            // The static constructor runs once, so each handler is subscribed to the singleton
            // only once.
            CUSB usb = CUSB.GetInstance();
            usb.EParametersLoaded += (p, dsn) => { lock (sync) { loaded = p; history.Add(p); } };
            // A disconnect clears loaded, so waitLoaded waits for a new read instead of returning
            // the previous logger.
            usb.EDeviceDisconnected += dsn => { lock (sync) loaded = null; };
            usb.EDownloadComplete += p => { lock (sync) downloaded = p; };
            usb.EFirmwareUpdateComplete += p => { lock (sync) firmwareDone = p; };
            usb.ENotify += (error, msg) => { lock (sync) notices.Add(msg); };
            usb.Run();
        }

        /// <summary>插入一台记录仪（状态文件），等待 CUSB 读到它的参数</summary>
        static USBParameters plug(UsbLoggerState state, params UsbLoggerState[] others)
        {
            // Deleting the previous state file unplugs the previous logger.
            if (file != null) File.Delete(file);
            lock (sync)
            {
                loaded = null;
                notices.Clear();
            }
            // Loggers are swapped only while no command is running.
            waitFor(() => CUSB.GetInstance().currCmd == null);
            List<string> files = new List<string>();
            foreach (UsbLoggerState s in new[] { state }.Concat(others))
            {
                string f = Path.Combine(Path.GetTempPath(), "usb-" + Guid.NewGuid().ToString("N") + ".json");
                File.WriteAllText(f, JsonConvert.SerializeObject(s));
                files.Add(f);
            }
            file = files[0];
            // Each file in the list is one plugged logger; only the first is kept in file, which
            // stateFile reads.
            Environment.SetEnvironmentVariable("DL_USB_LOGGER", string.Join(Path.PathSeparator.ToString(), files));
            // Matching the serial number skips a late read of the previous logger.
            return waitLoaded(p => p.SerialNum == state.SerialNumber);
        }

        static USBParameters waitLoaded(Func<USBParameters, bool> match)
        {
            USBParameters p = null;
            waitFor(() => { lock (sync) p = loaded; return p != null && match(p); });
            return p;
        }

        static void waitFor(Func<bool> condition, int seconds = 40)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // Polls every 20 ms and fails the test once the time runs out.
                Assert.True(DateTime.Now < end, "timeout");
                Thread.Sleep(20);
            }
        }

        static UsbLoggerState stateFile()
        {
            return JsonConvert.DeserializeObject<UsbLoggerState>(File.ReadAllText(file));
        }

        [Fact]
        public void ReadsTheParametersOfAPluggedLogger()
        {
            USBParameters p = plug(new UsbLoggerState { SerialNumber = "CM1000000011", Interval = 300, TimeZoneMinutes = -330, TravelDesc = "cold chain" });
            Assert.Equal("Tlog 100", p.ModelDesc);
            Assert.Equal(300, p.IntervalValue);
            Assert.Equal(8f, p.UpperLimitTempValue[0]);
            Assert.Equal(2f, p.LowerLimitTempValue[0]);
            // TimeZoneMinutes -330 is 5 h 30 min behind UTC.
            Assert.Equal("(UTC-05:30)", p.TimeZoneDesc);
            Assert.Equal("cold chain", p.TravelDesc);
            Assert.True(p.Sensor2AlarmAviable);
            Assert.Equal(T._("正在记录"), p.DeviceStateDesc);
        }

        [Fact]
        public void DownloadsTheRecords()
        {
            UsbLoggerState s = new UsbLoggerState { SerialNumber = "CM1000000012", Interval = 60 };
            // Temperature i*0.5-2 runs from -2.0 to 7.5, humidity 50+i from 50 to 69, and only
            // record 3 is marked.
            for (int i = 0; i < 20; i++) s.Records.Add(new double[] { i * 0.5 - 2, 50 + i, i == 3 ? 1 : 0 });
            USBParameters p = plug(s);
            // Cleared before the download so an earlier result cannot satisfy the wait.
            lock (sync) downloaded = null;
            CUSB.GetInstance().Download(p, ERecordType.Opening);
            waitFor(() => { lock (sync) return downloaded != null; });
            DataTable dt = downloaded.RecordDT;
            Assert.Equal(20, dt.Rows.Count);
            Assert.Equal(-2f, (float)dt.Rows[0]["Value1"]);
            Assert.Equal(69f, (float)dt.Rows[19]["Value2"]);
            // Record i is at StartTime + i*Interval, so record 19 is at 1140 s.
            Assert.Equal(s.StartTime.AddSeconds(19 * 60), (DateTime)dt.Rows[19]["Time"]);
            Assert.True((bool)dt.Rows[3]["Mark"]);
            Assert.Equal(s.StartTime.AddSeconds(3 * 60), Assert.Single(downloaded.MarkRecordList).Time);
            // The mark line begins with the time of record 3 and its temperature, 3*0.5-2 = -0.5.
            Assert.StartsWith(s.StartTime.AddSeconds(3 * 60).ToString(Default.DateTimeFormat, Default.FormatProvider) + " -0.5", downloaded.MarkRecord[0]);
            Assert.Equal(7.5f, downloaded.MaxTemValue);
        }

        [Fact]
        public void DownloadGivesTheFirstReadingOutsideALimitAsTheFirstAlarm()
        {
            //限值 8.0/2.0 ℃、70/30 %RH：温度第 4 条首先高于 H1，湿度第 6 条首先低于下限
            UsbLoggerState s = new UsbLoggerState { SerialNumber = "CM1000000018", Interval = 60, UpperHumi = 70, LowerHumi = 30 };
            s.Records.AddRange(new[] { new double[] { 5, 50 }, new double[] { 6, 50 }, new double[] { 7, 60 }, new double[] { 9, 65 }, new double[] { 10, 50 }, new double[] { 4, 20 }, new double[] { 3, 50 } });
            USBParameters p = plug(s);
            lock (sync) downloaded = null;
            CUSB.GetInstance().Download(p, ERecordType.Opening);
            waitFor(() => { lock (sync) return downloaded != null; });
            // Temperatures run 5, 6, 7, 9: index 3 is the first above 8, so 180 s; humidity 20 at
            // index 5 is the first below 30, so 300 s.
            Assert.Equal(s.StartTime.AddSeconds(3 * 60), downloaded.FirstTiggeredTempValue);
            Assert.Equal(s.StartTime.AddSeconds(5 * 60), downloaded.FirstTiggeredHumiValue);
            Assert.Equal(T._("报警"), downloaded.AlarmStatusUpTempDesc[0]);
            Assert.Equal(T._("报警"), downloaded.AlarmStatusDownHumiDesc[0]);
        }

        [Fact]
        public void WritesChangedParametersAndReadsThemBack()
        {
            USBParameters p = plug(new UsbLoggerState { SerialNumber = "CM1000000013", Records = { new double[] { 5, 50 } } });
            p.IntervalValue = 120;
            p.UpperLimitTempValue[0] = 12.5f;
            p.LowerLimitTempValue[0] = -3f;
            p.AlarmDelayUpperTempValue[0] = 600;   //界面上的秒
            p.TravelDesc = "second leg";
            // Start mode 1 is what the DeviceStateDesc check at the end expects to read back.
            p.StartModelValue = 1;
            p.DelayTimeValue = 36;
            //重新连接会取消未执行的设置（stopAllTask），就像用户再点一次保存那样重试
            for (int i = 0; i < 3 && !notices.Contains(T._("参数设置成功")); i++)
            {
                // Up to three attempts of 15 s each, stopping once the success notice appears.
                CUSB.GetInstance().SetParameters(p, 0);
                DateTime end = DateTime.Now.AddSeconds(15);
                while (DateTime.Now < end && !notices.Contains(T._("参数设置成功"))) Thread.Sleep(50);
            }
            USBParameters back = null;      //写入后记录仪断开重连，可能不止一次
            // Excludes p itself and takes the newest read that carries the new interval.
            waitFor(() => { lock (sync) back = history.LastOrDefault(x => x != p && x.IntervalValue == 120); return back != null; });
            Assert.Equal(12.5f, back.UpperLimitTempValue[0]);
            Assert.Equal(-3f, back.LowerLimitTempValue[0]);
            Assert.Equal(60, back.AlarmDelayUpperTempValue[0]);
            Assert.Equal("second leg", back.TravelDesc);
            Assert.Equal(T._("延时启动"), back.DeviceStateDesc);
            // After the write the stub holds no records.
            Assert.Empty(stateFile().Records);
        }

        [Fact]
        public void StopsARecordingLogger()
        {
            USBParameters p = plug(new UsbLoggerState { SerialNumber = "CM1000000014" });
            Assert.True(p.CanStopLoggerBySoftware());
            CUSB.GetInstance().SetStop(p);
            USBParameters back = waitLoaded(x => x.DeviceStatusStopped);
            // The stub's own state file must show the stop, not only the reloaded parameters.
            Assert.Equal(2, stateFile().State);
            lock (sync) Assert.Contains(T._("设备停止成功"), notices);
        }

        [Fact]
        public void SendsTheFirmwarePackets()
        {
            USBParameters p = plug(new UsbLoggerState { SerialNumber = "CM1000000015", Firmware = 15 });
            byte[] bin = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            // Byte 6 is set to 20, the version the reloaded logger is expected to report after the
            // update.
            bin[6] = 20;
            lock (sync) firmwareDone = null;
            CUSB.GetInstance().UpdateFirmware(p, bin, 0);
            waitFor(() => { lock (sync) return firmwareDone != null; });
            // All 1000 bytes must reach the stub, not just the completion event.
            waitFor(() => stateFile().FirmwareBytesReceived == 1000);
            Assert.Equal(20, waitLoaded(x => x.FirmwareVersionValue == 20).FirmwareVersionValue);
        }

        [Fact]
        public void RefusesTwoLoggersAndAWrongSerialNumber()
        {
            // Two loggers plugged at once must make validation fail.
            USBParameters p = plug(new UsbLoggerState { SerialNumber = "CM1000000016" }, new UsbLoggerState { SerialNumber = "CM1000000099" });
            using (BaseOld form = new BaseOld())
            {
                form.EValidateDeviceCount += () => CUSB.GetInstance().GetDeviceCount();
                form.EValidateSerialNumber += sn => CUSB.GetInstance().ValidateSerialNumber(sn);
                form.LoadParameters(p);
                Assert.False(form.ValidateParameters());     //两台记录仪

                Environment.SetEnvironmentVariable("DL_USB_LOGGER", file);
                Thread.Sleep(2000);     //记录仪数量变化后重新连接
                // A running command shows that CUSB has connected again.
                waitFor(() => CUSB.GetInstance().currCmd != null);
                Assert.True(CUSB.GetInstance().ValidateSerialNumber("CM1000000016"));
                p.SerialNum = "CM1000000017";
                form.LoadParameters(p);
                Assert.False(form.ValidateParameters());     //序列号与记录仪不符
            }
        }

        [Fact]
        public void TemplateExportThenImportGivesTheSameParameters()
        {
            DateTime today = DateTime.Today;
            USBParameters p = new USBParameters { ModelValue = 45216, SerialNum = "CM1", IntervalValue = 900, DevicerCapacityMax = 32000, DeviceCapacityActual = 32000, AlarmModeTempValue = 2, SensorNumberValue = 2, TravelNum = "T42", TimingStart = today };
            p.UpperLimitTempValue = new[] { 8f, 10f, 300f };
            p.LowerLimitTempValue = new[] { 2f, -300f };
            p.UpperLimitHumiValue[0] = 80;
            p.LowerLimitHumiValue[0] = 20;
            p.AlarmDelayUpperTempValue[1] = 30;
            p.AlarmTypeUpperTempValue[1] = 1;
            string a = Path.GetTempFileName(), b = Path.GetTempFileName();
            using (BaseOld form = new BaseOld())
            {
                form.LoadParameters(p);
                form.exportTemplate(a);
            }
            USBParameters t = ParameterTemplate.GetUSBParameters(a);
            Assert.Equal(900, t.IntervalValue);
            Assert.Equal(10f, t.UpperLimitTempValue[1]);
            Assert.Equal(30, t.AlarmDelayUpperTempValue[1]);
            // AlarmTypeUpperTempValue comes back as TempAlarmUpperSelectState.
            Assert.Equal(1, t.TempAlarmUpperSelectState[1]);
            Assert.Equal("T42", t.TravelNum);
            using (BaseOld form = new BaseOld())
            {
                // This form starts without interval, limits or travel number, so identical exports
                // show the import set them all.
                form.LoadParameters(new USBParameters { ModelValue = 45216, SerialNum = "CM1", DevicerCapacityMax = 32000, DeviceCapacityActual = 32000, SensorNumberValue = 2, TimingStart = today });
                Assert.True(form.importTemplate(a));
                form.exportTemplate(b);
            }
            Assert.Equal(File.ReadAllText(a), File.ReadAllText(b));
        }

        [Fact]
        public void SetPacketsParseBackToTheSameParameters()
        {
            USBParameters p = new USBParameters { ModelValue = 45216, SerialNum = "CM1000000020", ProtocolVersion = 22, SensorNumberValue = 2, IntervalValue = 3600 };
            // Flag 0x01 adds the device-name packets, giving 7; with the flag cleared and protocol
            // 21 the same parameters take 5.
            p.FeatureFlags = 0x01;   //可设设备名称：7 包
            p.SetTempUnit("°F");
            p.TimeZoneHour = -5;
            p.TimeZoneMintue = 30;
            p.UpperLimitTempValue = new[] { 46.4f, 300f, 300f };
            p.LowerLimitTempValue = new[] { -4f, -300f };
            p.RegulateTValue = 1f;
            p.AlarmDelayLowerTempValue[0] = 120;
            p.DeviceName = "冷库 A";
            p.TravelDesc = new string('x', 100);
            Tuple<List<byte[]>, int> set = DataFactory.GetListForSet(p);
            // Item2 is 0 here; timed start mode 2 with a start 30 s ahead of the device clock
            // makes it 2.
            Assert.Equal(0, set.Item2);
            Assert.Equal(7, set.Item1.Count);
            // The last byte of each 64-byte packet is the low byte of the sum of the first 63, so
            // a sum of 300 gives 44.
            Assert.All(set.Item1, b => Assert.Equal((byte)b.Take(63).Sum(x => x), b[63]));
            USBParameters q = DataFactory.ParseParameter(set.Item1);
            Assert.Equal("°F", q.Sensor1TempUnitDesc);
            Assert.Equal(46.4f, q.UpperLimitTempValue[0]);
            Assert.Equal(-4f, q.LowerLimitTempValue[0]);
            Assert.Equal(300f, q.UpperLimitTempValue[1]);
            Assert.Equal(1.1f, q.RegulateTValue); // 1 °F 的校准值在记录仪上是 0.6 °C
            Assert.Equal(12, q.AlarmDelayLowerTempValue[0]);
            Assert.Equal("(UTC-05:30)", q.TimeZoneDesc);
            Assert.Equal("冷库 A", q.DeviceName);
            Assert.Equal(p.TravelDesc, q.TravelDesc);
            Assert.Equal("CM1000000020", q.SerialNum);

            p.FeatureFlags = 0;
            p.ProtocolVersion = 21;
            Assert.Equal(5, DataFactory.GetListForSet(p).Item1.Count);
            p.StartModelValue = 2;
            p.TimingStart = p.DeviceClockDestTime().AddSeconds(30);
            Assert.Equal(2, DataFactory.GetListForSet(p).Item2);
        }

        [Fact]
        public void RecordPacketsCountTheLastShortPacket()
        {
            USBParameters p = new USBParameters { SensorNumberValue = 1, IntervalValue = 10, LoggerStartTimeValue = new DateTime(2024, 5, 1) };
            List<byte[]> packets = new List<byte[]>();
            for (int k = 0; k < 3; k++)
            {
                byte[] b = new byte[64];
                for (int i = 0; i < 6; i++)
                {
                    int v = (k * 6 + i) * 10 - 50;      //-5.0 ℃ 起每条加 1 ℃
                    // Each record is 8 bytes from offset 8, temperature big-endian in tenths of a
                    // degree, 6 records per packet.
                    b[8 + i * 8] = (byte)(v >> 8);
                    b[9 + i * 8] = (byte)v;
                }
                packets.Add(b);
            }
            // Three packets hold 18 slots but the count is 13, so only the first slot of the last
            // packet is read.
            DataTable dt = DataFactory.ListToDataTable(packets, 13, p);
            Assert.Equal(13, dt.Rows.Count);
            Assert.Equal(-5f, (float)dt.Rows[0]["Value1"]);
            // Record 12 is (12*10-50)/10 = 7.0 at 12*10 = 120 s.
            Assert.Equal(7f, (float)dt.Rows[12]["Value1"]);
            Assert.Equal(new DateTime(2024, 5, 1).AddSeconds(120), (DateTime)dt.Rows[12]["Time"]);
            // With one sensor, Value2 stays DBNull.
            Assert.Equal(DBNull.Value, dt.Rows[0]["Value2"]);

            p.FeatureFlags2 = 0x08;    //4 字节记录：每包 12 条
            // Starts one interval before the start time so the first row falls on it.
            DateTime previous = p.LoggerStartTimeValue.AddSeconds(-p.IntervalValue);
            DataTable dt2 = Public.CreateTable();
            // 14 records come from 12 in the first packet and 2 in the second.
            DataFactory.ByteToDataTable(dt2, packets[0], 1, 14, ref previous, p);
            DataFactory.ByteToDataTable(dt2, packets[1], 2, 14, ref previous, p);
            Assert.Equal(14, dt2.Rows.Count);
            // previous advances one interval per row: -10 + 14*10 = 130 s.
            Assert.Equal(p.LoggerStartTimeValue.AddSeconds(130), previous);
        }
    }
}
