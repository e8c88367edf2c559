using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Models.CommonFile;
using LanroVel.Models.CommonFile.FileConvert;
using LanroVel.Report;
using NPOI.SS.UserModel;
using Xunit;

namespace LanroVel.Tests
{
    [Collection("Db")]
    public class ReportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        private readonly DateTime t0 = new DateTime(2024, 5, 1, 8, 0, 0);
        private readonly bool fdaModule = Public.EnableFDAModule;

        public ReportTests()
        {
            Directory.CreateDirectory(dir);
            Db.Close();
            Public.DBFilePath = Path.Combine(dir, "test.db");
            Db.Upgrade();
            Public.EnableFDAModule = false;
        }

        public void Dispose()
        {
            Public.EnableFDAModule = fdaModule;
            Db.Close();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private USBParameters dataLogger(string serial, params float[] values)
        {
            // 下载后的记录仪参数（描述由下载时填好）
            var p = new USBParameters
            {
                SerialNum = serial, SensorNumberValue = 2, ModelDesc = "RC-5+", FirmwareVersionDesc = "V1.0", TravelNum = "1", TravelDesc = "",
                StartModelDesc = "", TimeZoneDesc = "UTC+08:00", StopModeActualDesc = "", IntervalValue = 60,
            };
            p.RecordDT = Public.CreateTable();
            for (int i = 0; i < values.Length; i++)
            {
                DataRow r = p.RecordDT.NewRow();
                r["Time"] = t0.AddMinutes(i);
                r["Value1"] = values[i];
                r["Value2"] = 40f + i;
                r["Mark"] = false;
                r["Pause"] = false;
                r["Stop"] = false;
                r["Illumination"] = "0";
                r["Vibration"] = "0";
                p.RecordDT.Rows.Add(r);
            }
            p.CalculateParameters();
            return p;
        }

        private string export(EReportType type, string ext, params Parameters[] loggers)
        {
            return Export(dir, type, ext, loggers);
        }

        /// <summary>导出到 dir 下的 report.ext，如数据视图的“导出数据”</summary>
        internal static string Export(string dir, EReportType type, string ext, params Parameters[] loggers)
        {
            // 调用方先从设备参数中更新传感器名称
            Public.Sensor1Name = loggers[0].Sensor1TempName;
            Public.Sensor2Name = loggers[0].Sensor2HumiName;
            Public.Sensor1Unit = loggers[0].Sensor1TempUnitDesc;
            Public.Sensor2Unit = loggers[0].Sensor2HumiUnitDesc;
            // 报告里的曲线图，同云上传一样由曲线控件画出
            Assert.True(Public.drawCurveAndSave2(loggers.ToList(), Path.Combine(dir, "curve.bmp")));
            var report = new Report.Report(type)
            {
                Parameters = loggers.ToList(),
                FileName = Path.Combine(dir, "report." + ext),
                PicPath = Path.Combine(dir, "curve.bmp")
            };
            Assert.True(new Export(false).ExportToFile(report));
            return report.FileName;
        }

        internal static string run(string exe, string args)
        {
            var psi = new ProcessStartInfo(exe, args) { RedirectStandardOutput = true, UseShellExecute = false };
            using (var proc = Process.Start(psi))
            {
                string output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                return output;
            }
        }

        // 页面显示的宽高比（横向页面是旋转 90 度的 A4）
        private static double pageSize(string pdf)
        {
            string info = run("pdfinfo", "\"" + pdf + "\"");
            var m = System.Text.RegularExpressions.Regex.Match(info, @"Page size:\s+([\d.]+) x ([\d.]+)");
            double ratio = double.Parse(m.Groups[1].Value) / double.Parse(m.Groups[2].Value);
            return System.Text.RegularExpressions.Regex.IsMatch(info, @"Page rot:\s+(90|270)") ? 1 / ratio : ratio;
        }

        [Fact]
        public void PdfHoldsSerialAndValue()
        {
            string file = export(EReportType.PDF, "pdf", dataLogger("SN1001", 21.5f, 22.5f, 23.5f));
            string text = run("pdftotext", "\"" + file + "\" -");
            Assert.Contains("SN1001", text);
            Assert.Contains("23.5", text);
        }

        [Fact]
        public void PdfOfUsbLoggerWithAlarmsHoldsTotalTimes()
        {
            var p = dataLogger("SN3003", 21.5f, 26.5f, 27.5f, 28.5f);
            // 下载得到的报警设置：单上限 25.0、下限 2.0，延时单位 10 秒
            p.AlarmModeTempValue = 1;
            p.UpperLimitTempValue[0] = 25f;
            p.LowerLimitTempValue[0] = 2f;
            p.AlarmDelayUpperTempValue[0] = 30;
            p.UpperLimitTempValue[1] = p.UpperLimitTempValue[2] = Public.UnsedUpperSensor1(p);
            p.LowerLimitTempValue[1] = Public.UnsedLowerSensor1(p);
            p.UpperLimitHumiValue[0] = Public.UnsedUpperSensor2(p);
            p.LowerLimitHumiValue[0] = Public.UnsedLowerSensor2(p);
            p.CalculateParameters();
            string text = run("pdftotext", "\"" + export(EReportType.PDF, "pdf", p) + "\" -");
            Assert.Contains("SN3003", text);
            Assert.Contains("3m", text); // 超限时长：3 条记录 × 1 分钟
            Assert.Contains("5m", text); // 报警延时 300 秒
        }

        [Fact]
        public void AlarmStatusComparesTheLongestOrTheTotalExcursionWithTheDelay()
        {
            // 两次 3 分钟的超限（上限 25.0，延时 300 秒）：单次报警看最长一次，累计报警看总时长（6 分钟）
            var p = dataLogger("SN3004", 26f, 26f, 26f, 20f, 26f, 26f, 26f);
            p.UpperLimitTempValue[0] = 25f;
            p.AlarmDelayUpperTempValue[0] = 30;
            p.CalculateParameters();
            Assert.Equal(2, p.AlarmEventUpTemp[0]);
            Assert.Equal(T._("正常"), p.AlarmStatusUpTempDesc[0]);
            p.AlarmTypeUpperTempValue[0] = 1;
            p.CalculateParameters();
            Assert.Equal(T._("报警"), p.AlarmStatusUpTempDesc[0]);
        }

        [Fact]
        public void MktWeighsTheWarmRecordsAboveTheAverage()
        {
            var p = dataLogger("SN3005", 2f, 8f, 14f);
            Assert.Equal(8f, p.AverageTemValue);
            Assert.Equal(9.4f, p.MKTValue);
            Assert.Equal("0D 0H 2M 0S", p.ElapsedTimeDesc);
        }

        [Fact]
        public void UsbReportsGiveTheFirstReadingOutsideALimitAsTheFirstAlarm()
        {
            // 上限 8.0 下限 2.0：第 3 条（9.0）首先超出；湿度 40、41、42、43…上限 42.0：第 4 条首先超出
            var p = dataLogger("SN3007", 5f, 6f, 9f, 10f, 1f);
            p.AlarmModeTempValue = 1;
            p.UpperLimitTempValue = new[] { 8f, Public.UnsedUpperSensor1(p), Public.UnsedUpperSensor1(p) };
            p.LowerLimitTempValue = new[] { 2f, Public.UnsedLowerSensor1(p), Public.UnsedLowerSensor1(p) };
            p.UpperLimitHumiValue[0] = 42f;
            p.LowerLimitHumiValue[0] = 20f;
            p.CalculateParameters();
            string temp = t0.AddMinutes(2).ToString(Default.DateTimeFormat, Default.FormatProvider);
            string humi = t0.AddMinutes(3).ToString(Default.DateTimeFormat, Default.FormatProvider);
            Assert.Equal(temp, p.FirstTiggeredTempDSC);
            Assert.Equal(humi, p.FirstTiggeredHumiDSC);

            // PDF：首次报警一栏（标签与时间在同一行）
            string pdf = run("pdftotext", "-layout \"" + export(EReportType.PDF, "pdf", p) + "\" -");
            string label = System.Text.RegularExpressions.Regex.Escape(T._("首次报警"));
            Assert.Matches(label + @"\([^)]*\):\s+" + System.Text.RegularExpressions.Regex.Escape(temp), pdf);
            Assert.Matches(label + @"\([^)]*\):\s+" + System.Text.RegularExpressions.Regex.Escape(humi), pdf);

            // TXT
            string[] txt = File.ReadAllLines(export(EReportType.TXT, "txt", p));
            Assert.EndsWith(temp, txt.Single(l => l.Contains(T._("首次报警") + "(" + Public.Sensor1Name + ")")).TrimEnd());
            Assert.EndsWith(humi, txt.Single(l => l.Contains(T._("首次报警") + "(" + Public.Sensor2Name + ")")).TrimEnd());

            // Excel：标签格右边的格
            using (var fs = File.OpenRead(export(EReportType.Excel, "xls", p)))
            {
                IWorkbook workbook = WorkbookFactory.Create(fs);
                var cells = Enumerable.Range(0, workbook.NumberOfSheets).Select(workbook.GetSheetAt)
                    .SelectMany(s => Enumerable.Range(s.FirstRowNum, s.LastRowNum - s.FirstRowNum + 1).Select(s.GetRow))
                    .Where(r => r != null).SelectMany(r => r.Cells).ToList();
                Func<string, string> valueOf = name => cells.Where(c => c.ToString() == T._("首次报警") + "(" + name + ")")
                    .Select(c => c.Row.GetCell(c.ColumnIndex + 1).ToString()).Single();
                Assert.Equal(temp, valueOf(Public.Sensor1Name));
                Assert.Equal(humi, valueOf(Public.Sensor2Name));
            }
        }

        [Fact]
        public void PdfFootersCountThePagesOfTheReport()
        {
            // 单台记录仪的报告（HeaderEvent）与多台的合并报告（MuliHeaderEvent）都在页脚写“页码/总页数”
            float[] values = Enumerable.Range(0, 150).Select(i => 20f + i % 10).ToArray();
            foreach (Parameters[] loggers in new[] { new Parameters[] { dataLogger("SN1001", values) }, new Parameters[] { dataLogger("SN1001", values), dataLogger("SN2002", values) } })
            {
                string file = export(EReportType.PDF, "pdf", loggers);
                int pages = int.Parse(System.Text.RegularExpressions.Regex.Match(run("pdfinfo", "\"" + file + "\""), @"Pages:\s+(\d+)").Groups[1].Value);
                Assert.True(pages >= 2, pages + " page(s)");
                for (int i = 1; i <= pages; i++)
                {
                    string text = run("pdftotext", "-layout -f " + i + " -l " + i + " \"" + file + "\" -");
                    Assert.Matches(@"(^|\s)" + i + @"/" + pages + @"(\s|$)", text);
                }
            }
        }

        [Fact]
        public void PdfDataPagesAreHeadedWithTheirFirstAndLastRecord()
        {
            // 数据页每页 600 条（6 列 × 100 行）：第二个数据页（第 3 页）是第 601 至 1200 条
            string file = export(EReportType.PDF, "pdf", dataLogger("SN1001", Enumerable.Repeat(20f, 1500).ToArray()));
            string text = run("pdftotext", "-layout -f 3 -l 3 \"" + file + "\" -");
            Func<int, string> time = i => System.Text.RegularExpressions.Regex.Escape(t0.AddMinutes(i).ToString(Default.DateTimeFormat, Default.FormatProvider));
            Assert.Matches(T._("从") + @"\s+" + time(600) + @"\s+" + T._("至") + @"\s+" + time(1199), text);
        }

        [Fact]
        public void SeveralLoggersGiveOneLandscapePdfAndOneLoggerAPortraitOne()
        {
            Assert.True(pageSize(export(EReportType.PDF, "pdf", dataLogger("SN1001", 21.5f))) < 1); // A4 纵向

            // 同一文件再次导出（前一次的文件已关闭）
            string multiple = export(EReportType.PDF, "pdf", dataLogger("SN1001", 21.5f, 22f), dataLogger("SN2002", 18.5f, 19f));
            Assert.True(pageSize(multiple) > 1); // A4 横向
            string text = run("pdftotext", "\"" + multiple + "\" -");
            Assert.Contains("SN1001", text);
            Assert.Contains("SN2002", text);
            Assert.Contains("18.5", text);
        }

        [Fact]
        public void ExcelCellsHoldTheRecords()
        {
            string file = export(EReportType.Excel, "xls", dataLogger("SN1001", 21.5f, 22.5f, 23.5f));
            using (var fs = File.OpenRead(file))
            {
                IWorkbook workbook = WorkbookFactory.Create(fs);
                var cells = Enumerable.Range(0, workbook.NumberOfSheets).Select(workbook.GetSheetAt)
                    .SelectMany(s => Enumerable.Range(s.FirstRowNum, s.LastRowNum - s.FirstRowNum + 1).Select(s.GetRow))
                    .Where(r => r != null).SelectMany(r => r.Cells).Select(c => c.ToString()).ToList();
                Assert.Contains(cells, c => c.Contains("SN1001"));
                foreach (var v in new[] { "21.5", "22.5", "23.5" })
                {
                    Assert.Contains(v, cells);
                }
                Assert.Contains(cells, c => c.StartsWith(t0.AddMinutes(2).ToString(Default.DateTimeFormat, Default.FormatProvider)));
            }

            // 温湿度记录仪之后是只有温度的记录仪：各台的列块不重叠，表头与数据对齐；邮件附件的合并 Excel（ExportReport）也一样
            USBParameters temperatureAndHumidity = dataLogger("SN1001", 21.5f);
            temperatureAndHumidity.SensorNumberValue = 0;
            USBParameters temperatureOnly = dataLogger("SN2002", 18.5f);
            temperatureOnly.SensorNumberValue = 1;
            string report = export(EReportType.Excel, "xls", temperatureAndHumidity, temperatureOnly);
            string mailed = Path.Combine(dir, "mailed.xls");
            Assert.True(new Utils.ExportReport(0).ExportExcel(new List<Parameters> { temperatureAndHumidity, temperatureOnly }, mailed, "", Path.Combine(dir, "curve.bmp")));
            foreach (string multiple in new[] { report, mailed })
            {
                using (var fs = File.OpenRead(multiple))
                {
                    ISheet data = WorkbookFactory.Create(fs).GetSheetAt(1);
                    Assert.Equal(new[] { T._("序号"), T._("时间"), Public.Sensor1Name, Public.Sensor2Name, T._("序号"), T._("时间"), Public.Sensor1Name },
                        data.GetRow(2).Cells.Select(c => c.ToString()));
                    var values = data.GetRow(3).Cells.Select(c => c.ToString()).ToList();
                    Assert.Equal(new[] { "21.5", "40", "18.5" }, new[] { values[2], values[3], values[6] });
                }
            }
        }

        [Fact]
        public void TxtLinesEqualTheRecords()
        {
            var p = dataLogger("SN1001", 21.5f, 22.5f, 23.5f);
            string file = export(EReportType.TXT, "txt", p);
            var lines = File.ReadAllLines(file).Where(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^\d+\t")).ToList();
            var expected = p.RecordDT.Rows.Cast<DataRow>().Select(r => r["Id"] + "\t"
                + ((DateTime)r["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider) + "\t"
                + ((float)r["Value1"]).ToString("F1") + "\t" + ((float)r["Value2"]).ToString("F1") + "\t").ToList();
            Assert.Equal(expected, lines);
        }

        [Fact]
        public void EsfReadsBackRecordsSignaturesAndLog()
        {
            Public.EnableFDAModule = true;
            var p = dataLogger("SN1001", 21.5f, -12.25f, 23.5f);
            p.IsEsfFile = true; // 已导入的文件：签名和日志随数据一起
            p.Signs = new List<SignInfo> { new SignInfo { Index = 1, Username = "qa", Fullname = "Q A", Meaning = "APPROVE", Time = t0 } };
            p.Logs = new List<UserLog> { new UserLog { CreatedAt = t0, Username = "qa", Action = "SIGN_DATA", Details = "signed" } };
            p.AlarmTypeLowerTempValue[0] = 1; //累计报警
            p.DelayTimeValue = 60; //延时启动 10 分钟（10 秒单位）
            string file = export(EReportType.ESF, "esf", p);

            Parameters back = CommonFileConvert.Import(file);
            Assert.IsType<USBParameters>(back);
            Assert.Equal("SN1001", back.SerialNum);
            Assert.Equal(p.RecordDT.Rows.Cast<DataRow>().Select(r => Tuple.Create((DateTime)r["Time"], (float)r["Value1"], (float)r["Value2"])),
                back.RecordDT.Rows.Cast<DataRow>().Select(r => Tuple.Create((DateTime)r["Time"], (float)r["Value1"], (float)r["Value2"])));
            Assert.Equal("APPROVE", back.Signs.Single().Meaning);
            Assert.Equal("signed", back.Logs.Single().Details);
            Assert.Equal(1, back.AlarmTypeLowerTempValue[0]);
            Assert.Equal(60, back.DelayTimeValue);
        }

        [Fact]
        public void EsfWithWrongCrcIsRefused()
        {
            string file = export(EReportType.ESF, "esf", dataLogger("SN1001", 21.5f));
            byte[] bytes = File.ReadAllBytes(file);
            bytes[bytes.Length - 1] ^= 0xFF;
            File.WriteAllBytes(file, bytes);
            var ex = Assert.ThrowsAny<Exception>(() => CommonFileConvert.Import(file));
            Assert.Contains(T._("CRC校验不正确"), ex.ToString());
        }

        [Fact]
        public void FileHeadBytesAreBigEndianAndReadBack()
        {
            byte[] head = new FileHead(2, "guid", 0x01020304, 0xA1B2C3D4u).Out();
            Assert.Equal(128, head.Length);
            Assert.Equal(new byte[] { 0x00, 0x80 }, head.Skip(16).Take(2).ToArray());
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, head.Skip(22).Take(4).ToArray());
            Assert.Equal(new byte[] { 0xA1, 0xB2, 0xC3, 0xD4 }, head.Skip(28).Take(4).ToArray());

            var read = new FileHead();
            Assert.True(read.In(head));
            Assert.Equal(128, read.RealHeadSize);
            Assert.Equal(0x01020304, read.DataSize);
            Assert.Equal(0xA1B2C3D4u, read.Crc32);
            Assert.Equal(FileHead.DefaultFileHeadName.Substring(0, 16), read.FileHeadName); // 标志码占 16 字节
            Assert.True(read.IsZipCompress() && read.IsPrivate1Encrypted());
        }

        [Fact]
        public void HelperFormatsSpecialValuesAndShortTimes()
        {
            Assert.Equal("USB", Helper.ConvertToDesc(-1001f, true));
            Assert.Equal("NC", Helper.ConvertToDesc(Default.ErrorValueSoftware, true));
            Assert.Equal("Low Voltage", Helper.ConvertToDesc(-1002f, true));
            Assert.Equal("-3.2", Helper.ConvertToDesc(-3.24f, false));
            Assert.Equal(Default.NullValueDesc, Helper.ConvertToDesc(-1003f, false));

            Assert.Equal("5m", Helper.GetShortTimeDHMS("0d 0h 5m 0s"));
            Assert.Equal("1d", Helper.GetShortTimeDHMS("1D 0H 0M 0S"));
            Assert.Equal("2h 3s", Helper.GetShortTimeDHMS("0d 2h 0m 3s"));
            Assert.Equal("0m", Helper.GetShortTimeDHM("0d 0h 0m 0s"));
        }
    }
}
