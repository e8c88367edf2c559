using System.Windows.Forms;
using LanroVel.Models;
using NGettext;

namespace LanroVel.Forms.FDA.User
{
    public delegate void addUserResult(bool value);

    /// <summary>
    /// 添加或修改用户
    /// </summary>
    public partial class EditUserForm : Form
    {
        /// <summary>
        /// 添加或修改用户完成
        /// </summary>
        public event addUserResult EAddUserResult;

        private static readonly string[] types = { DB.Const.USER_TYPE_ADMIN, DB.Const.USER_TYPE_SUPERVISOR, DB.Const.USER_TYPE_USER };

        private Db db = Db.GetDb();
        private Models.User? user;

        /// <param name="user">要修改的用户，为 null 时添加用户</param>
        public EditUserForm(Models.User? user)
        {
            InitializeComponent();
            Icon = Consts.Segment.Icon;
            this.user = user;

            Text = user.HasValue ? T._("修改用户") : T._("添加用户");
            lblUsername.Text = T._("用户名：");
            lblFullname.Text = T._("真实姓名");
            lblPosition.Text = T._("职位");
            lblType.Text = T._("用户类型");
            lblPassword.Text = T._("密码");
            lblConfirmPwd.Text = T._("确认密码");
            btnOK.Text = T._("确定");
            btnCancel.Text = T._("取消");
            foreach (string type in types)
            {
                cboType.Items.Add(TypeDesc(type));
            }

            if (user.HasValue)
            {
                Models.User u = user.Value;
                txtUsername.Text = u.Username;
                txtUsername.ReadOnly = true;
                txtFullname.Text = u.Fullname;
                txtPosition.Text = u.Position;
                cboType.SelectedIndex = System.Array.IndexOf(types, u.Type);
                // 不能修改自己的用户类型，以免失去管理员权限
                cboType.Enabled = u.Username != Consts.Public.LoginUser.Username;
                // 修改用户时不修改密码（密码由重置密码修改）
                lblPassword.Visible = txtPassword.Visible = lblConfirmPwd.Visible = txtConfirmPwd.Visible = false;
            }
            else
            {
                cboType.SelectedIndex = types.Length - 1;
            }
        }

        /// <summary>
        /// 用户类型的名称
        /// </summary>
        public static string TypeDesc(string type)
        {
            switch (type)
            {
                case DB.Const.USER_TYPE_ADMIN:
                    return T._("管理员");
                case DB.Const.USER_TYPE_SUPERVISOR:
                    return T._("监管者");
                default:
                    return T._("普通用户");
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string username = txtUsername.Text.Trim();
            Models.User u = user ?? new Models.User { Username = username, Status = DB.Const.USER_STATUS_ACTIVE };
            u.Fullname = txtFullname.Text.Trim();
            u.Position = txtPosition.Text.Trim();
            u.Type = types[cboType.SelectedIndex];

            bool ok;
            if (user.HasValue)
            {
                ok = db.UpdateUser(u);
            }
            else
            {
                if (!checkNewUser(username))
                {
                    return;
                }
                u.RawPassword = txtPassword.Text;
                ok = db.AddUser(u);
            }
            if (!ok)
            {
                Utils.Message.ShowError(T._("保存失败"));
                return;
            }
            logger.Info(user.HasValue ? Actions.EDIT_USER : Actions.ADD_USER, string.Format("{0}：{1}，{2}，{3}", u.Username, u.Fullname, u.Position, TypeDesc(u.Type)));
            EAddUserResult?.Invoke(true);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 检查新用户的用户名和密码
        /// </summary>
        private bool checkNewUser(string username)
        {
            if (username.Length < DB.Const.USERNAME_MIN_LENGTH)
            {
                txtUsername.Focus();
                Utils.Message.ShowError(T._("用户名长度至少 {0} 位", DB.Const.USERNAME_MIN_LENGTH));
                return false;
            }
            if (db.GetUser(username).HasValue)
            {
                txtUsername.Focus();
                Utils.Message.ShowError(T._("用户名已存在"));
                return false;
            }
            if (!Utils.FdaUtil.CheckPasswordStrength(txtPassword.Text))
            {
                txtPassword.Focus();
                Utils.Message.ShowError(T._("密码至少 {0} 位，不能全是同一字符，不能全是数字或全是字母", DB.Const.PASSOWRD_MIN_LENGTH));
                return false;
            }
            if (txtPassword.Text != txtConfirmPwd.Text)
            {
                txtConfirmPwd.Focus();
                txtConfirmPwd.SelectAll();
                Utils.Message.ShowError(T._("新密码不一致"));
                return false;
            }
            return true;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
