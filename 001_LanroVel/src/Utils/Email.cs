/*
 * Prepares report attachments and sends them by SMTP to the selected recipients, with a separate
 * mode for password mails. A caller sets the server, sender, attachment type, parameterID, listPar
 * and ReceiverAddressList. It then calls ExportReportExcel, which writes Excel.xls and/or Pdf.pdf
 * into the provisional folder under the startup path, and after that calls SendEmail. SendEmail
 * starts an asynchronous System.Net.Mail send; its completion callback reports the result and, if
 * that send failed, rebuilds the mail with LumiSoft MIME classes and sends it once per recipient
 * with retries. The export flags, the sending flag and a static MailMessage shared by every
 * instance carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using System.Net;
using System.IO;
using LanroVel.Models;
using LanroVel.Consts;


namespace LanroVel.Utils
{ 
    [Serializable]
    public class Email
    {
        /// <summary>
        /// 附件类型：1 Excel，2 PDF（DB），3 两者
        /// </summary>
        public enum AttachmentEnum { NONE = 0, EXCEL = 1, DB = 2, BOTH = 3 }

        /// <summary>
        /// Device parameter sets used for the exports; the PDF export reads the first entry's
        /// DeviceProtocolMode, so the list must not be empty when a PDF is needed.
        /// </summary>
        public List<Parameters> listPar{get;set;}//仅一次有效的传递参数
        /// <summary>
        /// With GeneralOrSecurity true, a test mail carries only the subject and no attachments.
        /// </summary>
        public bool isTestEmail { get; set; }

        public string Smtp { get; set; } //邮箱的smtp服务地址

        public string SendAddress { get; set; }//发送邮件的邮箱

        public string SendPassword { get; set; }//发送邮箱的密码

        public string Topic { get; set; }//主题

        public bool ChkTime { get; set; }//备注时间

        public bool ChkInfo { get; set; }//备注信息

        /// <summary>
        /// Holds an AttachmentEnum value as an int: 1 Excel, 2 PDF, 3 both; any other value
        /// attaches nothing, and ExportReportExcel checks no flag for it.
        /// </summary>
        public int Attachment { get; set; }//附件类型

        public int Port { get; set; }//端口

        /// <summary>
        /// Any nonzero value turns SSL on through Convert.ToBoolean.
        /// </summary>
        public int Ssl { get; set; }//SSl 协议

        public string DateFormat { get; set; }//时间格式

        public string TimeFormat { get; set; } //日期格式

        public bool IsInitialized { get; set; } //是否设置过邮件参数

        private List<string> addressList = new List<string>();

        /// <summary>
        /// Created anew for the current parameterID on every emailAttachment call.
        /// </summary>
        private ExportReport usbExport; //导出类库

        /// <summary>
        /// Written by the export threads and read after they are joined; ExportReportExcel resets
        /// both before starting them.
        /// </summary>
        private bool exportExcel = false;//Excel导出成功标志

        private bool exportPdf = false; //Pdf导出成功标志

        public EmailReceivedAddress AddressList; //收件人列表的结构

        /// <summary>
        /// Only entries with Selected set receive mail; an empty list makes SendEmail refuse to
        /// send.
        /// </summary>
        public List<EmailReceivedAddress> ReceiverAddressList = new List<EmailReceivedAddress>();

        public int parameterID { get; set; }

        /// <summary>
        /// True from a validated SendEmail call until the completion callback or a failure clears
        /// it.
        /// </summary>
        public bool sending = false; //正在发送标志

        public Email(List<Parameters> deviceParameters, List<string> address)
        {
            // Stores the given list references as they are, so later changes made by the caller
            // show up here.
            listPar = deviceParameters;
            addressList = address;
        }

        public Email()
        {
            // Starts with an empty list, so listPar must be filled before any PDF export;
            // otherwise listPar[0] throws inside the export thread, the exception is swallowed and
            // the PDF flag stays false.
            this.listPar = new List<Parameters>();
        }

        public bool ExportReportExcel()//附件导出
        {
            try
            {
                // Creates the provisional folder if it is missing; an existing folder is passed to
                // DeleteFolder, which empties it only when it holds more than five files.
                if (!Directory.Exists(Appliance.StartupPath + "\\provisional"))
                { //检查是否有provisional文件夹，没有则新建
                    Directory.CreateDirectory(Appliance.StartupPath + "\\provisional");
                }
                else
                {
                    DeleteFolder(Appliance.StartupPath + "\\provisional");
                }
                // This Excel export runs synchronously for every attachment type, and the flag
                // reset below discards its result; only the exports started afterwards decide the
                // return value.
                emailAttachment(1,parameterID);
                exportPdf = false;
                exportExcel = false;
                if (Attachment == 1)
                {
                    // Each export runs on its own thread, which is joined at once; an exception in
                    // the thread is swallowed and leaves its flag false.
                    System.Threading.Thread thread1 = new System.Threading.Thread(() => { try { emailAttachment(1,parameterID); } catch (Exception) { } });
                    thread1.Start();
                    thread1.Join();//等待线程退出，确保导出成功
                }
                else if (Attachment == 2)
                {
                    System.Threading.Thread thread2 = new System.Threading.Thread(() => { try { emailAttachment(2,parameterID); } catch (Exception) { } });
                    thread2.Start();
                    thread2.Join();
                }
                else if (Attachment == 3)
                {
                    // For both attachments, the two exports run in parallel and both threads are
                    // joined before the method continues.
                    System.Threading.Thread thread1 = new System.Threading.Thread(() => { try { emailAttachment(1,parameterID); } catch (Exception) { } });
                    System.Threading.Thread thread2 = new System.Threading.Thread(() => { try { emailAttachment(2,parameterID); } catch (Exception) { } });
                    thread1.Start();
                    thread2.Start();
                    thread1.Join();
                    thread2.Join();
                }
                // The pause adds three seconds even when no export thread was started.
                System.Threading.Thread.Sleep(3000);//延时，主要确保导出PDF能够成功

                // Checks the result for each type: with Attachment 3, a successful Excel and a
                // failed PDF still return false; for any other value no flag is checked and the
                // method returns true.
                if (Attachment == 1)
                {
                    if (exportExcel == false)
                        return false;
                }
                else if (Attachment == 2)
                {
                    if (exportPdf == false)
                        return false;
                }
                else if (Attachment == 3)
                {
                    if ((exportPdf == false )|| (exportExcel == false))
                        return false;
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure while creating or clearing the folder also yields false.
                return false;
            }
        }

        //附件大于5个时，清空文件夹
        public void DeleteFolder(string dir)
        {
            // Counts only the files directly in dir; subfolders are not counted.
            int j = 0;
            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (File.Exists(d)) //文件
                {
                    j++;
                }
            }
            // With five files or fewer nothing is deleted; with six, every file and subfolder
            // entry is removed.
            if (j > 5)
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    if (File.Exists(d)) //文件
                    {
                        FileInfo fileInfo = new FileInfo(d);
                        // File.Delete throws on read-only files, so the attribute is reset first.
                        if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                            fileInfo.Attributes = FileAttributes.Normal;
                        File.Delete(d);
                    }
                    else //文件夹
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(d);
                        // A subfolder that contains files goes through the same rule, which
                        // deletes them only when it holds more than five; Directory.Delete without
                        // the recursive flag requires the folder to be empty.
                        if (directoryInfo.GetFiles().Length != 0)
                        {
                            DeleteFolder(directoryInfo.FullName);
                        }
                        Directory.Delete(d);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the single export chosen by a (1 Excel, 2 PDF) into the provisional folder, stamped
        /// with the current time in Default's format; other values do nothing.
        /// </summary>
        public void emailAttachment(object a,int parameterID)
        {
            usbExport = new ExportReport(parameterID);
            string currentDateTime = System.DateTime.Now.ToString(Default.DateTimeFormat, Default.FormatProvider);
            switch (Convert.ToInt32(a))
            {
                case 1:
                    exportExcel = usbExport.ExportExcel(listPar, Appliance.StartupPath + "\\provisional" + "\\Excel.xls", currentDateTime, Appliance.StartupPath + "\\tmp.bmp");
                    break;
                case 2:
                    // DeviceProtocolMode 0 selects ExportPdfSingleUsb and any other value
                    // ExportPdfSingleCom; both use face 1 of the same font collection file and the
                    // shared tmp.bmp image.
                    if (listPar[0].DeviceProtocolMode == 0)
                    {
                        exportPdf = usbExport.ExportPdfSingleUsb(listPar, Appliance.StartupPath + "\\provisional" + "\\Pdf.pdf", "C:\\WINDOWS\\FONTS\\SIMSUN.TTC,1", 5.5f,currentDateTime, Appliance.StartupPath + "\\tmp.bmp");
                    }
                    else
                    {
                        exportPdf = usbExport.ExportPdfSingleCom(listPar, Appliance.StartupPath + "\\provisional" + "\\Pdf.pdf", "C:\\WINDOWS\\FONTS\\SIMSUN.TTC,1", 5.5f, currentDateTime, Appliance.StartupPath + "\\tmp.bmp");
                    }
                    break;
            }
        }

        public bool SendEmail()
        {
            SmtpClient smtpClient = new SmtpClient();
            // Assigns the static mailMessage shared by all instances; the completion callback, or
            // the catch below, disposes whatever message it holds at that time.
            mailMessage = new MailMessage();
            mailMessage.Body = string.Empty; // Mono 的 MailMessage 没有正文时无法发送
            try
            {
                // Validation fails on an empty or null server, a null sender address or password,
                // or an empty receiver list; it reports the problem, leaves sending false and
                // returns false.
                if (Smtp == string.Empty || Smtp == null || SendAddress == null || SendPassword == null || this.ReceiverAddressList.Count == 0)
                {
                    this.sending = false;
                    Message.ShowInfo(T._("邮件设置不正确,请重新设置"), -1);
                    return false;
                }
                this.sending = true;
                smtpClient.Host = this.Smtp.Trim();  
                smtpClient.UseDefaultCredentials = false;
                // The address and password are trimmed before they are used as the login
                // credential.
                smtpClient.Credentials = new System.Net.NetworkCredential(this.SendAddress.Trim(), this.SendPassword.Trim());
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtpClient.EnableSsl = Convert.ToBoolean(this.Ssl);
                smtpClient.Port = this.Port;

                mailMessage.From = new MailAddress(this.SendAddress.Trim());
                // Only selected receivers are added; if none is selected, the message has no
                // recipient.
                foreach (EmailReceivedAddress address in ReceiverAddressList)
                {
                    if (address.Selected == true)
                    {
                        mailMessage.To.Add(address.Addreess);
                    }
                }
                // Normal mails use Topic as the subject and attach the provisional files for the
                // Attachment type, so ExportReportExcel must have run first; password mails send
                // bodyMessage under a fixed subject.
                if (GeneralOrSecurity)
                {
                    if (isTestEmail)
                    {
                        mailMessage.Subject = this.Topic.Trim();
                    }
                    else if (Attachment == 1)
                    {
                        mailMessage.Subject = this.Topic.Trim();
                        Attachment att = new Attachment(Appliance.StartupPath + "\\provisional" + "\\Excel.xls");
                        mailMessage.Attachments.Add(att);
                    }
                    else if (Attachment == 2)
                    {
                        mailMessage.Subject = this.Topic.Trim();
                        Attachment att = new Attachment(Appliance.StartupPath + "\\provisional" + "\\Pdf.pdf");
                        mailMessage.Attachments.Add(att);
                    }
                    else if (Attachment == 3)
                    {
                        mailMessage.Subject = this.Topic.Trim();
                        Attachment att = new Attachment(Appliance.StartupPath + "\\provisional" + "\\Excel.xls");
                        mailMessage.Attachments.Add(att);
                        att = new Attachment(Appliance.StartupPath + "\\provisional" + "\\Pdf.pdf");
                        mailMessage.Attachments.Add(att);
                    }
                }
                else //密码邮件
                {
                    mailMessage.Subject = "SecurityEmail";
                    mailMessage.Body = this.bodyMessage;
                }
                smtpClient.SendCompleted += new SendCompletedEventHandler(sendCompletedCallback);
                String userState = "message1";
                // The timeout is 200,000 ms, that is 200 s.
                smtpClient.Timeout = 200000;
                // SendAsync returns at once, and the real outcome arrives in
                // sendCompletedCallback; after a fixed 4 s wait the method returns true, which
                // only means that sending started.
                smtpClient.SendAsync(mailMessage, userState);
                System.Threading.Thread.Sleep(4000);
                return true;
            }
            catch (Exception)
            {
                // Errors raised before the send starts, such as an unreadable attachment file,
                // land here.
                sending = false;
                Message.ShowInfo(T._("邮件发送失败"), -1);
                if (mailMessage != null)
                {
                    mailMessage.Dispose();
                }
                return false;
            }
        }

        /// <summary>
        /// Fallback sender used by the completion callback: it builds a separate LumiSoft MIME
        /// message for each selected receiver and sends it, so each receiver gets an individual
        /// copy; showMsg controls whether success or failure is shown to the user.
        /// </summary>
        private bool _SendEmail(bool showMsg)
        {
            try
            {
                foreach (EmailReceivedAddress address in ReceiverAddressList)
                {
                    if (address.Selected == true)
                    {
                        //初始化信件消息
                        LumiSoft.Net.Mail.Mail_Message mailMessage = new LumiSoft.Net.Mail.Mail_Message();
                        // Mime
                        // 以下内容均采用标准MIME格式

                        mailMessage.MimeVersion = "1.0";
                        mailMessage.MessageID = LumiSoft.Net.MIME.MIME_Utils.CreateMessageID();
                        mailMessage.Date = DateTime.Now;
                        mailMessage.From = new LumiSoft.Net.Mail.Mail_t_MailboxList();
                        // The sender address serves as both the display name and the mailbox
                        // address.
                        mailMessage.From.Add(new LumiSoft.Net.Mail.Mail_t_Mailbox("" + this.SendAddress.Trim() + "", "" + this.SendAddress.Trim() + ""));
                        mailMessage.To = new LumiSoft.Net.Mail.Mail_t_AddressList();
                        mailMessage.To.Add(new LumiSoft.Net.Mail.Mail_t_Mailbox(address.Addreess, address.Addreess));

                        mailMessage.Subject = this.Topic.Trim();


                        // multipart/mixed
                        // multipart/mixed 混合模式
                        // 定义一级Entity
                        LumiSoft.Net.MIME.MIME_h_ContentType content_type_multipart_mixed = new LumiSoft.Net.MIME.MIME_h_ContentType(LumiSoft.Net.MIME.MIME_MediaTypes.Multipart.mixed);
                        // 设置Multipart分界离，随机产生一串字符，主要避免和Multipart内部内容冲突
                        content_type_multipart_mixed.Param_Boundary = Guid.NewGuid().ToString().Replace('-', '.');
                        // 定义一级Multipart Body
                        LumiSoft.Net.MIME.MIME_b_MultipartMixed multipart_mixed = new LumiSoft.Net.MIME.MIME_b_MultipartMixed(content_type_multipart_mixed);
                        // The structure is a multipart/mixed body holding a multipart/alternative
                        // part, with plain-text and HTML copies of bodyMessage, followed by any
                        // attachments.
                        mailMessage.Body = multipart_mixed;

                        // multipart/alternative
                        // multipart/alternative 文本混合模式
                        // 定义二级Entity（*主文本集* 纯文本 + HTML混合）
                        LumiSoft.Net.MIME.MIME_Entity entity_multipart_alternative = new LumiSoft.Net.MIME.MIME_Entity();
                        // 定义二级Multipart Entity
                        LumiSoft.Net.MIME.MIME_h_ContentType content_type_multipart_alternative = new LumiSoft.Net.MIME.MIME_h_ContentType(LumiSoft.Net.MIME.MIME_MediaTypes.Multipart.alternative);
                        // 设置Multipart分界离，随机产生一串字符，主要避免和Multipart内部内容冲突
                        content_type_multipart_alternative.Param_Boundary = Guid.NewGuid().ToString().Replace('-', '.');
                        // 定义二级Multipart Body
                        LumiSoft.Net.MIME.MIME_b_MultipartAlternative multipart_alternative = new LumiSoft.Net.MIME.MIME_b_MultipartAlternative(content_type_multipart_alternative);
                        entity_multipart_alternative.Body = multipart_alternative;
                        multipart_mixed.BodyParts.Add(entity_multipart_alternative);

                        // text/plain
                        // 定义三级Entity text/plain 纯文本格式 【邮件内容】
                        LumiSoft.Net.MIME.MIME_Entity entity_text_plain = new LumiSoft.Net.MIME.MIME_Entity();
                        LumiSoft.Net.MIME.MIME_b_Text text_plain = new LumiSoft.Net.MIME.MIME_b_Text(LumiSoft.Net.MIME.MIME_MediaTypes.Text.plain);
                        entity_text_plain.Body = text_plain;
                        // 给定Body内容，并且编码（确定编码格式，以免在邮件发送传输过程中出现乱码）
                        text_plain.SetText(LumiSoft.Net.MIME.MIME_TransferEncodings.QuotedPrintable, Encoding.UTF8, bodyMessage);
                        multipart_alternative.BodyParts.Add(entity_text_plain);


                        // text/html
                        // 定义三级Entity text/html 纯HTML格式文档 【HTML格式邮件内容】
                        string str_body = bodyMessage;
                        LumiSoft.Net.MIME.MIME_Entity entity_text_html = new LumiSoft.Net.MIME.MIME_Entity();
                        LumiSoft.Net.MIME.MIME_b_Text text_html = new LumiSoft.Net.MIME.MIME_b_Text(LumiSoft.Net.MIME.MIME_MediaTypes.Text.html);
                        entity_text_html.Body = text_html;
                        // 给定Body内容，并且编码（确定编码格式，以免在邮件发送传输过程中出现乱码）
                        text_html.SetText(LumiSoft.Net.MIME.MIME_TransferEncodings.QuotedPrintable, Encoding.UTF8, str_body);
                        multipart_alternative.BodyParts.Add(entity_text_html);

                        #region 添加附件
                        // 附件类型有多种
                        if (GeneralOrSecurity)
                        {
                            if (!isTestEmail)
                            {
                                if (Attachment == 1)
                                {
                                    multipart_mixed.BodyParts.Add(LumiSoft.Net.MIME.MIME_Message.CreateAttachment(Appliance.StartupPath + "\\provisional" + "\\Excel.xls"));
                                }
                                else if (Attachment == 2)
                                {
                                    multipart_mixed.BodyParts.Add(LumiSoft.Net.MIME.MIME_Message.CreateAttachment(Appliance.StartupPath + "\\provisional" + "\\Pdf.pdf"));
                                }
                                else if (Attachment == 3)
                                {
                                    multipart_mixed.BodyParts.Add(LumiSoft.Net.MIME.MIME_Message.CreateAttachment(Appliance.StartupPath + "\\provisional" + "\\Excel.xls"));
                                    multipart_mixed.BodyParts.Add(LumiSoft.Net.MIME.MIME_Message.CreateAttachment(Appliance.StartupPath + "\\provisional" + "\\Pdf.pdf"));
                                }
                            }
                        }
                        else //密码邮件
                        {
                            mailMessage.Subject = "SecurityEmail";
                        }
                        #endregion
                        bool sendStatus = false;
                        // Up to three attempts with 500 ms pauses: if the first try fails and the
                        // second succeeds, the loop stops; a third failure rethrows to the outer
                        // catch, so receivers already handled keep their mail while the method
                        // returns false.
                        for (int i = 0; i < 3; i++)
                        {
                            if (sendStatus)
                                break;
                            try
                            {
                                LumiSoft.Net.SMTP.Client.SMTP_Client.QuickSend(mailMessage);
                                sendStatus = true;
                            }
                            catch (Exception)
                            {
                                if (i == 2)
                                    throw;
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                        GC.Collect();
                    }
                }

                if (showMsg)
                {
                    Message.ShowInfo(T._("邮件发送成功"), -1);
                }
                return true;
            }
            catch (Exception)
            {
                if (showMsg)
                {
                    Message.ShowInfo(T._("邮件发送失败"), -1);
                }
                return false;
            }
        }
        /// <summary>
        /// Selects normal mail (true) or password mail (false) for both send paths.
        /// </summary>
        public bool GeneralOrSecurity; //true为普通发送,false为密码发送
        /// <summary>
        /// Also used as the plain-text and HTML body of every fallback message, including normal
        /// mails.
        /// </summary>
        public string bodyMessage; //密码邮件的内容
       
        /// <summary>
        /// Static, so shared by every Email instance; SendEmail assigns it, and the callback or
        /// SendEmail's catch disposes it.
        /// </summary>
        private static MailMessage mailMessage = null;
        /// <summary>
        /// Handles the SmtpClient completion: it disposes the message, then on error retries
        /// through _SendEmail without that method's own messages, and clears sending only after the
        /// retry ends. Success and failure are shown only for normal mails; password mails report
        /// nothing here.
        /// </summary>
        public void sendCompletedCallback(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            String token = (string)e.UserState;
            if (mailMessage != null)
            {
                mailMessage.Dispose();
            }
            if (e.Error != null)
            {
                bool result = _SendEmail(false);
                this.sending = false;
                if (result == true)
                {
                    if (GeneralOrSecurity)
                    Message.ShowInfo(T._("邮件发送成功"), -1);
                    GC.Collect();
                }
                else
                {
                    if (GeneralOrSecurity)
                    Message.ShowInfo(T._("邮件发送失败"), -1);
                }
            }
            else
            {
                this.sending = false;
                if (GeneralOrSecurity)
                Message.ShowInfo(T._("邮件发送成功"), -1);
                GC.Collect();
            }
        }
    }

    /// <summary>
    /// One recipient entry: Addreess is the mail address, and Selected decides whether mail is sent
    /// to it.
    /// </summary>
    [Serializable]
    public class EmailReceivedAddress
    {
        public string Addreess { get; set; }
        public bool Selected { get; set; }
    }
}
