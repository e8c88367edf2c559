using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Devices.COM;
using LanroVel.Forms.FDA.ElectronicSignature;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Report;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// COM loggers through CCOM / COMCommand against the stand-in logger (stubs/com), whose state file is a
    /// temporary copy of stubs/com/com-logger.example.json named by DL_COM_LOGGER.
    /// </summary>
    public class ComTests : IDisposable
    {
        /// <summary>
        /// Shared by every test instance because CCOM is one instance per process and its events
        /// are subscribed only once; connect drains stale events.
        /// </summary>
        private static readonly BlockingCollection<object[]> events = new BlockingCollection<object[]>();
        private static bool started;
        private readonly string stateFile = Path.Combine(Path.GetTempPath(), "com-logger-" + Guid.NewGuid().ToString("N") + ".json");

        /// <summary>
        /// Runs once per test run; the copy is skipped when an earlier run already left the driver
        /// in the shadow folder.
        /// </summary>
        static ComTests()
        {
            //xunit loads a shadow copy of DL.dll (with its DL.dll.config): put the stand-in driver libCH341PT.so beside it
            string shadow = Path.GetDirectoryName(typeof(CCOM).Assembly.Location);
            string so = Path.Combine(shadow, "libCH341PT.so");
            if (!File.Exists(so))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libCH341PT.so"), so);
            }
        }

        public ComTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the output folder until the example state is found. If it is never
            // found, GetDirectoryName returns null at the root and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "stubs", "com", "com-logger.example.json")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Each test works on its own copy, so its edits and the logger's writes never reach
            // the next test.
            File.Copy(Path.Combine(dir, "stubs", "com", "com-logger.example.json"), stateFile);
            // Set before any connection so the logger reads this test's file.
            Environment.SetEnvironmentVariable("DL_COM_LOGGER", stateFile);
        }

        public void Dispose()
        {
            File.Delete(stateFile);
        }

        private JObject state()
        {
            return JObject.Parse(File.ReadAllText(stateFile));
        }

        /// <summary>
        /// Rewrites the whole file. Call it before connect or command, since the logger reads the
        /// state when it connects.
        /// </summary>
        private void edit(Action<JObject> change)
        {
            JObject json = state();
            change(json);
            File.WriteAllText(stateFile, json.ToString());
        }

        /// <summary>
        /// CCOM as the main window runs it: every event subscribed, then Run; returns once this test's logger is
        /// (re)loaded (a reconnection to an earlier test's logger may still be on its way)
        /// </summary>
        private COMParameters connect()
        {
            CCOM c = CCOM.GetInstance();
            lock (events)
            {
                // Subscribing again would deliver each event twice. The lock keeps two tests from
                // both subscribing and starting Run.
                if (!started)
                {
                    c.EParametersLoaded += (p, dsn) => events.Add(new object[] { "loaded", p });
                    c.EDeviceDisconnected += dsn => events.Add(new object[] { "disconnected", dsn });
                    c.EDownloadComplete += p => events.Add(new object[] { "downloaded", p });
                    c.ENotify += (error, msg) => events.Add(new object[] { error ? "error" : "ok", msg });
                    c.Run();
                    started = true;
                }
            }
            // Drops events left by earlier tests, so next only sees what follows this refresh.
            while (events.TryTake(out _))
            {
            }
            COMParameters p;
            do
            {
                c.RefreshParameter();
                p = next<COMParameters>("loaded");
            }
            while (p.ModelValue != (int)state()["model"]);
            return p;
        }

        private static T next<T>(string kind)
        {
            object[] e;
            // Waits up to 40 s per event. Events of other kinds are discarded, and any error
            // notification fails the test at once.
            while (events.TryTake(out e, 40000))
            {
                Assert.NotEqual("error", e[0]);
                if ((string)e[0] == kind)
                {
                    return (T)e[1];
                }
            }
            throw new TimeoutException(kind);
        }

        private static COMCommand command()
        {
            // Drives COMCommand directly, without CCOM's events, to check the raw connection and
            // download.
            COMCommand cmd = new COMCommand(new COMParameters());
            cmd.PortNameList = cmd.SearchHardwareList();
            return cmd;
        }

        [Fact]
        public void DetectsTheLoggerAndParsesItsParameters()
        {
            COMParameters p = connect();
            Assert.Equal("C225030417", p.SerialNum);
            Assert.Equal("RC-4HC", p.ModelDesc);
            Assert.Equal(300, p.IntervalValue);
            Assert.Equal(8.0f, p.UpperLimitTempValue[0]);
            Assert.Equal(30.0f, p.LowerLimitHumiValue[0]);
            Assert.Equal(1, p.DeviceStateValue);
            Assert.Equal(14, p.RecordsNumberActual);
            Assert.Equal("Vaccine shipment 2025-0310, cold box 7", p.TravelDesc);
        }

        [Fact]
        public void DownloadsTheRecordsWithTheirValues()
        {
            edit(j => j["records"][1] = new JArray(4.9, 888)); //湿度为传感器故障值 888，温度正常
            CCOM.GetInstance().Download(connect());
            COMParameters p = next<COMParameters>("downloaded");
            DataTable dt = p.RecordDT;
            Assert.Equal(14, dt.Rows.Count);
            Assert.Equal(5.1f, (float)dt.Rows[0]["Value1"]);
            Assert.Equal(62.3f, (float)dt.Rows[0]["Value2"]);
            Assert.Equal(Default.ErrorValueSoftware, (float)dt.Rows[1]["Value2"]);
            Assert.Equal(new DateTime(2025, 3, 10, 9, 5, 0), (DateTime)dt.Rows[13]["Time"]);
            Assert.Equal(8.4f, p.MaxTemValue);
            Assert.Equal(1, p.AlarmStatusUpTempValue[0]);
            //the records are stored as the serialized parameters
            Assert.Equal(14, ((Parameters)p.Clone()).RecordDT.Rows.Count);
        }

        [Fact]
        public void QuickFormatRewritesTheParametersAndClearsTheRecords()
        {
            COMParameters p = connect();
            p.IntervalValue = 60;
            p.UpperLimitTempValue[0] = 10.5f;
            CCOM.GetInstance().SetParameters(p, 1);
            // The write reports success first, then the logger is reloaded with the new values.
            next<string>("ok");
            p = next<COMParameters>("loaded");
            Assert.Equal(3, p.DeviceStateValue);
            Assert.Equal(60, p.IntervalValue);
            Assert.Equal(10.5f, p.UpperLimitTempValue[0]);
            Assert.Equal(0, p.RecordsNumberActual);
            // The state file itself must show the records gone, not only the reloaded parameters.
            Assert.Empty(state()["records"]);
        }

        [Fact]
        public void StopEndsTheLoggingAndReloadsTheParameters()
        {
            CCOM.GetInstance().SetStop(connect());
            next<string>("ok");
            Assert.Equal(2, next<COMParameters>("loaded").DeviceStateValue);
            Assert.Equal(2, (int)state()["state"]);
        }

        private static void click(object form, string handler)
        {
            // Invokes the private handler directly with a null sender and empty arguments.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void TheDownloadOfAStoppedLoggerIsSignedInTheDataView()
        {
            CCOM.GetInstance().SetStop(connect());
            next<string>("ok");
            COMParameters stopped = next<COMParameters>("loaded");
            Assert.True(stopped.DeviceStatusStopped);
            Assert.False(stopped.DeviceStatusRecording);
            CCOM.GetInstance().Download(stopped);
            COMParameters p = next<COMParameters>("downloaded");
            Assert.Equal(14, p.RecordDT.Rows.Count);

            //stored as the main window stores a download, opened in the data view and signed with its Sign button
            TestSetup.NewDatabase();
            logger.GetLogger("");
            Public.LoginUser = Db.GetDb().GetUser(DB.Const.USER_TYPE_ADMIN).Value;
            int id = Db.GetDb().SaveData(p);
            List<Parameters> stored = Db.GetDb().GetParametersByIds(new List<int> { id });
            Assert.True(stored[0].DeviceStatusStopped);
            using (Form host = new Form { Size = new Size(1100, 700) })
            {
                Forms.DataView.Base view = new Forms.DataView.Base(stored, id) { FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                host.Controls.Add(view);
                host.Show();
                view.Show();
                Application.DoEvents();
                //the dialogs that Sign opens one after the other: the user check (Auth), then the signature (SignData)
                bool authed = false, signed = false;
                // Sign opens modal dialogs, so the click below only returns once they close. The
                // WinForms timer still ticks inside their message loop and presses their buttons.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Auth auth = Application.OpenForms.OfType<Auth>().FirstOrDefault();
                    SignData sign = Application.OpenForms.OfType<SignData>().FirstOrDefault();
                    // The flags make sure each dialog is handled once, even if it is still open on
                    // the next tick.
                    if (!authed && auth != null)
                    {
                        authed = true;
                        ((TextBox)typeof(Auth).GetField("txtPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(auth)).Text = DB.Const.DEFAULT_USER_PASSWORD;
                        click(auth, "btnOK_Click");
                    }
                    else if (!signed && sign != null)
                    {
                        signed = true;
                        // Stopped before the last click so no tick runs after the signature dialog
                        // closes.
                        timer.Stop();
                        click(sign, "btnOK_Click");
                    }
                };
                timer.Start();
                click(view, "btnSignData_Click");
                timer.Stop();
                // If Auth never appeared, the Sign button turned the record away before asking for
                // a user.
                Assert.True(authed, "the Sign button refused the record");
            }
            Assert.Equal(DB.Const.USER_TYPE_ADMIN, Assert.Single(Db.GetDb().GetAllSignInfos(id)).Username);
        }

        [Fact]
        public void ReportsListTheLimitsWithTheAlarmStatusOfTheRecords()
        {
            CCOM.GetInstance().Download(connect());
            COMParameters p = next<COMParameters>("downloaded");
            //4.2-8.4 °C and 55.0-64.1 %RH against 8.0/2.0 °C and 80.0/30.0 %RH: only H1 is passed, first by the 10th record
            Assert.Equal(new DateTime(2025, 3, 10, 8, 45, 0), p.FirstTiggeredTempValue);

            string dir = TestSetup.NewDatabase();
            bool fda = Public.EnableFDAModule;
            // This is a global switch. It is restored in finally so later tests see the value they
            // started with.
            Public.EnableFDAModule = false;
            try
            {
                string pdf = ReportTests.run("pdftotext", "-layout \"" + ReportTests.Export(dir, EReportType.PDF, "pdf", p) + "\" -");
                // [^\n]* keeps each limit and its status on the same line of the layout text.
                Assert.Matches(@"H1:[^\n]*8\.0°C\s+Alarm", pdf);
                Assert.Matches(@"L1:[^\n]*2\.0°C\s+Ok", pdf);
                Assert.Matches(@"HH:[^\n]*80\.0%RH\s+Ok", pdf);
                Assert.Matches(@"HL:[^\n]*30\.0%RH\s+Ok", pdf);

                using (var fs = File.OpenRead(ReportTests.Export(dir, EReportType.Excel, "xlsx", p)))
                {
                    //each limit with its status in the next cell
                    ISheet overview = WorkbookFactory.Create(fs).GetSheetAt(0);
                    var cells = Enumerable.Range(0, overview.LastRowNum + 1).Select(overview.GetRow).Where(r => r != null).SelectMany(r => r.Cells).ToList();
                    // Single fails if a limit label appears in more than one cell.
                    Func<string, string> status = limit => cells.Where(c => c.ToString().StartsWith(limit)).Select(c => c.Row.GetCell(c.ColumnIndex + 1).ToString()).Single();
                    Assert.Equal("Alarm", status("H1:"));
                    Assert.Equal("Ok", status("L1:"));
                    Assert.Equal("Ok", status("HH:"));
                    Assert.Equal("Ok", status("HL:"));
                }
            }
            finally
            {
                Public.EnableFDAModule = fda;
            }
        }

        [Fact]
        public void ParsesFahrenheitAndTheGspExtensionBlock()
        {
            edit(j =>
            {
                j["model"] = 61;
                j["tempUnit"] = "F";
                j["records"] = new JArray(new JArray(5.0, 60.0), new JArray(10.0, 70.0));
            });
            COMCommand cmd = command();
            // Connection returns only after reading the parameter block, so ComItem is filled when
            // it returns true.
            Assert.True(cmd.Connection());
            COMParameters p = cmd.ComItem;
            Assert.Equal(0x30, p.ProtocolVersion);
            Assert.Equal("°F", p.Sensor1TempUnitDesc);
            // Limits and records are converted from °C: 8.0 × 1.8 + 32 = 46.4, and the highest
            // record, 10.0, gives 50.0. Humidity stays 70.0.
            Assert.Equal(46.4f, p.UpperLimitTempValue[0]);
            Assert.Equal(50.0f, p.MaxTemValue);
            Assert.Equal(70.0f, p.MaxHumiValue);
            Assert.Equal(2, p.CycelRecordSum);
        }

        [Fact]
        public void RefusesACorruptParameterBlock()
        {
            edit(j => j["corruptChecksum"] = true);
            COMCommand cmd = command();
            Assert.False(cmd.Connection());
            // A checksum failure is reported as a failed connection, not as an exception.
            Assert.Equal("Connect Fail", cmd.Message);
        }

        [Fact]
        public void DownloadsAShortLastPacket()
        {
            edit(j =>
            {
                j["model"] = 40;
                j["recordLength"] = 2;
                // 201 values 0.0, 0.1 … 20.0, rounded to one decimal so each is written exactly.
                j["records"] = new JArray(Enumerable.Range(0, 201).Select(i => Math.Round(i * 0.1, 1)));
            });
            COMCommand cmd = command();
            Assert.True(cmd.Connection());
            cmd.getRecords();
            // getRecords returns before the download ends, so poll for up to 300 × 100 ms = 30 s.
            for (int i = 0; i < 300 && !cmd.DownLoadFinishFlag; i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(cmd.DownLoadSuccessFlag);
            Assert.Equal(201, cmd.CurrentNumber);
            DataTable dt = cmd.ComItem.RecordDT;
            Assert.Equal(201, dt.Rows.Count);
            Assert.Equal(20.0f, (float)dt.Rows[200]["Value1"]);
            // Record 200 lies 200 intervals of 300 s, 60000 s, after the first one.
            Assert.Equal(new DateTime(2025, 3, 10, 8, 0, 0).AddSeconds(200 * 300), (DateTime)dt.Rows[200]["Time"]);
        }
    }
}
