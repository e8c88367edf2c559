using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanroVel.Conf;
using LanroVel.Consts;
using LanroVel.Forms.Misc;
using LanroVel.Forms2;
using LanroVel.Models;
using LanroVel.Utils;
using Microsoft.Win32;
using Newtonsoft.Json;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// 系统设置（SysSettings）：通用、邮箱与测试邮件、云设置、压缩数据库、启用 FDA；报告邮件
    /// 邮件发往本机的 SMTP 接收器 stubs/smtpd.py
    /// </summary>
    [Collection("Db")]
    public class SettingsTests : IDisposable
    {
        private const string Sender = "logger@127.0.0.1";
        private const string SenderPassword = "secret";
        /// <summary>
        /// GetTempFileName creates an empty file; Db.Upgrade then builds the schema in it.
        /// </summary>
        private readonly string dbFile = Path.GetTempFileName();
        private readonly string mailDir = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid().ToString("N"));
        private readonly string sysConfBackup;
        private readonly int port;
        private readonly Process smtpd;
        private readonly List<Form> forms = new List<Form>();

        public SettingsTests()
        {
            // Searching for stubs/smtpd.py starts from the test assembly's directory.
            Public.BasePath = Path.GetDirectoryName(new Uri(typeof(SettingsTests).Assembly.CodeBase).LocalPath);
            Public.DBFilePath = dbFile;
            Db.Close();
            Db.Upgrade();
            logger.GetLogger("");
            Segment.loadSysConfig();
            // The test writes the system config file. A null backup means the file did not exist,
            // so Dispose deletes it instead of restoring it.
            sysConfBackup = File.Exists(SysConf.FilePath) ? File.ReadAllText(SysConf.FilePath) : null;

            // 本机 SMTP 接收器，要求发件人登录
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string dir = Public.BasePath;
            while (!File.Exists(Path.Combine(dir, "stubs", "smtpd.py"))) dir = Path.GetDirectoryName(dir);
            smtpd = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{Path.Combine(dir, "stubs", "smtpd.py")}\" --port {port} --dir \"{mailDir}\" --user {Sender} --password {SenderPassword}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Blocking on the stub's first line ensures it is listening before any mail is sent.
            Assert.Contains("listening", smtpd.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            // FormClosing is cancelled in open, so forms are only released here.
            forms.ForEach(f => f.Dispose());
            // The stub is stopped before its mail directory is deleted so it cannot write during
            // the delete.
            smtpd.Kill();
            smtpd.WaitForExit();
            if (Directory.Exists(mailDir)) Directory.Delete(mailDir, true);
            if (sysConfBackup == null) File.Delete(SysConf.FilePath); else File.WriteAllText(SysConf.FilePath, sysConfBackup);
            Db.Close();
            File.Delete(dbFile);
        }

        private static T field<T>(object form, string name)
        {
            // Controls are private fields. A wrong name makes GetField return null and the call
            // throw.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void click(object form, string handler)
        {
            // Handlers are called with a null sender. Their exceptions arrive wrapped in
            // TargetInvocationException.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>打开系统设置（如主界面：带上保存过的邮箱设置），切到某页</summary>
        private SysSettings open(string tab)
        {
            string json = Db.GetDb().ReadConfig("GeneralEmail");
            // The saved email settings are passed in the same way the main window does.
            var form = new SysSettings(json == null ? null : JsonConvert.DeserializeObject<Email>(json));
            forms.Add(form);
            form.FormClosing += (s, e) => e.Cancel = true; // 如模态对话框：关闭时不释放
            form.Show();
            var tabs = field<TabControl>(form, "tabcSettings");
            tabs.SelectedTab = tabs.TabPages[tab];
            // Pumping messages lets the tab change and its handlers take effect before the test
            // proceeds.
            Application.DoEvents();
            return form;
        }

        /// <summary>下一个模态提示框出现时按下 answer</summary>
        private static void answer(params DialogResult[] answers)
        {
            var queue = new Queue<DialogResult>(answers);
            // A WinForms timer ticks only on the UI thread. The modal dialog's message loop keeps
            // it ticking, so the click happens inside ShowDialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                MessageForm m = Application.OpenForms.OfType<MessageForm>().FirstOrDefault(f => f.Modal);
                if (m == null) return;
                // Answers are used in order. The answer is removed only after its button is
                // clicked, and the timer stops once the queue is empty.
                field<FlowLayoutPanel>(m, "pnlButtons").Controls.OfType<Button>().First(b => b.DialogResult == queue.Peek()).PerformClick();
                queue.Dequeue();
                if (queue.Count == 0) timer.Dispose();
            };
            timer.Start();
        }

        private void fillEmail(SysSettings form, string password, params (string address, bool selected)[] receivers)
        {
            field<TextBox>(form, "txtSmtp").Text = "127.0.0.1";
            field<TextBox>(form, "txt_Port").Text = port.ToString();
            // The local stub speaks plain SMTP without SSL.
            field<CheckBox>(form, "chk_SSL").Checked = false;
            field<TextBox>(form, "txtSendAddress").Text = Sender;
            field<TextBox>(form, "txtEmailPassword").Text = password;
            field<TextBox>(form, "txt_Topic").Text = "Logger report";
            var list = field<CheckedListBox>(form, "clst_ReceiveAdd");
            list.Items.Clear();
            foreach (var r in receivers) list.Items.Add(r.address, r.selected);
        }

        /// <summary>等邮件发完（发送结果回调在界面线程上），返回接收器收到的邮件</summary>
        private List<string> waitMails(Email em)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            // The send result sets sending on the UI thread, so messages are pumped while waiting.
            // The wait gives up after 30 seconds.
            while (em.sending && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return mails();
        }

        private List<string> mails()
        {
            // Mails are sorted by file name, and CRLF is turned into LF so headers and the blank
            // line before a body can be found.
            return Directory.Exists(mailDir) ? Directory.GetFiles(mailDir, "*.eml").OrderBy(f => f).Select(f => File.ReadAllText(f).Replace("\r\n", "\n")).ToList() : new List<string>();
        }

        private static string header(string mail, string name)
        {
            // This expects a "Name: value" header line and throws if none exists.
            return mail.Split('\n').First(l => l.StartsWith(name + ": ")).Substring(name.Length + 2);
        }

        // 收件人都在本机：发送失败时备用的直接投递（LumiSoft QuickSend）也不会发往外部

        [Fact]
        public void GeneralSettingsAreSavedAndTheLanguageAndDateFormatChangeAfterRestart()
        {
            string lang = T.CurrLang;
            var form = open("tabpGeneral");
            field<ComboBox>(form, "cbxLanguages").Text = "English";
            var date = field<ComboBox>(form, "cbxDateFormat");
            // Index 1 differs from the default format at index 0, so the saved change is visible.
            date.Text = (string)date.Items[1];
            // The answer is queued before the click, because the restart prompt is modal and would
            // otherwise block.
            answer(DialogResult.No); // 不立即重启
            click(form, "btnSave_Click");

            General gen = Db.ReadGeneralConf();
            Assert.Equal("en", gen.UILanguage);
            Assert.Equal((string)date.Items[1], gen.DateFormat);
            try
            {
                // This simulates a restart; finally puts the language and date format back for
                // other tests.
                Default.DateType = Default.AvailableDateFormats[0]; // 新进程的默认格式
                Default.ResetDateTimeFormat();
                T.LoadLang(); // 重启后
                Assert.Equal("Save", T._("保存"));
                // The time part is appended to the saved date format.
                Assert.Equal(gen.DateFormat + " HH:mm:ss", Default.DateTimeFormat);
            }
            finally
            {
                T.LoadLang(lang);
                Default.DateType = Default.AvailableDateFormats[0];
                Default.ResetDateTimeFormat();
            }
        }

        [Fact]
        public void EmailSettingsAreSavedAndShownAgain()
        {
            var form = open("tabpEmail");
            fillEmail(form, SenderPassword, ("a@127.0.0.1", true), ("b@127.0.0.1", false));
            field<CheckBox>(form, "chk_Excel").Checked = true;
            click(form, "btnSave_Click");

            Email saved = JsonConvert.DeserializeObject<Email>(Db.GetDb().ReadConfig("GeneralEmail"));
            Assert.Equal(port, saved.Port);
            Assert.Equal(Sender, saved.SendAddress);
            Assert.Equal(new[] { "a@127.0.0.1" }, saved.ReceiverAddressList.Where(r => r.Selected).Select(r => r.Addreess));
            Assert.Null(Db.GetDb().ReadConfig("CloudSetting")); // 其他页的保存不动云设置

            var again = open("tabpEmail");
            Assert.Equal("127.0.0.1", field<TextBox>(again, "txtSmtp").Text);
            Assert.Equal(new[] { "a@127.0.0.1" }, field<CheckedListBox>(again, "clst_ReceiveAdd").CheckedItems.Cast<string>());
            Assert.Equal(2, field<CheckedListBox>(again, "clst_ReceiveAdd").Items.Count);
        }

        [Fact]
        public void TestMailReachesTheCheckedRecipients()
        {
            var form = open("tabpEmail");
            fillEmail(form, SenderPassword, ("a@127.0.0.1", true), ("b@127.0.0.1", false), ("c@127.0.0.1", true));
            click(form, "button2_Click");

            string mail = waitMails(field<Email>(form, "em")).Single();
            // Only the checked recipients receive the mail; b is unchecked and must not appear.
            Assert.Equal("a@127.0.0.1, c@127.0.0.1", header(mail, "X-Envelope-To"));
            Assert.Equal("Logger report", header(mail, "Subject"));
        }

        [Fact]
        public void CloudSettingsAreSavedAndShownAgain()
        {
            var form = open("tabpCloudSetting");
            field<CheckBox>(form, "chkManualSetServer").Checked = true;
            field<ComboBox>(form, "cbxServerAddress").Text = "127.0.0.1";
            field<NumericUpDown>(form, "numUpDownServerPort").Value = 8080;
            field<RadioButton>(form, "rbtnManualUpload").Checked = true;
            field<CheckBox>(form, "chkUploadRemind").Checked = false;
            click(form, "btnSave_Click");

            CloudSetting conf = Db.ReadCloudSettingConf();
            // UploadMode 0 is expected for manual upload and ManualSetServer is stored as 1.
            Assert.Equal(("127.0.0.1", 8080, 0, 1, false), (conf.Address, conf.Port, conf.UploadMode, conf.ManualSetServer, conf.UploadRemind));
            Assert.Equal(8080, Default.CloudSetting.Port);

            var again = open("tabpCloudSetting");
            Assert.True(field<CheckBox>(again, "chkManualSetServer").Checked);
            Assert.Equal("127.0.0.1", field<ComboBox>(again, "cbxServerAddress").Text);
            Assert.Equal(8080, field<NumericUpDown>(again, "numUpDownServerPort").Value);
            Assert.True(field<RadioButton>(again, "rbtnManualUpload").Checked);
        }

        [Fact]
        public void UploadConfIsKeptWhereSysConfLoadsIt()
        {
            Assert.True(Db.SaveUploadConf(new UploadConf { IPAdd = "127.0.0.1", Port = "8081", UserName = "u1", AutoUpload = true }));
            Public.uploadConf = new UploadConf();
            SysConf.LoadSysConfig();
            Assert.Equal(("127.0.0.1", "8081", "u1", true), (Public.uploadConf.IPAdd, Public.uploadConf.Port, Public.uploadConf.UserName, Public.uploadConf.AutoUpload));
        }

        [Fact]
        public void CompactingTheDatabaseKeepsTheData()
        {
            var db = Db.GetDb();
            string big = new string('x', 4000);
            // Small and 4000-character values alternate. Deleting the large ones leaves free pages
            // that compaction must reclaim.
            for (int i = 0; i < 200; i++) db.SaveConfig("k" + i, i % 2 == 0 ? "v" + i : big);
            Db.ExecuteNonQuery("DELETE FROM config WHERE value = @v", new System.Data.SQLite.SQLiteParameter("@v", big));
            long before = new FileInfo(dbFile).Length;

            click(open("tabpGeneral"), "btnZipDb_Click");

            Assert.True(new FileInfo(dbFile).Length < before);
            for (int i = 0; i < 200; i += 2) Assert.Equal("v" + i, db.ReadConfig("k" + i));
            // The odd keys held the large values and were deleted, so they must stay absent.
            Assert.Null(db.ReadConfig("k1"));
        }

        [Fact]
        public void EnablingFdaWritesTheRegistryAndRestarts()
        {
            const string key = @"SOFTWARE\" + Default.RootName;
            // The old registry value is kept so finally can restore or remove it.
            object old = Registry.LocalMachine.OpenSubKey(key)?.GetValue(Default.FDAKeyName);
            var form = open("tabpFDA");
            // The FDA switch shows two confirmations, and both are answered Yes.
            answer(DialogResult.Yes, DialogResult.Yes);
            try
            {
                // 重启：测试宿主不是应用程序，Application.Restart 抛出 NotSupportedException（所以到不了其后的 CloseApp）
                var ex = Assert.Throws<TargetInvocationException>(() => click(form, "chkDeployFDAModule_Click"));
                Assert.IsType<NotSupportedException>(ex.InnerException);
                Assert.Contains("Restart", ex.InnerException.Message);
                Assert.Equal("True", Registry.LocalMachine.OpenSubKey(key).GetValue(Default.FDAKeyName));
                Assert.True(Default.ExitAppNoConfirm);
            }
            finally
            {
                Default.ExitAppNoConfirm = false;
                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(key))
                {
                    if (old == null) rk.DeleteValue(Default.FDAKeyName, false); else rk.SetValue(Default.FDAKeyName, old);
                }
            }
        }

        [Fact]
        public void ReportMailArrivesWithTheExcelReport()
        {
            var form = open("tabpEmail");
            fillEmail(form, SenderPassword, ("a@127.0.0.1", true));
            field<CheckBox>(form, "chk_Excel").Checked = true;
            field<CheckBox>(form, "chk_Pdf").Checked = false;
            click(form, "btnSave_Click");

            USBParameters p = records();
            // These are the settings just saved through the form.
            Email em = Public.generalEmail;
            em.GeneralOrSecurity = true;
            // 几台记录仪一起：附件是合并的 Excel 报告
            em.listPar = new List<Parameters> { p, records() };
            Assert.True(Public.drawCurveAndSave(em.listPar));
            Assert.True(em.ExportReportExcel());

            em.listPar = new List<Parameters> { p };
            Assert.True(Public.drawCurveAndSave(em.listPar));
            Assert.True(em.ExportReportExcel());
            Assert.True(em.SendEmail());

            try
            {
                string mail = waitMails(em).Single();
                // 附件 Excel.xls 是这台记录仪的报告
                string part = mail.Substring(mail.IndexOf("filename=Excel.xls"));
                // The part body starts after the blank line following its headers and runs as
                // base64 up to the next "--" boundary.
                part = part.Substring(part.IndexOf("\n\n") + 2);
                var book = new NPOI.HSSF.UserModel.HSSFWorkbook(new MemoryStream(Convert.FromBase64String(part.Substring(0, part.IndexOf("--")))));
                var cells = Enumerable.Range(0, book.NumberOfSheets).SelectMany(i => book.GetSheetAt(i).Cast<NPOI.SS.UserModel.IRow>()).SelectMany(r => r.Cells).Select(c => c.ToString());
                Assert.Contains(cells, c => c.Contains("T0001"));
            }
            finally
            {
                // Exports write into a provisional folder under the startup path, which is removed
                // here.
                Directory.Delete(Path.Combine(Appliance.StartupPath, "provisional"), true);
            }
        }

        [Fact]
        public void NoMoreThanThreeRecipientsAreSaved()
        {
            var form = open("tabpEmail");
            fillEmail(form, SenderPassword, ("a@127.0.0.1", true), ("b@127.0.0.1", true), ("c@127.0.0.1", true), ("d@127.0.0.1", true));
            click(form, "btnSave_Click");
            // With four recipients checked the save is refused, so nothing is stored.
            Assert.Null(Db.GetDb().ReadConfig("GeneralEmail"));

            field<CheckedListBox>(form, "clst_ReceiveAdd").SetItemChecked(3, false);
            click(form, "btnSave_Click");
            Email saved = JsonConvert.DeserializeObject<Email>(Db.GetDb().ReadConfig("GeneralEmail"));
            Assert.Equal(3, saved.ReceiverAddressList.Count(r => r.Selected));
        }

        [Fact]
        public void TestMailWithoutSmtpServerOrWithARefusedLoginSendsNothing()
        {
            var form = open("tabpEmail");
            field<TextBox>(form, "txtSmtp").Text = "";
            click(form, "button2_Click");
            Assert.Contains(Application.OpenForms.OfType<MessageForm>(), m => field<Label>(m, "lblMessage").Text == T._("请填写发件人邮箱的 SMTP 服务器地址（例：新浪（smtp.sina.com)），并确保您的邮箱已经开启了 SMTP 服务"));

            fillEmail(form, "wrong", ("a@127.0.0.1", true));
            click(form, "button2_Click");

            Email em = field<Email>(form, "em");
            // The stub refuses the wrong password, so no mail arrives and sending is cleared.
            Assert.Empty(waitMails(em));
            Assert.False(em.sending);
            Assert.Contains(Application.OpenForms.OfType<MessageForm>(), m => field<Label>(m, "lblMessage").Text == T._("邮件发送失败"));
        }

        [Fact]
        public void AttachmentChoiceIsSavedAndShownAgain()
        {
            // The attachment value acts as flags: Excel adds 1 and PDF adds 2.
            foreach (var (excel, pdf, value) in new[] { (false, false, 0), (true, false, 1), (false, true, 2), (true, true, 3) })
            {
                var form = open("tabpEmail");
                fillEmail(form, SenderPassword, ("a@127.0.0.1", true));
                field<CheckBox>(form, "chk_Excel").Checked = excel;
                field<CheckBox>(form, "chk_Pdf").Checked = pdf;
                click(form, "btnSave_Click");
                Assert.Equal(value, JsonConvert.DeserializeObject<Email>(Db.GetDb().ReadConfig("GeneralEmail")).Attachment);

                var again = open("tabpEmail");
                Assert.Equal((excel, pdf), (field<CheckBox>(again, "chk_Excel").Checked, field<CheckBox>(again, "chk_Pdf").Checked));
            }
        }

        /// <summary>一台 USB 记录仪的三条记录</summary>
        private static USBParameters records()
        {
            var p = new USBParameters { SerialNum = "T0001", DataName = "trip", IntervalValue = 60, SensorNumberValue = 1 };
            DateTime t0 = new DateTime(2024, 3, 1, 8, 0, 0);
            foreach (float t in new[] { 20f, 21f, 22f })
            {
                DataRow dr = p.RecordDT.NewRow();
                // The num column is 1-based, and records are one minute apart.
                dr["num"] = p.RecordDT.Rows.Count + 1;
                dr["Time"] = t0.AddMinutes(p.RecordDT.Rows.Count);
                dr["Value1"] = t;
                dr["Value2"] = 50f;
                dr["Mark"] = false;
                dr["Pause"] = false;
                dr["Stop"] = false;
                p.RecordDT.Rows.Add(dr);
            }
            // CalculateParameters is not called here, so the extremes are set by hand.
            p.MaxTemValue = 22f;
            p.MinTemValue = 20f;
            return p;
        }
    }
}
