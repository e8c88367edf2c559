using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LanroVel.Conf;
using LanroVel.Consts;
using LanroVel.Forms2;
using LanroVel.icold2;
using LanroVel.icold2.Jo;
using LanroVel.icold2.Models;
using LanroVel.icold2.Utils;
using LanroVel.Models;
using LanroVel.Utils;
using Newtonsoft.Json;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// 云平台的云端服务（stubs/cloud/server.py，测试在 127.0.0.1 的空闲端口上启动），程序经由云设置的手动服务器指向它
    /// </summary>
    public class CloudServer : IDisposable
    {
        /// <summary>
        /// Picks a free loopback port by binding port 0 and releasing it at once; server.py is then
        /// started on that port.
        /// </summary>
        public readonly int Port;
        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "cloud-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        /// <summary>
        /// Walks up from the test output folder until it finds stubs/cloud/server.py, so the tests
        /// can run from any build directory under the repository.
        /// </summary>
        public CloudServer()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "cloud", "server.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "cloud", "server.py")}\" --port {Port} --data \"{DataDir}\"") { UseShellExecute = false });
            // Waits until server.py accepts a connection. The filter rethrows on the 101st
            // refusal, so startup gives up after about 100 × 100 ms = 10 s.
            for (int i = 0; ; i++)
            {
                try
                {
                    // A successful connect is enough; the client is closed at once.
                    using (new TcpClient("127.0.0.1", Port)) break;
                }
                catch (SocketException) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>建立或修改帐号（POST /stub/users）</summary>
        public void SetUser(string name, string password, int level = 0)
        {
            // Posting an existing name changes its password and level. Level 0 leaves the account
            // without VIP, as RecordListOnlyForVip relies on.
            using (WebClient wc = new WebClient())
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                wc.UploadString($"http://127.0.0.1:{Port}/stub/users", JsonConvert.SerializeObject(new { userName = name, password, levelId = level }));
            }
        }

        public byte[] Download(string url)
        {
            using (WebClient wc = new WebClient())
            {
                return wc.DownloadData(url);
            }
        }

        public void Dispose()
        {
            // Waits for the process to exit before deleting its data folder.
            process.Kill();
            process.WaitForExit();
            Directory.Delete(DataDir, true);
        }
    }

    /// <summary>
    /// The Db collection keeps these tests from running alongside others that change the shared
    /// database path and static settings. The one server is shared by every test in the class, so
    /// each test makes its own user.
    /// </summary>
    [Collection("Db")]
    public class CloudTests : IClassFixture<CloudServer>, IDisposable
    {
        private readonly CloudServer server;
        private readonly string dbFile = Path.GetTempFileName();
        private readonly string user = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public CloudTests(CloudServer server)
        {
            this.server = server;
            // Each test gets a fresh temp database; Close runs before Upgrade so the schema is
            // built in this file.
            Consts.Public.DBFilePath = dbFile;
            Db.Close();
            Db.Upgrade();
            logger.GetLogger("");
            //程序启动时建立的云端文件目录
            icold2.Public.CloudFilePath = Path.Combine(server.DataDir, "CloudFile");
            Directory.CreateDirectory(icold2.Public.CloudFilePath);
            //云设置（系统设置的“云设置”保存的）：手动设置的服务器，自动上传
            CloudSetting conf = new CloudSetting { Address = "http://127.0.0.1", Port = server.Port, UploadMode = 1, ManualSetServer = 1, UploadRemind = true };
            Db.GetDb().SaveConfig("CloudSetting", JsonConvert.SerializeObject(conf));
            // Reset here and in Dispose so a setting assigned by one test does not carry into the
            // next.
            Consts.Default.CloudSetting = null;
            server.SetUser(user, "pw123");
        }

        public void Dispose()
        {
            icold2.Public.LoginUser = null;
            Consts.Default.CloudSetting = null;
            Db.Close();
            File.Delete(dbFile);
        }

        /// <summary>登录云平台，如调用者那样记下令牌</summary>
        private void signin(string password = "pw123")
        {
            UserResultJo jo = API.Signin(user, password);
            Assert.True(jo.IsSuccess, jo.GetErrorMessage());
            icold2.Public.LoginUser = new icold2.Models.User { Token = jo.Data.Token, ServerTime = jo.Time };
        }

        private HistoryRecordVo cloudRecord(string localId)
        {
            TLogFileResultJo jo = API.ListHistoryRecord(1, 100);
            Assert.True(jo.IsSuccess, jo.GetErrorMessage());
            // Only the first page of up to 100 records is searched. Null means the record is not
            // on the cloud.
            return jo.Data.List.FirstOrDefault(r => r.LocalId == localId);
        }

        /// <summary>一条读取并保存的记录（存储表 + 参数）</summary>
        private static COMParameters saved()
        {
            DateTime t0 = DateTime.Today.AddHours(8);
            COMParameters p = new COMParameters { ModelValue = COM.RC5, SerialNum = "CM1000000042", DataName = "trip", IntervalValue = 60, SensorNumberValue = 2, TravelNum = "T42", TravelDesc = "cold chain" };
            // Rows.Count is read before Add, so the rows get num 1–3 at 08:00, 08:01 and 08:02.
            // Max and min below are set to match the three values.
            foreach (float t in new[] { 4.5f, 5f, 6.5f })
            {
                DataRow dr = p.RecordDT.NewRow();
                dr["num"] = p.RecordDT.Rows.Count + 1;
                dr["Time"] = t0.AddMinutes(p.RecordDT.Rows.Count);
                dr["Value1"] = t;
                dr["Value2"] = 50f;
                dr["Mark"] = false;
                dr["Pause"] = false;
                dr["Stop"] = false;
                p.RecordDT.Rows.Add(dr);
            }
            p.MaxTemValue = 6.5f;
            p.MinTemValue = 4.5f;
            p.MaxHumiValue = p.MinHumiValue = 50f;
            // SaveData returns 1 when the record was stored.
            Assert.Equal(1, Db.GetDb().SaveData(p));
            return p;
        }

        private static DataRow storeRow(int parametersId)
        {
            return Db.ExecuteDataTable("SELECT * FROM store WHERE parameters_id = " + parametersId).Rows[0];
        }

        [Fact]
        public void SigninThenSignout()
        {
            signin();
            Assert.True(API.GetCloudServiceInfo().IsSuccess);
            Assert.True(API.Signout().IsSuccess);
            //退出后令牌失效
            Assert.False(API.GetCloudServiceInfo().IsSuccess);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            UserResultJo jo = API.Signin(user, "wrong");
            Assert.Equal(ServerErrorCode.USER_OR_PASSWORD_ERROR, jo.Code);
            Assert.Equal(ServerErrorCode.USER_NONEXISTENT, API.Signin("nobody" + user, "pw123").Code);
        }

        [Fact]
        public void RecordListOnlyForVip()
        {
            signin();
            string file = Path.GetTempFileName() + ".pdf";
            File.WriteAllText(file, "%PDF-1.4");
            HistoryRecord hr = new HistoryRecord { SID = 1, LocalId = Guid.NewGuid().ToString("N"), DeviceSN = "CM1", DataName = "trip", StartAt = DateTime.Now };
            Assert.True(API.UploadHistoryRecord(hr, "+08:00", new[] { file }).IsSuccess);
            File.Delete(file);

            Assert.False(VIP.IsVIP());
            // An uploaded record is not listed until the account is VIP.
            Assert.Empty(API.GetListHistoryRecord.ToList());

            server.SetUser(user, "pw123", (int)EnumVIPType.BASE);
            Assert.True(VIP.IsVIP());
            Assert.False(VIP.IsVIPExpied());
            Assert.Equal(hr.LocalId, Assert.Single(API.GetListHistoryRecord.ToList()).LocalId);
        }

        [Fact]
        public void StoredRecordIsUploadedInAutomaticMode()
        {
            // Segment.Type is process-wide, so it is restored in finally even when an assert
            // fails.
            SegmentType segment = Segment.Type;
            Segment.Type = SegmentType.Belsavia;
            try
            {
                COMParameters p = saved();
                //未登录云平台：不上传
                Assert.False(MainForm2.uploadAfterSave(p.ParameterId));
                signin();
                Assert.True(MainForm2.uploadAfterSave(p.ParameterId));

                DataRow dr = storeRow(p.ParameterId);
                HistoryRecordVo vo = cloudRecord(dr["guid"].ToString());
                Assert.NotNull(vo);
                Assert.Equal(vo.Id, Convert.ToInt32(dr["cloud_id"]));
                Assert.Equal((int)EnumCloud.CloudUploadStatus.UploadSuccess, Convert.ToInt32(dr["cloud_upload_status"]));
                Assert.Equal("CM1000000042", vo.DeviceSN);
                Assert.True(File.Exists(dr["pdf_url"].ToString()));
                Assert.True(File.Exists(dr["esf_url"].ToString()));
                //云端的 PDF 和 ESF 与本地文件相同
                Assert.Equal(File.ReadAllBytes(dr["pdf_url"].ToString()), server.Download(vo.PdfUrl));
                Assert.Equal(File.ReadAllBytes(dr["esf_url"].ToString()), server.Download(vo.EsfUrl));
            }
            finally
            {
                Segment.Type = segment;
            }
        }

        [Fact]
        public void ManualUploadModeDoesNotUpload()
        {
            SegmentType segment = Segment.Type;
            Segment.Type = SegmentType.Belsavia;
            try
            {
                // Upload mode 0 overrides the automatic mode saved in the constructor.
                Consts.Default.CloudSetting = new CloudSetting { Address = "127.0.0.1", Port = server.Port, UploadMode = 0, ManualSetServer = 1 };
                signin();
                COMParameters p = saved();
                Assert.False(MainForm2.uploadAfterSave(p.ParameterId));
                Assert.Null(cloudRecord(storeRow(p.ParameterId)["guid"].ToString()));
            }
            finally
            {
                Segment.Type = segment;
            }
        }

        [Fact]
        public void RemarkIsSyncedThenRecordDeleted()
        {
            signin();
            COMParameters p = saved();
            int sid = Convert.ToInt32(storeRow(p.ParameterId)["id"]);
            Assert.True(CloudHelper.UploadToCloud(sid));
            DataRow dr = storeRow(p.ParameterId);
            string guid = dr["guid"].ToString();

            Assert.True(CloudHelper.UpdateRemarkToCloud(Convert.ToInt32(dr["cloud_id"]), "checked"));
            Assert.Equal("checked", cloudRecord(guid).UserDesc);
            // An unknown cloud id gives false, not an exception.
            Assert.False(CloudHelper.UpdateRemarkToCloud(999999, "checked"));

            Assert.True(API.DeleteHistoryRecord(guid).IsSuccess);
            Assert.Null(cloudRecord(guid));
        }

        [Fact]
        public void PasswordIsChanged()
        {
            signin();
            Assert.False(API.ChangePassword(user, "wrong", "new456").IsSuccess);
            Assert.True(API.ChangePassword(user, "pw123", "new456").IsSuccess);
            // After the change, the old password is refused and the new one signs in.
            Assert.Equal(ServerErrorCode.USER_OR_PASSWORD_ERROR, API.Signin(user, "pw123").Code);
            signin("new456");
        }
    }
}
