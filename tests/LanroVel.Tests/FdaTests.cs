using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanroVel.Conf;
using LanroVel.Consts;
using LanroVel.Forms.FDA;
using LanroVel.Forms.FDA.ElectronicSignature;
using LanroVel.Forms2.FDA;
using LanroVel.Models;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// FDA 21 CFR Part 11：用户、权限、安全策略、签注、安全邮箱、修改密码、电子签名
    /// </summary>
    [Collection("Db")]
    public class FdaTests : IDisposable
    {
        /// <summary>
        /// Each test gets a fresh empty temporary file as its database.
        /// </summary>
        private readonly string dbFile = Path.GetTempFileName();
        private readonly string sysConfBackup;
        private readonly Db db = Db.GetDb();

        public FdaTests()
        {
            Public.DBFilePath = dbFile;
            // Closed first so the shared connection reopens on the new path. Upgrade then builds
            // the schema, including the admin user read below.
            Db.Close();
            Db.Upgrade();
            TestSetup.NewLogger();
            // Policy and email are reset so values saved by an earlier test do not carry over.
            Default.SecurityPolicy = new Conf.SecurityPolicy();
            Public.securityEmail = new Utils.Email();
            // The forms check the logged-in user's rights, and the admin holds them all.
            Public.LoginUser = db.GetUser(DB.Const.USER_TYPE_ADMIN).Value;
            // Tests write the system configuration file; its content, or its absence, is put back
            // in Dispose.
            sysConfBackup = File.Exists(SysConf.FilePath) ? File.ReadAllText(SysConf.FilePath) : null;
        }

        public void Dispose()
        {
            if (sysConfBackup == null)
                File.Delete(SysConf.FilePath);
            else
                File.WriteAllText(SysConf.FilePath, sysConfBackup);
            Db.Close();
            File.Delete(dbFile);
        }

        private static T field<T>(object form, string name)
        {
            // Looks only at the declared type, unlike the helper in DataViewTests.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private Models.User addUser(string username, string type)
        {
            db.AddUser(new Models.User { Username = username, Fullname = username, RawPassword = "abc123", Type = type });
            // Read back so the returned user carries what the database assigned.
            return db.GetUser(username).Value;
        }

        [Fact]
        public void AddedUserCanLogIn()
        {
            var form = new Forms.FDA.User.EditUserForm(null);
            bool added = false;
            form.EAddUserResult += ok => added = ok;
            field<TextBox>(form, "txtUsername").Text = "alice";
            field<TextBox>(form, "txtFullname").Text = "Alice";
            field<TextBox>(form, "txtPassword").Text = "alice123";
            field<TextBox>(form, "txtConfirmPwd").Text = "alice123";
            click(form, "btnOK_Click");

            Assert.True(added);
            // Authenticate returns null on success and a message otherwise.
            Assert.Null(Login.Authenticate("alice", "alice123", out Models.User user, out bool mustChangePwd));
            Assert.Equal(DB.Const.USER_TYPE_USER, user.Type);
            Assert.True(mustChangePwd); // 新用户首次登录必须修改密码
        }

        [Fact]
        public void WeakPasswordIsRefusedForNewUserAndChangedPassword()
        {
            var form = new Forms.FDA.User.EditUserForm(null);
            field<TextBox>(form, "txtUsername").Text = "bobby";
            // Digits only here, letters only in the password change below: both are refused and
            // nothing is saved.
            field<TextBox>(form, "txtPassword").Text = "12345678";
            field<TextBox>(form, "txtConfirmPwd").Text = "12345678";
            click(form, "btnOK_Click");
            Assert.False(db.GetUser("bobby").HasValue);

            var info = new UserInfo(false);
            field<MaskedTextBox>(info, "txtOldPwd").Text = DB.Const.DEFAULT_USER_PASSWORD;
            field<MaskedTextBox>(info, "txtNewPwd").Text = "abcdefgh";
            field<MaskedTextBox>(info, "txtConfirmPwd").Text = "abcdefgh";
            click(info, "btnSavePwd_Click");
            // The admin password is still the default after the refused change.
            Assert.True(db.CheckUserPassword(DB.Const.USER_TYPE_ADMIN, DB.Const.DEFAULT_USER_PASSWORD));
        }

        [Fact]
        public void ChangedPasswordLogsInWithoutForcedChangeAndBothAreAudited()
        {
            var info = new UserInfo(true);
            field<MaskedTextBox>(info, "txtOldPwd").Text = DB.Const.DEFAULT_USER_PASSWORD;
            field<MaskedTextBox>(info, "txtNewPwd").Text = "admin2024";
            field<MaskedTextBox>(info, "txtConfirmPwd").Text = "admin2024";
            click(info, "btnSavePwd_Click");

            Assert.Null(Login.Authenticate(DB.Const.USER_TYPE_ADMIN, "admin2024", out _, out bool mustChangePwd));
            Assert.False(mustChangePwd);
            // The old password no longer works.
            Assert.NotNull(Login.Authenticate(DB.Const.USER_TYPE_ADMIN, DB.Const.DEFAULT_USER_PASSWORD, out _, out _));

            var login = new Login();
            field<TextBox>(login, "txtUsername").Text = DB.Const.USER_TYPE_ADMIN;
            field<TextBox>(login, "txtPassword").Text = "admin2024";
            click(login, "btnLogin_Click");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            var rows = Db.ExecuteDataTable("SELECT action, username FROM log ORDER BY id").Rows;
            // The audit log holds the password change before the login, in that order, and the
            // login is by the admin.
            Assert.Equal(new[] { "CHANGE_PASSWORD", "LOGIN" }, rows.Cast<System.Data.DataRow>().Select(r => r["action"].ToString()));
            Assert.Equal(DB.Const.USER_TYPE_ADMIN, rows[1]["username"]);
        }

        [Fact]
        public void ScreensNeedTheirPermission()
        {
            Public.LoginUser = addUser("user01", DB.Const.USER_TYPE_USER); // 普通用户默认没有配置设备的权限
            using (var main = new Forms2.MainForm2())
            {
                // A ready screen is put in place so the assertion can check that exactly this type
                // is shown.
                typeof(Forms2.MainForm2).GetField("settingUsb", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, new Forms.Setting.USB.BaseOld());
                main.ShowMenu(EMenuType.Configure);
                // Without the permission, nothing is placed in the content panel.
                Assert.Empty(field<Panel>(main, "pnlContent").Controls);

                Public.LoginUser = db.GetUser(DB.Const.USER_TYPE_ADMIN).Value;
                main.ShowMenu(EMenuType.Configure);
                Assert.IsType<Forms.Setting.USB.BaseOld>(Assert.Single(field<Panel>(main, "pnlContent").Controls));
            }
        }

        [Fact]
        public void PermissionsAreSetByUserType()
        {
            Models.User supervisor = addUser("super1", DB.Const.USER_TYPE_SUPERVISOR);
            Models.User user = addUser("user01", DB.Const.USER_TYPE_USER);
            Assert.False(supervisor.CanSignData());

            var form = new Forms.FDA.Permission.Manage();
            DataGridView dgv = field<DataGridView>(form, "dgvPermissions");
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Only SIGN_DATA is ticked; each row's Tag holds the permission name.
                row.Cells[1].Value = (string)row.Tag == Permissions.SIGN_DATA.ToString();
            }
            click(form, "btnSave_Click");

            // The supervisor object read before saving answers true without being read again.
            Assert.True(supervisor.CanSignData());
            Assert.False(supervisor.HasPermission(Permissions.DELETE_DATA.ToString()));
            // The change applies to the supervisor type only, not to ordinary users.
            Assert.False(user.CanSignData());
            Assert.True(Public.LoginUser.CanSignData()); // 管理员拥有所有权限
        }

        [Fact]
        public void SecurityPolicyIsSavedAndReachesUser()
        {
            var form = new Forms.FDA.SecurityPolicy();
            field<NumericUpDown>(form, "nudPasswordExpires").Value = 30;
            field<NumericUpDown>(form, "nudInactiveTimeout").Value = 5;
            click(form, "btnSave_Click");

            // Cleared so the values below can only come from the saved file.
            Default.SecurityPolicy = null;
            SysConf.LoadSysConfig();
            Assert.Equal(30, Default.SecurityPolicy.PasswordExpires);
            Assert.Equal(5, Default.SecurityPolicy.InactiveTimeout);
            // 31 days exceeds the 30-day limit; 29 does not.
            Assert.True(new Models.User { ChangePwdTime = DateTime.Now.AddDays(-31) }.PwdExpired());
            Assert.False(new Models.User { ChangePwdTime = DateTime.Now.AddDays(-29) }.PwdExpired());
        }

        [Fact]
        public void ExpiredPasswordMustBeChangedAtLogin()
        {
            db.ChangeUserPassword(DB.Const.USER_TYPE_ADMIN, "admin2024");
            // Moves every user's last change back 91 days, past the expiry of the policy set in
            // the constructor.
            Db.ExecuteNonQuery("UPDATE users SET change_pwd_time = @t", new System.Data.SQLite.SQLiteParameter("@t", DateTime.Now.AddDays(-91)));
            Assert.Null(Login.Authenticate(DB.Const.USER_TYPE_ADMIN, "admin2024", out _, out bool mustChangePwd));
            Assert.True(mustChangePwd);
        }

        [Fact]
        public void MeaningsAreAddedAndRenamed()
        {
            var form = new Meaning();
            field<TextBox>(form, "txtMeaning").Text = "REVIEW";
            click(form, "btnAdd_Click");
            ListBox list = field<ListBox>(form, "lstMeanings");
            list.SelectedItem = "REVIEW";
            field<TextBox>(form, "txtMeaning").Text = "VERIFY";
            click(form, "btnEdit_Click");

            // The three preset meanings stay first, and the renamed one is last.
            Assert.Equal(new[] { "CHECK", "APPROVE", "INVALID", "VERIFY" }, db.GetMeanings());
            Assert.False(db.UpdateMeaning("VERIFY", "CHECK")); // 名称不能重复
        }

        [Fact]
        public void SecurityEmailSettingsAreKept()
        {
            var form = new Forms.FDA.SecurityEmail();
            field<TextBox>(form, "txtSmtp").Text = "127.0.0.1";
            field<NumericUpDown>(form, "nudPort").Value = 2525;
            field<TextBox>(form, "txtSendAddress").Text = "dl@example.com";
            field<TextBox>(form, "txtSendPassword").Text = "secret";
            field<TextBox>(form, "txtReceiver").Text = "qa@example.com";
            click(form, "btnAddReceiver_Click");
            field<TextBox>(form, "txtReceiver").Text = "not an address";
            // The invalid address is not added, so only one receiver is saved.
            click(form, "btnAddReceiver_Click");
            click(form, "btnSave_Click");

            Public.securityEmail = null;
            SysConf.LoadSysConfig();
            Utils.Email em = Public.securityEmail;
            Assert.True(em.IsInitialized);
            Assert.Equal("127.0.0.1", em.Smtp);
            Assert.Equal(2525, em.Port);
            Assert.Single(em.ReceiverAddressList);
            Assert.Equal("qa@example.com", em.ReceiverAddressList[0].Addreess);
        }

        [Fact]
        public void SignedRecordShowsItsSignatureAndCanBeDisabled()
        {
            // A bare parameters row with can_sign set, which is enough for signing.
            Db.ExecuteNonQuery("INSERT INTO parameters (serial_number, model, can_sign) VALUES ('SN1', 'M', 1)");
            int id = Convert.ToInt32(Db.ExecuteScalar("SELECT last_insert_rowid()"));
            Assert.True(db.CanParametersSign(id));

            var form = new SignData(Public.LoginUser, new Parameters { ParameterId = id, SerialNum = "SN1" });
            field<ComboBox>(form, "cboMeaning").SelectedItem = "APPROVE";
            click(form, "btnOK_Click");

            Assert.Equal(DialogResult.OK, form.DialogResult);
            SignInfo info = Assert.Single(db.GetAllSignInfos(id));
            // The first signature of a record has index 1.
            Assert.Equal(1, info.Index);
            Assert.Equal("admin", info.Username);
            Assert.Equal("APPROVE", info.Meaning);

            // Auth 返回 Abort 时，数据视图禁用该数据的签名
            Assert.True(db.DisableParametersSign(id));
            Assert.False(db.CanParametersSign(id));
        }

        [Fact]
        public void AuthRefusesWrongPasswordAndUserWithoutSignPermission()
        {
            addUser("user02", DB.Const.USER_TYPE_USER);
            var form = new Auth();
            // A wrong password is refused.
            field<TextBox>(form, "txtPassword").Text = "wrong";
            click(form, "btnOK_Click");
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            field<TextBox>(form, "txtUsername").Text = "user02";
            field<TextBox>(form, "txtPassword").Text = "abc123";
            click(form, "btnOK_Click");
            // The password is valid but the user has no sign right: refused, and no user is kept.
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Assert.Null(form.AuthUser.Username);

            field<TextBox>(form, "txtUsername").Text = DB.Const.USER_TYPE_ADMIN;
            field<TextBox>(form, "txtPassword").Text = DB.Const.DEFAULT_USER_PASSWORD;
            click(form, "btnOK_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(DB.Const.USER_TYPE_ADMIN, form.AuthUser.Username);
        }
    }
}
