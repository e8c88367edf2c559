using System;
using System.IO;
using LanroVel.Consts;
using LanroVel.Forms2.FDA;
using Xunit;

namespace LanroVel.Tests
{
    public class StartTests
    {
        [Fact]
        public void FreshDatabaseUpgradesTwiceAndAcceptsTheFirstRunAdmin()
        {
            TestSetup.NewDatabase();
            // NewDatabase has already upgraded this database, so a second upgrade must neither
            // fail nor add rows.
            Db.Upgrade();

            string error = Login.Authenticate(DB.Const.USER_TYPE_ADMIN, DB.Const.DEFAULT_USER_PASSWORD, out Models.User user, out bool mustChangePwd);

            Assert.Null(error);
            Assert.True(user.IsAdmin());
            Assert.True(mustChangePwd);
            // Exactly one user row shows the repeated upgrade did not seed the admin a second
            // time.
            Assert.Equal(1L, Db.ExecuteScalar("SELECT COUNT(*) FROM users"));
        }

        [Fact]
        public void LoginRefusesWrongPasswordAndLockedUserAndForcesExpiredPasswordChange()
        {
            TestSetup.NewDatabase();
            Db db = Db.GetDb();
            db.AddUser(new Models.User { Username = "alice", RawPassword = "secret1", Type = DB.Const.USER_TYPE_USER, Status = DB.Const.USER_STATUS_ACTIVE });
            db.AddUser(new Models.User { Username = "bobby", RawPassword = "secret2", Type = DB.Const.USER_TYPE_USER, Status = DB.Const.USER_STATUS_LOCK });
            // changed_pwd is 1, so the forced change can only come from the change time lying one
            // day past PasswordExpires.
            Db.ExecuteNonQuery("UPDATE users SET changed_pwd = 1, change_pwd_time = @t WHERE username = 'alice'",
                new System.Data.SQLite.SQLiteParameter("@t", DateTime.Now.AddDays(-(Default.SecurityPolicy.PasswordExpires + 1))));

            // A wrong password, an unknown user and a locked user each return an error message
            // rather than null.
            Assert.NotNull(Login.Authenticate("alice", "wrong", out _, out _));
            Assert.NotNull(Login.Authenticate("nobody", "secret1", out _, out _));
            Assert.NotNull(Login.Authenticate("bobby", "secret2", out _, out _));
            Assert.Null(Login.Authenticate("alice", "secret1", out _, out bool mustChangePwd));
            Assert.True(mustChangePwd);
        }

        [Fact]
        public void TranslatesWithACatalogueAndShowsTheSourceWithout()
        {
            T.LoadLang("en");
            Assert.Equal("en", T.CurrLang);
            Assert.NotEqual("提示", T._("提示"));
            Assert.Equal("Error(Te)", T._m("故障温度", "Error(Te)"));

            T.LoadLang("zh");
            Assert.Equal("提示", T._("提示"));
            // The {0} argument is filled in even when the source text is shown unchanged.
            Assert.Equal("密码长度至少 6 位", T._("密码长度至少 {0} 位", 6));
        }

        [Fact]
        public void ConfigAndGeneralSettingsRoundTrip()
        {
            TestSetup.NewDatabase();
            Db db = Db.GetDb();
            Assert.Null(db.ReadConfig("GeneralEmail"));
            Assert.True(db.SaveConfig("GeneralEmail", "{\"Smtp\":\"a\"}"));
            // Saving an existing key replaces its value rather than adding a second row, as the
            // read below expects.
            Assert.True(db.SaveConfig("GeneralEmail", "{\"Smtp\":\"b\"}"));
            Assert.Equal("{\"Smtp\":\"b\"}", db.ReadConfig("GeneralEmail"));

            Assert.True(Db.SaveGeneralConf(new Conf.General { UILanguage = "de", DateFormat = "dd/MM/yyyy", TimeFormat = "HH:mm:ss" }));
            Assert.Equal("de", Db.ReadGeneralConf().UILanguage);
        }
    }
}
