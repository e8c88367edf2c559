using System;
using System.Windows.Forms;

namespace LanroVel.Forms.FDA
{
    /// <summary>
    /// 安全策略：密码有效期、无操作超时
    /// </summary>
    public partial class SecurityPolicy : Form
    {
        public SecurityPolicy()
        {
            InitializeComponent();
            TopLevel = false;
            loadLang();
            nudPasswordExpires.Value = Math.Max(nudPasswordExpires.Minimum, Math.Min(nudPasswordExpires.Maximum, Consts.Default.SecurityPolicy.PasswordExpires));
            nudInactiveTimeout.Value = Math.Max(nudInactiveTimeout.Minimum, Math.Min(nudInactiveTimeout.Maximum, Consts.Default.SecurityPolicy.InactiveTimeout));
        }

        private void loadLang()
        {
            lblPasswordExpires.Text = T._("密码有效期（天）");
            lblInactiveTimeout.Text = T._("无操作超时（分钟，0 表示不启用）");
            btnSave.Text = T._("保存");
        }

        /// <summary>
        /// 保存安全策略，立即生效
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Conf.SecurityPolicy policy = Consts.Default.SecurityPolicy;
            int oldExpires = policy.PasswordExpires, oldTimeout = policy.InactiveTimeout;
            policy.PasswordExpires = (int)nudPasswordExpires.Value;
            policy.InactiveTimeout = (int)nudInactiveTimeout.Value;
            if (!Conf.SysConf.Save())
            {
                policy.PasswordExpires = oldExpires;
                policy.InactiveTimeout = oldTimeout;
                Utils.Message.ShowError(T._("保存失败"));
                return;
            }
            logger.Info(Actions.CHANGE_SECURITY_POLICY, T._("密码有效期 {0} 天，无操作超时 {1} 分钟", policy.PasswordExpires, policy.InactiveTimeout));
            Utils.Message.ShowInfo(T._("保存成功"));
        }
    }
}
