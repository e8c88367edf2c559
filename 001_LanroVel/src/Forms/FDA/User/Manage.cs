using System;
using System.Windows.Forms;
using LanroVel.Utils;

namespace LanroVel.Forms.FDA.User
{
    /// <summary>
    /// 用户管理：添加、修改、锁定和重置密码
    /// </summary>
    public partial class Manage : Form
    {
        private Db db = Db.GetDb();

        public Manage()
        {
            InitializeComponent();
            TopLevel = false;
            loadLang();
            refreshUsers();
        }

        private void loadLang()
        {
            colUsername.HeaderText = T._("用户名");
            colFullname.HeaderText = T._("真实姓名");
            colPosition.HeaderText = T._("职位");
            colType.HeaderText = T._("用户类型");
            colStatus.HeaderText = T._("状态");
            colCreatedAt.HeaderText = T._("加入时间");
            btnAdd.Text = T._("添加用户");
            btnEdit.Text = T._("修改用户");
            btnLock.Text = T._("锁定/解锁");
            btnResetPwd.Text = T._("重置密码");
        }

        private void refreshUsers()
        {
            dgvUsers.Rows.Clear();
            foreach (Models.User u in db.GetUsers())
            {
                int i = dgvUsers.Rows.Add(u.Username, u.Fullname, u.Position, EditUserForm.TypeDesc(u.Type),
                    u.IsLock() ? T._("锁定") : T._("正常"), u.CreatedAt.ToString(Consts.Default.DateTimeFormat));
                dgvUsers.Rows[i].Tag = u;
            }
        }

        /// <summary>
        /// 选中的用户，未选中时提示并返回 null
        /// </summary>
        private Models.User? selectedUser()
        {
            if (dgvUsers.CurrentRow == null)
            {
                Utils.Message.ShowInfo(T._("请选择用户"));
                return null;
            }
            return (Models.User)dgvUsers.CurrentRow.Tag;
        }

        private void showEditForm(Models.User? user)
        {
            EditUserForm form = new EditUserForm(user);
            form.EAddUserResult += ok => refreshUsers();
            form.ShowDialog(this);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            showEditForm(null);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Models.User? u = selectedUser();
            if (u.HasValue)
            {
                showEditForm(u);
            }
        }

        private void dgvUsers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnEdit.PerformClick();
            }
        }

        /// <summary>
        /// 锁定或解锁用户，锁定的用户不能登录（管理员总能登录，不能锁定）
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            Models.User? u = selectedUser();
            if (!u.HasValue)
            {
                return;
            }
            if (u.Value.IsAdmin())
            {
                Utils.Message.ShowWarning(T._("不能锁定管理员"));
                return;
            }
            bool unlock = u.Value.IsLock();
            if (db.SetUserStatus(u.Value.Username, unlock ? DB.Const.USER_STATUS_ACTIVE : DB.Const.USER_STATUS_LOCK))
            {
                if (unlock)
                {
                    logger.Info(Actions.UNLOCK_USER, T._("解锁用户 {0}", u.Value.Username));
                }
                else
                {
                    logger.Info(Actions.LOCK_USER, T._("锁定用户 {0}", u.Value.Username));
                }
            }
            refreshUsers();
        }

        /// <summary>
        /// 重置密码：生成新密码，用户下次登录时必须修改；设置了安全邮箱时把新密码发给安全邮箱
        /// </summary>
        private void btnResetPwd_Click(object sender, EventArgs e)
        {
            Models.User? u = selectedUser();
            if (!u.HasValue || Utils.Message.ShowWarningQuestion(T._("您确定要重置用户 {0} 的密码吗？", u.Value.Username)) != DialogResult.Yes)
            {
                return;
            }
            string pwd;
            do
            {
                pwd = DB.Public.GeneratePassword;
            } while (!FdaUtil.CheckPasswordStrength(pwd));
            if (!db.ResetUserPassword(u.Value.Username, pwd))
            {
                Utils.Message.ShowError(T._("重置密码失败"));
                return;
            }
            logger.Info(Actions.CHANGE_PASSWORD, T._("重置用户 {0} 的密码", u.Value.Username));

            string msg = T._("用户 {0} 的新密码是 {1}，用户登录后必须修改密码", u.Value.Username, pwd);
            Email em = Consts.Public.securityEmail;
            if (em.IsInitialized)
            {
                em.GeneralOrSecurity = false;
                em.bodyMessage = msg;
                em.SendEmail();
            }
            Utils.Message.ShowDialogInfo(msg);
            refreshUsers();
        }
    }
}
