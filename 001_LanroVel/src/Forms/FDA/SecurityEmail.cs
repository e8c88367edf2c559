using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanroVel.Utils;

namespace LanroVel.Forms.FDA
{
    /// <summary>
    /// 安全邮箱：重置密码等安全事件通过该邮箱通知收件人
    /// </summary>
    public partial class SecurityEmail : Form
    {
        public SecurityEmail()
        {
            InitializeComponent();
            TopLevel = false;
            loadLang();

            Email em = Consts.Public.securityEmail;
            txtSmtp.Text = em.Smtp;
            nudPort.Value = em.Port > 0 ? em.Port : 25;
            chkSsl.Checked = em.Ssl != 0;
            txtSendAddress.Text = em.SendAddress;
            txtSendPassword.Text = em.SendPassword;
            foreach (EmailReceivedAddress address in em.ReceiverAddressList)
            {
                clstReceivers.Items.Add(address.Addreess, address.Selected);
            }
        }

        private void loadLang()
        {
            lblSmtp.Text = T._("SMTP 服务器");
            lblPort.Text = T._("端口");
            chkSsl.Text = "SSL";
            lblSendAddress.Text = T._("发件人邮箱");
            lblSendPassword.Text = T._("邮箱密码");
            lblReceivers.Text = T._("收件人邮箱");
            btnAddReceiver.Text = T._("添加");
            btnDeleteReceiver.Text = T._("删除");
            btnSave.Text = T._("保存");
        }

        private void btnAddReceiver_Click(object sender, EventArgs e)
        {
            string address = txtReceiver.Text.Trim();
            if (!Regex.IsMatch(address, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
            {
                Utils.Message.ShowInfo(T._("邮箱地址错误"));
                return;
            }
            if (clstReceivers.Items.Contains(address))
            {
                Utils.Message.ShowInfo(T._("名称已存在，请重新输入"));
                return;
            }
            clstReceivers.Items.Add(address, true);
            txtReceiver.Clear();
        }

        private void btnDeleteReceiver_Click(object sender, EventArgs e)
        {
            if (clstReceivers.SelectedIndex >= 0)
            {
                clstReceivers.Items.RemoveAt(clstReceivers.SelectedIndex);
            }
        }

        /// <summary>
        /// 保存安全邮箱设置
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtSmtp.Text.Trim() == "" || txtSendAddress.Text.Trim() == "" || txtSendPassword.Text.Trim() == "")
            {
                Utils.Message.ShowInfo(T._("邮件设置不正确,请重新设置"));
                return;
            }
            if (clstReceivers.CheckedItems.Count == 0)
            {
                Utils.Message.ShowInfo(T._("请添加收件人邮箱"));
                return;
            }

            Email em = Consts.Public.securityEmail;
            em.Smtp = txtSmtp.Text.Trim();
            em.Port = (int)nudPort.Value;
            em.Ssl = Convert.ToInt32(chkSsl.Checked);
            em.SendAddress = txtSendAddress.Text.Trim();
            em.SendPassword = txtSendPassword.Text.Trim();
            em.ReceiverAddressList.Clear();
            for (int i = 0; i < clstReceivers.Items.Count; i++)
            {
                em.ReceiverAddressList.Add(new EmailReceivedAddress { Addreess = clstReceivers.Items[i].ToString(), Selected = clstReceivers.GetItemChecked(i) });
            }
            em.Topic = "SecurityEmail";
            em.GeneralOrSecurity = false;
            em.IsInitialized = true;
            if (!Conf.SysConf.Save())
            {
                Utils.Message.ShowError(T._("保存失败"));
                return;
            }
            logger.Info(Actions.CHANGE_SECURITY_POLICY, T._("安全邮箱：{0} 发送到 {1}", em.SendAddress,
                string.Join(", ", em.ReceiverAddressList.FindAll(a => a.Selected).ConvertAll(a => a.Addreess))));
            Utils.Message.ShowInfo(T._("保存成功"));
        }
    }
}
