using System;
using System.Drawing;
using System.Windows.Forms;
using LanroVel.Consts;

namespace LanroVel.Forms2.FDA
{
    /// <summary>
    /// FDA 登录：启动时和无操作超时后显示
    /// </summary>
    public class Login : Form
    {
        /// <summary>
        /// 登录成功
        /// </summary>
        public static event Action ELoginSuccess;

        private readonly TextBox txtUsername = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly Button btnLogin = new Button();
        private readonly Button btnCancel = new Button();

        public Login()
        {
            Text = Segment.AppVerName + " - " + T._("登录");
            Icon = Segment.Icon;
            Font = Default.LocalFont;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(360, 170);

            Label lblUsername = new Label { Text = T._("用户名："), Bounds = new Rectangle(20, 24, 100, 24), TextAlign = ContentAlignment.MiddleRight };
            Label lblPassword = new Label { Text = T._("密码"), Bounds = new Rectangle(20, 64, 100, 24), TextAlign = ContentAlignment.MiddleRight };
            txtUsername.Bounds = new Rectangle(130, 24, 200, 24);
            txtPassword.Bounds = new Rectangle(130, 64, 200, 24);
            btnLogin.Text = T._("登录");
            btnLogin.Bounds = new Rectangle(150, 116, 86, 30);
            btnLogin.Click += btnLogin_Click;
            btnCancel.Text = T._("取消");
            btnCancel.Bounds = new Rectangle(244, 116, 86, 30);
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblUsername, txtUsername, lblPassword, txtPassword, btnLogin, btnCancel });
            FormClosed += Login_FormClosed;
        }

        /// <summary>
        /// 校验用户名和密码，返回错误信息，成功时返回 null
        /// </summary>
        /// <param name="mustChangePwd">首次登录或密码过期，必须修改密码</param>
        public static string Authenticate(string username, string password, out Models.User user, out bool mustChangePwd)
        {
            user = default(Models.User);
            mustChangePwd = false;
            Db db = Db.GetDb();
            Models.User? u = db.GetUser(username);
            if (!u.HasValue || !db.CheckUserPassword(username, password))
            {
                return T._("用户名或密码错误");
            }
            if (!u.Value.CanLogin())
            {
                return T._("用户已被锁定，请与本软件的管理员联系");
            }
            user = u.Value;
            mustChangePwd = !user.ChangedPwd || user.PwdExpired();
            return null;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string error = Authenticate(txtUsername.Text.Trim(), txtPassword.Text, out Models.User user, out bool mustChangePwd);
            if (error != null)
            {
                logger.Info(Actions.LOGIN, T._("用户 {0} 登录失败", txtUsername.Text.Trim()));
                Utils.Message.ShowDialogError(error);
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }

            Public.LoginUser = user;
            logger.ChangeUser(user.Username);
            logger.Info(Actions.LOGIN, T._("用户 {0} 登录成功", user.Username));
            if (mustChangePwd)
            {
                new Forms.FDA.UserInfo(true).ShowDialog();
            }
            else if (user.PwdWillExpire())
            {
                Utils.Message.ShowDialogWarning(T._("您的密码将在 {0} 天后过期，请及时修改", user.PwdWillExpireDays()));
            }
            DialogResult = DialogResult.OK;
            Close();
            ELoginSuccess?.Invoke();
        }

        /// <summary>
        /// 超时后重新登录时取消，退出软件
        /// </summary>
        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK && Default.IsShowInactiveTimeoutLogin)
            {
                Default.ExitAppNoConfirm = true;
                Appliance.Exit();
            }
        }
    }
}
