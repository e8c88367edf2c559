using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using LanroVel.Devices.COM;
using LanroVel.Models;
using LanroVel.Monitor;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// COM loggers through CCOM / COMCommand against the stand-in logger (stubs/com), whose state file is a
    /// temporary copy of stubs/com/com-logger.example.json named by DL_COM_LOGGER.
    /// </summary>
    public class ComTests : IDisposable
    {
        private static readonly BlockingCollection<object[]> events = new BlockingCollection<object[]>();
        private static bool started;
        private readonly string stateFile = Path.Combine(Path.GetTempPath(), "com-logger-" + Guid.NewGuid().ToString("N") + ".json");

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
            while (!File.Exists(Path.Combine(dir, "stubs", "com", "com-logger.example.json")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            File.Copy(Path.Combine(dir, "stubs", "com", "com-logger.example.json"), stateFile);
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
            CCOM.GetInstance().Download(connect());
            COMParameters p = next<COMParameters>("downloaded");
            DataTable dt = p.RecordDT;
            Assert.Equal(14, dt.Rows.Count);
            Assert.Equal(5.1f, (float)dt.Rows[0]["Value1"]);
            Assert.Equal(62.3f, (float)dt.Rows[0]["Value2"]);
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
            next<string>("ok");
            p = next<COMParameters>("loaded");
            Assert.Equal(3, p.DeviceStateValue);
            Assert.Equal(60, p.IntervalValue);
            Assert.Equal(10.5f, p.UpperLimitTempValue[0]);
            Assert.Equal(0, p.RecordsNumberActual);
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
            Assert.True(cmd.Connection());
            COMParameters p = cmd.ComItem;
            Assert.Equal(0x30, p.ProtocolVersion);
            Assert.Equal("°F", p.Sensor1TempUnitDesc);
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
            Assert.Equal("Connect Fail", cmd.Message);
        }

        [Fact]
        public void DownloadsAShortLastPacket()
        {
            edit(j =>
            {
                j["model"] = 40;
                j["recordLength"] = 2;
                j["records"] = new JArray(Enumerable.Range(0, 201).Select(i => Math.Round(i * 0.1, 1)));
            });
            COMCommand cmd = command();
            Assert.True(cmd.Connection());
            cmd.getRecords();
            for (int i = 0; i < 300 && !cmd.DownLoadFinishFlag; i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(cmd.DownLoadSuccessFlag);
            Assert.Equal(201, cmd.CurrentNumber);
            DataTable dt = cmd.ComItem.RecordDT;
            Assert.Equal(201, dt.Rows.Count);
            Assert.Equal(20.0f, (float)dt.Rows[200]["Value1"]);
            Assert.Equal(new DateTime(2025, 3, 10, 8, 0, 0).AddSeconds(200 * 300), (DateTime)dt.Rows[200]["Time"]);
        }
    }
}
