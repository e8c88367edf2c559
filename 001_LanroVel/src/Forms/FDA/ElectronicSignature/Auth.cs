using System;
using System.Windows.Forms;

namespace LanroVel.Forms.FDA.ElectronicSignature
{
    /// <summary>
    /// 电子签名前验证用户：OK 为验证通过（AuthUser），Cancel 为取消，Abort 为禁用该数据的签名
    /// </summary>
    public partial class Auth : Form
    {
        /// <summary>
        /// 验证通过的用户
        /// </summary>
        public Models.User AuthUser { get; private set; }

        public Auth()
        {
            InitializeComponent();
            Icon = Consts.Segment.Icon;
            Text = T._("验证用户");
            lblTip.Text = T._("请输入用户名和密码以确认签名");
            lblUsername.Text = T._("用户名：");
            lblPassword.Text = T._("密码");
            btnDisable.Text = T._("禁用签名");
            btnOK.Text = T._("确定");
            btnCancel.Text = T._("取消");
            txtUsername.Text = Consts.Public.LoginUser.Username;
            ActiveControl = txtPassword;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string username = txtUsername.Text.Trim();
            if (Forms2.FDA.Login.Authenticate(username, txtPassword.Text, out Models.User user, out _) != null)
            {
                logger.Info(Actions.SIGN_DATA, T._("用户 {0} 签名验证失败", username));
                Utils.Message.ShowError(T._("用户名或密码错误"));
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            if (!user.CanSignData())
            {
                Utils.Message.ShowWarning(T._("您没有 {0} 权限", T._("SIGN_DATA")));
                return;
            }
            AuthUser = user;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 禁用签名：该数据以后不能再签名
        /// </summary>
        private void btnDisable_Click(object sender, EventArgs e)
        {
            if (Utils.Message.ShowWarningQuestion(T._("禁用后该数据不能再签名，您确定要禁用吗？")) == DialogResult.Yes)
            {
                DialogResult = DialogResult.Abort;
                Close();
            }
        }
    }
}
