using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LanroVel.icold2;

namespace LanroVel.Forms2.Cloud
{
    /// <summary>
    /// 云平台VIP消息框：信息和打开增值方案页面的链接
    /// </summary>
    public class MessageForm : Forms2.MessageForm
    {
        private readonly LinkLabel lnkPackage = new LinkLabel();
        private EnumVIPType vipType;

        public MessageForm()
        {
            ClientSize = new Size(400, 184);
            lnkPackage.SetBounds(76, 104, 304, 20);
            lnkPackage.Text = T._("了解增值服务");
            lnkPackage.LinkClicked += (s, e) => Process.Start(WebsiteURL.GetPackageService(vipType));
            Controls.Add(lnkPackage);
        }

        /// <summary>
        /// 显示（模态）VIP信息
        /// </summary>
        public DialogResult ShowDialog(string msg, EnumVIPType vipType)
        {
            this.vipType = vipType;
            //增值方案页面需要登录令牌
            lnkPackage.Visible = icold2.Public.IsCloudUserLogin();
            return ShowDialog(msg, T._("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
