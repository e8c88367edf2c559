// Stand-in for LumiSoft.Net (not served on NuGet): only the Mail members Utils/Email.cs calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using LumiSoft.Net.MIME;

namespace LumiSoft.Net.Mail
{
    /// <summary>
    /// 地址的基类
    /// </summary>
    public abstract class Mail_t_Address
    {
    }

    /// <summary>
    /// 邮箱：显示名 + 地址
    /// </summary>
    public class Mail_t_Mailbox : Mail_t_Address
    {
        public Mail_t_Mailbox(string displayName, string address)
        {
            if (address == null)
            {
                throw new ArgumentNullException(nameof(address));
            }
            this.DisplayName = displayName;
            this.Address = address;
        }

        internal string DisplayName { get; private set; }

        internal string Address { get; private set; }

        internal MailAddress ToMailAddress()
        {
            return new MailAddress(this.Address.Trim(), this.DisplayName, Encoding.UTF8);
        }
    }

    public class Mail_t_MailboxList : IEnumerable<Mail_t_Mailbox>
    {
        private readonly List<Mail_t_Mailbox> list = new List<Mail_t_Mailbox>();

        public void Add(Mail_t_Mailbox value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            list.Add(value);
        }

        public IEnumerator<Mail_t_Mailbox> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class Mail_t_AddressList : IEnumerable<Mail_t_Address>
    {
        private readonly List<Mail_t_Address> list = new List<Mail_t_Address>();

        public void Add(Mail_t_Address value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            list.Add(value);
        }

        public IEnumerator<Mail_t_Address> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>
    /// 邮件：头 + MIME Body；ToMailMessage 把它交给 System.Net.Mail
    /// </summary>
    public class Mail_Message : MIME_Message
    {
        public string MimeVersion { get; set; }

        public string MessageID { get; set; }

        public DateTime Date { get; set; }

        public Mail_t_MailboxList From { get; set; }

        public Mail_t_AddressList To { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// 收件人邮箱（To 里的全部邮箱）
        /// </summary>
        internal List<Mail_t_Mailbox> Recipients()
        {
            List<Mail_t_Mailbox> result = new List<Mail_t_Mailbox>();
            if (this.To != null)
            {
                foreach (Mail_t_Address address in this.To)
                {
                    if (address is Mail_t_Mailbox mailbox)
                    {
                        result.Add(mailbox);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 转成 System.Net.Mail 的邮件，收件人为 recipients：
        /// 第一个文本部分为正文，其余文本为 AlternateView，数据部分为附件
        /// </summary>
        internal MailMessage ToMailMessage(IEnumerable<Mail_t_Mailbox> recipients)
        {
            MailMessage mail = new MailMessage();
            try
            {
                if (this.From != null)
                {
                    foreach (Mail_t_Mailbox mailbox in this.From)
                    {
                        mail.From = mailbox.ToMailAddress();
                        break;
                    }
                }
                foreach (Mail_t_Mailbox mailbox in recipients)
                {
                    mail.To.Add(mailbox.ToMailAddress());
                }
                mail.Subject = this.Subject ?? "";
                mail.SubjectEncoding = Encoding.UTF8;
                if (!string.IsNullOrEmpty(this.MessageID))
                {
                    mail.Headers["Message-ID"] = this.MessageID;
                }
                AddEntity(mail, this);
                return mail;
            }
            catch
            {
                mail.Dispose();
                throw;
            }
        }

        private static void AddEntity(MailMessage mail, MIME_Entity entity)
        {
            if (entity.Body is MIME_b_Multipart multipart)
            {
                foreach (MIME_Entity part in multipart.BodyParts)
                {
                    AddEntity(mail, part);
                }
            }
            else if (entity.Body is MIME_b_Text text)
            {
                if (text.Text == null)
                {
                    return;
                }
                // 第一个文本部分作正文，其余作 AlternateView。
                // （Mono 的 MailMessage.BodyTransferEncoding 未实现；只有 AlternateView 而有附件时，
                // Mono 写出的 multipart/alternative 缺少外层的头，所以正文不能也作 AlternateView）
                if (mail.Body == null || mail.Body.Length == 0)
                {
                    mail.Body = text.Text;
                    mail.BodyEncoding = text.Charset is UTF8Encoding ? new UTF8Encoding(false) : text.Charset;
                    mail.IsBodyHtml = text.MediaType == MIME_MediaTypes.Text.html;
                }
                else
                {
                    AlternateView view = AlternateView.CreateAlternateViewFromString(text.Text, text.Charset, text.MediaType);
                    view.TransferEncoding = ToTransferEncoding(text.TransferEncoding);
                    mail.AlternateViews.Add(view);
                }
            }
            else if (entity.Body is MIME_b_Data data)
            {
                mail.Attachments.Add(new Attachment(new MemoryStream(data.Data), entity.FileName ?? "attachment", data.MediaType));
            }
        }

        private static TransferEncoding ToTransferEncoding(string value)
        {
            switch ((value ?? "").ToLowerInvariant())
            {
                case "quoted-printable":
                    return TransferEncoding.QuotedPrintable;
                case "base64":
                    return TransferEncoding.Base64;
                case "7bit":
                    return TransferEncoding.SevenBit;
                case "8bit":
                    return TransferEncoding.EightBit;
                default:
                    return TransferEncoding.Unknown;
            }
        }
    }
}
