// Stand-in for LumiSoft.Net (not served on NuGet): only SMTP_Client.QuickSend, which Utils/Email.cs calls.
// The message is sent through System.Net.Mail.SmtpClient.
using System;
using System.Collections.Generic;
using System.Net.Mail;
using LumiSoft.Net.Mail;

namespace LumiSoft.Net.SMTP.Client
{
    public class SMTP_Client
    {
        /// <summary>
        /// 不经认证直接投递邮件。服务器取配置文件的 &lt;system.net&gt;&lt;mailSettings&gt;&lt;smtp&gt;&lt;network host port&gt;；
        /// 没配置时投到每个收件人的域名主机 25 端口（不查 MX）。失败时抛出 SmtpException。
        /// </summary>
        public static void QuickSend(Mail_Message message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            List<Mail_t_Mailbox> recipients = message.Recipients();
            if (recipients.Count == 0)
            {
                throw new ArgumentException("Message must contain at least 1 recipient.", nameof(message));
            }

            using (SmtpClient configured = new SmtpClient())
            {
                if (!string.IsNullOrEmpty(configured.Host))
                {
                    Send(configured, message, recipients);
                    return;
                }
            }

            // 按收件人域名分组直接投递
            Dictionary<string, List<Mail_t_Mailbox>> byDomain = new Dictionary<string, List<Mail_t_Mailbox>>(StringComparer.OrdinalIgnoreCase);
            foreach (Mail_t_Mailbox mailbox in recipients)
            {
                string domain = mailbox.ToMailAddress().Host;
                if (!byDomain.TryGetValue(domain, out List<Mail_t_Mailbox> group))
                {
                    group = new List<Mail_t_Mailbox>();
                    byDomain.Add(domain, group);
                }
                group.Add(mailbox);
            }
            foreach (KeyValuePair<string, List<Mail_t_Mailbox>> pair in byDomain)
            {
                using (SmtpClient direct = new SmtpClient(pair.Key, 25))
                {
                    Send(direct, message, pair.Value);
                }
            }
        }

        private static void Send(SmtpClient client, Mail_Message message, List<Mail_t_Mailbox> recipients)
        {
            using (MailMessage mail = message.ToMailMessage(recipients))
            {
                client.Send(mail);
            }
        }
    }
}
