/*
 * Shows the logged-in user's details and lets that user change their password. When built with
 * mustChangePwd true, the dialog opens on the password tab and refuses to close until a change
 * succeeds and sets pwdChanged. Saving first runs checkUserInfo. Its checks stop at the first
 * failure, which focuses the box at fault. The old password is verified against the database only
 * after every local check passes.
 */
using System;
using System.Windows.Forms;

namespace LanroVel.Forms.FDA
{
    public partial class UserInfo : Form
    {
        private Db db = Db.GetDb();
        private bool mustChangePwd;
        private bool pwdChanged;

        public UserInfo(bool mustChangePwd)
        {
            InitializeComponent();
            this.mustChangePwd = mustChangePwd;
            init();
        }

        private void init()
        {
            loadLang();
        }

        private void loadLang()
        {
            Text = T._("用户");
            tabpUserInfo.Text = T._("用户信息");
            tabpChangePwd.Text = T._("修改密码");

            btnSavePwd.Text = T._("保存");
            btnCancel.Text = T._("取消");

            // The fields are filled from the session's logged-in user, and the join time uses the
            // application's default date format.
            Models.User u = Consts.Public.LoginUser;
            lblUsername.Text = T._("用户名：");
            txtUsername.Text = u.Username;
            lblRealname.Text = T._("真实姓名");
            txtRealname.Text = u.Fullname;
            lblJoinTime.Text = T._("加入时间：");
            txtJoinTime.Text = u.CreatedAt.ToString(Consts.Default.DateTimeFormat);
            lblOldPwd.Text = T._("原密码");
            lblNewPwd.Text = T._("新密码");
            lblConfirmPwd.Text = T._("新密码确认");
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private void btnSavePwd_Click(object sender, EventArgs e)
        {
            if (!checkUserInfo())
            {
                return;
            }

            Models.User u = Consts.Public.LoginUser;
            // The new password is stored under the login user's name. The old password was already
            // verified at the end of checkUserInfo.
            bool ok = db.ChangeUserPassword(u.Username, txtNewPwd.Text);
            if (ok)
            {
                Utils.Message.ShowInfo(T._("修改密码成功"));
                // pwdChanged is set before Close so that UserInfo_FormClosing lets a required
                // change end the dialog.
                pwdChanged = true;
                logger.Info(Actions.CHANGE_PASSWORD, T._("用户 {0} 修改密码成功", u.Username));
                Close();
            }
            else
            {
                Utils.Message.ShowError(T._("修改密码失败"));
                logger.Info(Actions.CHANGE_PASSWORD, T._("用户 {0} 修改密码失败", u.Username));
            }
        }

        private bool checkUserInfo()
        {
            if (txtOldPwd.Text == "")
            {
                txtOldPwd.Focus();
                Utils.Message.ShowError(T._("请输入原密码"));
                return false;
            }
            else if (txtNewPwd.Text == "")
            {
                txtNewPwd.Focus();
                Utils.Message.ShowError(T._("请输入新密码"));
                return false;
            }
            else if (txtNewPwd.Text.Length < 6)
            {
                txtNewPwd.Focus();
                Utils.Message.ShowInfo(T._("密码长度至少 {0} 位", 6));
                return false;
            }
            else if (txtConfirmPwd.Text == "")
            {
                txtConfirmPwd.Focus();
                Utils.Message.ShowError(T._("请输入确认密码"));
                return false;
            }
            else if (txtConfirmPwd.Text.Length < 6)
            {
                txtConfirmPwd.Focus();
                Utils.Message.ShowInfo(T._("密码长度至少 {0} 位", 6));
                return false;
            }
            else if (txtNewPwd.Text != txtConfirmPwd.Text)
            {
                txtConfirmPwd.Focus();
                txtConfirmPwd.SelectAll();
                Utils.Message.ShowError(T._("新密码不一致"));
                return false;
            }
            else if (txtOldPwd.Text == txtNewPwd.Text)
            {
                txtNewPwd.Focus();
                txtNewPwd.SelectAll();
                Utils.Message.ShowError(T._("新密码与原密码不能相同"));
                return false;
            }
            else if (!Utils.FdaUtil.CheckPasswordStrength(txtNewPwd.Text))
            {
                txtNewPwd.Focus();
                txtNewPwd.SelectAll();
                Utils.Message.ShowError(T._("密码至少 {0} 位，不能全是同一字符，不能全是数字或全是字母", DB.Const.PASSOWRD_MIN_LENGTH));
                return false;
            }
            else if (!db.CheckUserPassword(Consts.Public.LoginUser.Username, txtOldPwd.Text))
            {
                txtOldPwd.Focus();
                txtOldPwd.SelectAll();
                Utils.Message.ShowError(T._("原密码不正确"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 回车键保存密码
        /// </summary>
        private void txtConfirmPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the confirm box takes the same path as the save button, validation
                // included.
                btnSavePwd.PerformClick();
            }
        }

        private void tabPage2_Enter(object sender, EventArgs e)
        {
            // Entering the password tab puts the cursor in the old password box.
            txtOldPwd.Focus();
            txtOldPwd.SelectAll();
        }

        private void UserInfo_Shown(object sender, EventArgs e)
        {
            if (mustChangePwd) {
                // Index 1 is tabpChangePwd, the second page added to tabcUser.
                tabcUser.SelectedIndex = 1;
            }
        }

        private void UserInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling keeps a required change in force. It also blocks the cancel button, which
            // only calls Close.
            if (mustChangePwd && !pwdChanged)
            {
                Utils.Message.ShowWarning(T._("您必须修改密码才能继续使用"));
                e.Cancel = true;
            }
        }
    }
}
