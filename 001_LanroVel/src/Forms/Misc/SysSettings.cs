/*
 * Runs a tabbed settings dialog for general display options, outgoing email, a cloud upload
 * platform, cloud server settings and an FDA module switch. The Load handler fills every tab from
 * stored configuration and from Consts, and btnSave_Click then saves only the tab that is
 * currently selected, by checking the tab's Name. The em field holds the single Email object that
 * the save, test-send, add-recipient and delete-recipient handlers all change in place. Several
 * save paths end by asking for an application restart, and they set
 * Consts.Default.ExitAppNoConfirm before calling Application.Restart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanroVel.Utils;
using System.Text.RegularExpressions;
using LanroVel.Conf;
using LanroVel.Forms;
using Belsavia.UI.WinForm;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace LanroVel.Forms.Misc
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public partial class SysSettings : Form
    {
        /// <summary>
        /// Obtained once per form instance and used by the email save and the recipient delete
        /// handlers to write the "GeneralEmail" config entry.
        /// </summary>
        Db db = Db.GetDb();
        /// <summary>
        /// Email settings being edited; the constructor replaces it with a non-null argument, and
        /// handlers change this one object rather than building new ones.
        /// </summary>
        Email em = new Email();
        bool fdaModule = false;

        /// <summary>
        /// 关闭整个应用程序事件即重启
        /// </summary>
        public event Action CloseApp;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="email"></param>
        public SysSettings(Email email)
        {
            InitializeComponent();
            this.Icon = Consts.Segment.Icon;
            // A null argument keeps the Email created by the field initializer, so em is never
            // null when the Load handler passes it to loadEmailConf.
            if (email != null) em = email;
        }

        /// <summary>
        /// Each branch matches one tab Name, so at most one save path runs per click. The email,
        /// general and upload paths fall through to the tab check below and return there, so the
        /// cloud-setting code runs only for "tabpCloudSetting".
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //验证邮箱地址
            if (tabcSettings.SelectedTab.Name == "tabpEmail")
            {
                saveEmailConf();
            }
            if (tabcSettings.SelectedTab.Name == "tabpGeneral")
            {
                saveGeneralConf();
            }
            //云平台参数配置
            if (Consts.Public.EnableUploadCloud)
            {
                // The "uploadSet" tab is detached in loadLang when uploading is disabled, so this
                // guard and the tab's presence agree.
                if (tabcSettings.SelectedTab.Name == "uploadSet")
                {
                    // An invalid IP leaves the form open without saving anything.
                    if (!Consts.Public.IsIPAddress(txtID.Text.Trim()))
                    {
                        MessageBox.Show("请输入正确的IP地址：(0-255).(0-255).(0-255).(0-255)");
                        return;
                    }
                    saveUploadConf();
                }
            }

            //云设置只在云设置页保存，保存后关闭
            if (tabcSettings.SelectedTab.Name != "tabpCloudSetting")
            {
                return;
            }

            // Starts from defaults and overwrites the edited fields. UploadMode 1 means automatic
            // and 0 manual, which is how LoadCloudSettings reads it back.
            CloudSetting conf = CloudSetting.Default();
            conf.Address = cbxServerAddress.Text;
            conf.Port = (int)numUpDownServerPort.Value;
            conf.UploadMode = rbtnAutoUpload.Checked ? 1 : 0;
            conf.ManualSetServer = chkManualSetServer.Checked ? 1 : 0;
            conf.UploadRemind = chkUploadRemind.Checked;
            // Assigned before the save is attempted, so it takes the new port whatever the save
            // result.
            icold2.Public.RemoteServerPort = conf.Port;

            var result = Db.SaveCloudSettingConf(conf);
            if (result)
            {
                if (tabcSettings.SelectedTab.Name == "tabpCloudSetting")
                {
                    Utils.Message.ShowInfo(T._("保存云设置成功"));
                }

                // The dialog closes only on success; on failure it stays open so the user can
                // retry.
                Close();
            }
            else
            {
                Utils.Message.ShowError(T._("保存云设置失败"));
            }

            // Runs after both branches, so the in-memory cloud setting takes conf even when the
            // save reported failure.
            Consts.Default.CloudSetting = conf;
        }

        /// <summary>
        /// 保存通用配置
        /// </summary>
        private void saveGeneralConf()
        {
            // The language is stored as the code that GetLanguageCode maps from the displayed
            // name, not as the display text.
            var gen = new General
            {
                UILanguage = Consts.Default.GetLanguageCode(cbxLanguages.Text),
                DateFormat = cbxDateFormat.Text,
                TimeFormat = cbxTimeFormat.Text,
            };

            // Success and failure are both logged under the same action; the restart prompt below
            // is shown in either case.
            var result = Db.SaveGeneralConf(gen);
            if (result)
            {
                logger.Info(Actions.CHANGE_SYSTEM_OPTINOS, T._("修改了系统设置"));
            }
            else
            {
                logger.Info(Actions.CHANGE_SYSTEM_OPTINOS, T._("修改系统设置失败"));
            }

            DialogResult mbResult = Utils.Message.ShowWarningQuestion(T._("必须重启以使新的设置生效，是否立即重启"));
            if (mbResult == System.Windows.Forms.DialogResult.Yes)
            {
                // Set before restarting so the exit path skips its own confirmation.
                Consts.Default.ExitAppNoConfirm = true;
                Application.Restart();
                Appliance.Exit(); //新程序已启动，结束本程序（窗体已释放，不再往下执行）
            }

            // Reached only when the user declines the restart, so the chosen date and time formats
            // take effect in this process right away.
            Consts.Default.DateType = cbxDateFormat.Text;
            Consts.Default.TimeType = cbxTimeFormat.Text;
            Consts.Default.ResetDateTimeFormat();
        }

        private void saveUploadConf()
        {
            // Every value is trimmed, and the port stays a string here, unlike the numeric port of
            // the cloud settings tab.
            var uploadConf = new UploadConf
            {
                IPAdd = txtID.Text.Trim(),
                Port = txtPort.Text.Trim(),
                UserName = txtUser.Text.Trim(),
                Password = txtCloudPassword.Text.Trim(),
                AutoUpload = rbAutoUpload.Checked,
                DefaultUser = cbDefault.Checked
            };
            var result = Db.SaveUploadConf(uploadConf);
            if (result)
            {
                logger.Info(Actions.CHANGE_SECURITY_POLICY, T._("云平台参数配置成功"));
                Utils.Message.ShowInfo(T._("云平台参数配置成功"));
            }
            else
            {
                logger.Info(Actions.CHANGE_SECURITY_POLICY, T._("云平台参数配置失败"));
                Utils.Message.ShowError(T._("云平台参数配置失败"));
            }

           // The login runs on a separate started task that is not awaited, so the restart prompt
           // appears without waiting for it; the URL uses the IP field as its host.
           Task task = new Task(() => {
                HttpHelper.LoginCloud($"https://{txtID.Text.Trim()}/apiLoginAction.do", txtUser.Text.Trim(), txtCloudPassword.Text.Trim());
                });
            task.Start();
            DialogResult mbResult = Utils.Message.ShowWarningQuestion(T._("必须重启以使新的设置生效，是否立即重启"));
            // Unlike saveGeneralConf, no Appliance.Exit follows the restart, and control returns
            // to btnSave_Click, which then returns at its tab check.
            if (mbResult == DialogResult.Yes)
            {
                Consts.Default.ExitAppNoConfirm = true;
                Application.Restart();
            }

        }

        /// <summary>
        /// 保存邮箱参数
        /// </summary>
        private void saveEmailConf()
        {
            // Any exception, such as the FormatException from Convert.ToInt32 on a non-numeric
            // port, ends in the generic failure message and leaves the form open.
            try
            {
                // Uses non-short-circuit | so all four fields are evaluated; if any is blank,
                // focus goes to the SMTP box whichever field was empty.
                if (txtSmtp.Text.Trim() == "" | txtSendAddress.Text.Trim() == "" | txtEmailPassword.Text.Trim() == "" | txt_Port.Text.Trim() == "")
                {
                    Utils.Message.ShowError(T._("邮箱参数不完整"));
                    txtSmtp.Focus();
                    return;
                }
                if (txtEmailPassword.Text.Trim() == string.Empty)
                {
                    Utils.Message.ShowInfo(T._("邮箱密码不可为空"));
                    txtEmailPassword.Focus();
                    return;
                }

                if (txtSendAddress.Text.Trim() != string.Empty)
                {
                    if (!Regex.IsMatch(txtSendAddress.Text.Trim(), @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
                    {
                        Utils.Message.ShowInfo(T._("邮箱地址错误"));
                        txtSendAddress.Focus();
                        return;
                    }
                }

                // 根据接收人的选中状态设置是否发送邮件
                var EmailCheckedCount = 0;
                // The check marks in the recipient list mean "send to", so the count of checked
                // items is the number of active recipients.
                for (int i = 0; i < clst_ReceiveAdd.Items.Count; i++)
                {
                    if (clst_ReceiveAdd.GetItemChecked(i))
                    {
                        EmailCheckedCount++;
                    }
                }

                // One to three recipients are allowed; for example, 4 checked items are rejected
                // here and 0 are rejected just below.
                if (EmailCheckedCount > 3)
                {
                    Utils.Message.ShowInfo(T._("最多可选中 3 个收件人"));
                    return;
                }

                if (EmailCheckedCount == 0)
                {
                    Utils.Message.ShowInfo(T._("收件人不可为空"));
                    return;
                }

                em.Smtp = txtSmtp.Text.Trim();
                em.SendAddress = txtSendAddress.Text.Trim();
                em.SendPassword = txtEmailPassword.Text.Trim();
                em.Topic = txt_Topic.Text.Trim();
                // Throws for non-numeric text, which the catch block handles.
                em.Port = Convert.ToInt32(txt_Port.Text.Trim());
                em.isTestEmail = false;
                if (chk_SSL.Checked) em.Ssl = 1; else em.Ssl = 0;

                // 处理邮件附件状态,DB,excel,都选  || 选中DB || 选择excel || 都不选
                // 都选
                if (chk_Excel.Checked && chk_Pdf.Checked) em.Attachment = (int)Email.AttachmentEnum.BOTH;
                // 选中DB
                else if (!chk_Excel.Checked && chk_Pdf.Checked) em.Attachment = (int)Email.AttachmentEnum.DB;
                // 选择excel
                else if (chk_Excel.Checked && !chk_Pdf.Checked) em.Attachment = (int)Email.AttachmentEnum.EXCEL;
                // 都不选
                else em.Attachment = (int)Email.AttachmentEnum.NONE;

                // Every listed address is kept, including unchecked ones, with its Selected flag,
                // so unchecked recipients survive a reload.
                em.ReceiverAddressList.Clear();
                for (int i = 0; i < clst_ReceiveAdd.Items.Count; i++)
                {
                    EmailReceivedAddress Received = new EmailReceivedAddress();
                    Received.Addreess = clst_ReceiveAdd.Items[i].ToString();
                    Received.Selected = clst_ReceiveAdd.GetItemChecked(i);
                    em.ReceiverAddressList.Add(Received);
                }

                // The whole em object, including the list just rebuilt, is serialized as JSON
                // under the key "GeneralEmail".
                var result = db.SaveConfig("GeneralEmail", JsonConvert.SerializeObject(em));
                if (result)
                {
                    logger.Info(Actions.CHANGE_SECURITY_POLICY, T._("邮箱保存成功"));
                    Utils.Message.ShowInfo(T._("邮箱保存成功"));
                    // Stores a reference to em, so later changes to em through this form also show
                    // in Consts.Public.generalEmail.
                    Consts.Public.generalEmail = em;
                }
                else
                {
                    logger.Info(Actions.CHANGE_SECURITY_POLICY, T._("邮箱保存失败"));
                    Utils.Message.ShowError(T._("邮箱保存失败"));
                }

                // Closes after the save attempt whether it succeeded or not; only the validation
                // returns above keep the form open.
                Close();
            }
            catch (System.Exception)
            {
                Utils.Message.ShowInfo(T._("失败"));
            }
        }

        /// <summary>
        /// Sends a test email built from the current fields without saving them. The validation
        /// chain reports only the first missing item. Fields are not trimmed here, and only the
        /// lower bound on checked recipients is enforced, not the limit of three.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Marked as a test before sending; saveEmailConf sets it back to false, so em keeps
            // this flag until the next save.
            em.isTestEmail = true;
            if (txtSmtp.Text.Trim() == string.Empty)
            {
                Utils.Message.ShowInfo(T._("请填写发件人邮箱的 SMTP 服务器地址（例：新浪（smtp.sina.com)），并确保您的邮箱已经开启了 SMTP 服务"));
                txtSmtp.Focus();
            }
            else if (txtSendAddress.Text.Trim() == string.Empty)
            {
                Utils.Message.ShowInfo(T._("发送地址不能为空"));
                txtSendAddress.Focus();
            }
            else if (txtEmailPassword.Text.Trim() == string.Empty)
            {
                Utils.Message.ShowInfo(T._("邮箱密码"));
                txtEmailPassword.Focus();
            }
            else if (clst_ReceiveAdd.CheckedItems.Count == 0)
            {
                Utils.Message.ShowInfo(T._("请添加收件人邮箱"));
            }
            else
            {
                em.Smtp = txtSmtp.Text;
                em.SendAddress = txtSendAddress.Text;
                em.SendPassword = txtEmailPassword.Text;
                em.Topic = txt_Topic.Text;
                em.Port = Convert.ToInt32(txt_Port.Text);
                // Convert.ToInt32 on a bool gives 1 for checked and 0 otherwise, matching the
                // explicit 1/0 used in saveEmailConf.
                em.Ssl = Convert.ToInt32(chk_SSL.Checked);
                // Rebuilt so that SendEmail sees the current list and check states rather than
                // those from the last load.
                em.ReceiverAddressList.Clear();
                for (var i = 0; i < clst_ReceiveAdd.Items.Count; i++)
                {
                    var Address = new EmailReceivedAddress();
                    Address.Addreess = clst_ReceiveAdd.Items[i].ToString();
                    Address.Selected = clst_ReceiveAdd.GetItemChecked(i);
                    em.ReceiverAddressList.Add(Address);
                }


                // 处理邮件附件状态,none,excel,pdf,都选  || 选中DB || 选择excel || 都不选
                // 都选
                if (chk_Excel.Checked && chk_Pdf.Checked) em.Attachment = (int)Email.AttachmentEnum.BOTH;
                // 选中DB
                else if (!chk_Excel.Checked && chk_Pdf.Checked) em.Attachment = (int)Email.AttachmentEnum.DB;
                // 选择excel
                else if (chk_Excel.Checked && !chk_Pdf.Checked) em.Attachment = (int)Email.AttachmentEnum.EXCEL;
                // 都不选
                else em.Attachment = (int)Email.AttachmentEnum.NONE;

                em.bodyMessage = string.Empty;
                em.GeneralOrSecurity = true;
                em.SendEmail();
            }
        }

        /// <summary>
        /// Prompts repeatedly until it gets a well-formed, non-duplicate address or the input
        /// equals the default text "Null", which ends without adding. Blank input, malformed input
        /// and exact (case-sensitive) duplicates all show a message and prompt again.
        /// </summary>
        private void pic_ADD_Click(object sender, EventArgs e)
        {
            string Address = null;
            while (true)
            {
                Address = InputBox.Input(T._("提示"), T._("请输入邮箱地址"), "Null").Trim();
                if (Address == string.Empty)
                {
                    Utils.Message.ShowInfo(T._("邮箱地址错误"));
                    continue;
                }
                else if (Address == "Null") return;

                if (Regex.IsMatch(Address, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
                {
                    var exists = false;
                    for (int i = 0; i <= clst_ReceiveAdd.Items.Count - 1; i++)
                    {
                        if (clst_ReceiveAdd.Items[i].ToString() == Address)
                        {
                            Utils.Message.ShowInfo(T._("名称已存在，请重新输入"));
                            exists = true;
                            break;
                        }
                    }
                    if (!exists) break;
                }
                else
                {
                    Utils.Message.ShowInfo(T._("邮箱地址错误"));
                }
            }
            // Added unchecked; em and the stored config are not updated until the next save or
            // delete.
            clst_ReceiveAdd.Items.Add(Address);
        }

        /// <summary>
        /// Deletes the checked addresses, which are the same marks that select recipients. Unlike
        /// adding, it saves the remaining list immediately.
        /// </summary>
        private void pic_Delete_Click(object sender, EventArgs e)
        {
            if (clst_ReceiveAdd.CheckedItems.Count == 0)
            {
                Utils.Message.ShowInfo(T._("请选择您要删除的邮箱"));
            }
            else if (Utils.Message.ShowConfirm(T._("您确定要删除吗")) == System.Windows.Forms.DialogResult.OK)
            {
                // Walks backward because each Remove shrinks CheckedItems; going forward would
                // skip the item that moves into the removed slot.
                for (var i = clst_ReceiveAdd.CheckedItems.Count - 1; i >= 0; i--)
                {
                    clst_ReceiveAdd.Items.Remove(clst_ReceiveAdd.CheckedItems[i]);
                }
                em.ReceiverAddressList.Clear();
                for (var i = 0; i < clst_ReceiveAdd.Items.Count; i++)
                {
                    var Address = new EmailReceivedAddress();
                    Address.Addreess = clst_ReceiveAdd.Items[i].ToString();
                    Address.Selected = clst_ReceiveAdd.GetItemChecked(i);
                    em.ReceiverAddressList.Add(Address);
                }

                // Consts.Public.generalEmail changes only if this save succeeds; the list box
                // keeps the deletions either way.
                var result = db.SaveConfig("GeneralEmail", JsonConvert.SerializeObject(em));
                if (result)
                {
                    Consts.Public.generalEmail = em;
                }
            }
        }

        /// <summary>
        /// loadLang runs first so that the upload tab is attached or detached and captions are set
        /// before the data loaders fill controls; LoadCloudSettings runs last.
        /// </summary>
        private void SysSettings_Load(object sender, EventArgs e)
        {

            loadLang();
            loadFDASummary();
            loadEmailConf(em);
            init();
            LoadCloudSettings();
        }

        /// <summary>
        /// Initialized at construction, before Load, and used as the two fixed entries of the
        /// server address combo.
        /// </summary>
        string cnPlatformDisplay = T._("中文平台");
        string enPlatformDisplay = T._("英文平台");
        /// <summary>
        /// Applies hard-coded defaults first and then overwrites them with the stored cloud
        /// settings.
        /// </summary>
        private void LoadCloudSettings()
        {
            cbxServerAddress.Items.Clear();

            cbxServerAddress.Items.Add(cnPlatformDisplay);
            cbxServerAddress.Items.Add(enPlatformDisplay);
            numUpDownServerPort.Value = 80;
            rbtnAutoUpload.Checked = true;
            chkUploadRemind.Checked = true;
            var conf = Db.ReadCloudSettingConf();

            // 当前的国内外平台设置
            cbxServerAddress.SelectedIndex = 0;
            lblSelServer.Text = "https://www.cloud-intl.example";

            // 端口
            numUpDownServerPort.Value = conf.Port;

            // 手动设置的服务器
            chkManualSetServer.Checked = conf.ManualSetServer == 1;
            if (conf.ManualSetServer == 1)
            {
                // A manual address replaces the combo text, which again clears lblSelServer
                // through TextChanged.
                cbxServerAddress.Text = conf.Address;
            }

            // 上传方式
            if (conf.UploadMode == 1)
            {
                rbtnAutoUpload.Checked = true;
            }
            else
            {
                rbtnManualUpload.Checked = true;
            }

            // 上传提醒
            chkUploadRemind.Checked = conf.UploadRemind;

            // Manual upload mode forces the reminder off, the same rule that
            // rbtnManualUpload_Click applies.
            if (conf.UploadMode == 0)
            {
                chkUploadRemind.Checked = false;
            }
        }

        /// <summary>
        /// 初始化 FDA 相关界面
        /// </summary>
        private void loadFDASummary()
        {
            rtxtFDA.Text = T._("FDA_DESCRIPTION");
        }

        /// <summary>
        /// Fills the general and upload-platform tabs from the stored general config, Consts
        /// defaults and Consts.Public.uploadConf.
        /// </summary>
        private void init()
        {
            var gen = Db.ReadGeneralConf();

            cbxDateFormat.Items.Clear();
            cbxDateFormat.Items.AddRange(Consts.Default.AvailableDateFormats);

            cbxTimeFormat.Items.Clear();
            cbxTimeFormat.Items.AddRange(Consts.Default.AvailableTimeFormats);

            //加载日期时间格式
            if (cbxDateFormat.Items.Contains(gen.DateFormat))
            {
                cbxDateFormat.Text = gen.DateFormat;
            }
            else
            {
                cbxDateFormat.Text = Consts.Default.DateType;
            }

            if (cbxTimeFormat.Items.Contains(gen.TimeFormat))
            {
                cbxTimeFormat.Text = gen.TimeFormat;
            }
            else
            {
                cbxTimeFormat.Text = Consts.Default.TimeType;
            }

            // The preview uses the Consts format types, not the combo text; tmrClock_Tick switches
            // to the combo values on its first tick.
            var now = System.DateTime.Now;
            lblDate.Text = now.ToString(Consts.Default.DateType);
            lblTime.Text = now.ToString(Consts.Default.TimeType);

            chkDeployFDAModule.Checked = Consts.Public.EnableFDAModule;
            // Once the module is enabled the box cannot be cleared, since enabling is one-way (see
            // chkDeployFDAModule_Click).
            chkDeployFDAModule.Enabled = !Consts.Public.EnableFDAModule;
            btnConfigFDA.Enabled = chkDeployFDAModule.Checked;

            // Only the Belsavia segment offers the language list; any other segment is fixed to
            // "Chinese".
            if (Consts.Segment.Type == Consts.SegmentType.Belsavia)
            {
                foreach (var lang in Consts.Default.AvailableLanguages)
                {
                    cbxLanguages.Items.Add(lang.Value);
                    if (lang.Key == T.CurrLang)
                    {
                        cbxLanguages.Text = lang.Value;
                    }

                }
            }
            else
            {
                cbxLanguages.Items.Add("Chinese");
                cbxLanguages.Text = "Chinese";
            }



            //上传数据到我们的网站云平台配置
            txtID.Text = Consts.Public.uploadConf.IPAdd;
            txtPort.Text = Consts.Public.uploadConf.Port;
            txtUser.Text = Consts.Public.uploadConf.UserName;
            txtCloudPassword.Text = Consts.Public.uploadConf.Password;
            if (Consts.Public.uploadConf.AutoUpload)
            {
                rbAutoUpload.Checked = true;
            }
            else
            {
                rbManualUpload.Checked = true;
            }
            if (Consts.Public.uploadConf.DefaultUser)
            {
                cbDefault.Checked = true;
            }
            else
            {
                cbDefault.Checked = false;
            }

        }

        /// <summary>
        /// True only when the combo text matches a known language whose key differs from
        /// T.CurrLang; unknown text returns false.
        /// </summary>
        private bool isLanguageChanged()
        {
            foreach (var lang in Consts.Default.AvailableLanguages)
            {
                if (cbxLanguages.Text == lang.Value && lang.Key != T.CurrLang)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the email tab from the given settings; a null argument sets only the default port
        /// "25".
        /// </summary>
        private void loadEmailConf(Email em)
        {
            if (em == null)
            {
                txt_Port.Text = "25";
            }
            else
            {
                txtSmtp.Text = em.Smtp;
                txtSendAddress.Text = em.SendAddress;
                txtEmailPassword.Text = em.SendPassword;
                txt_Topic.Text = em.Topic;
                // A port of 0 is shown as "25".
                txt_Port.Text = em.Port == 0 ? "25" : em.Port.ToString();
                // Any non-zero Ssl value checks the box.
                chk_SSL.Checked = Convert.ToBoolean(em.Ssl == 0 ? 0 : 1);

                switch (em.Attachment)
                {
                    case (int)Email.AttachmentEnum.NONE:
                        chk_Excel.Checked = false;
                        chk_Pdf.Checked = false;
                        break;
                    case (int)Email.AttachmentEnum.EXCEL:
                        chk_Excel.Checked = true;
                        chk_Pdf.Checked = false;
                        break;
                    case (int)Email.AttachmentEnum.DB:
                        chk_Excel.Checked = false;
                        chk_Pdf.Checked = true;
                        break;
                    // BOTH and any unrecognized value both check both boxes.
                    default:
                        chk_Excel.Checked = true;
                        chk_Pdf.Checked = true;
                        break;
                }

                clst_ReceiveAdd.Items.Clear();

                foreach (var address in em.ReceiverAddressList)
                {
                    // Each address is restored with its saved check state, which saveEmailConf
                    // treats as the recipient selection.
                    clst_ReceiveAdd.Items.Add(address.Addreess, address.Selected);

                }
            }
        }

        /// <summary>
        /// 汉化
        /// </summary>
        private void loadLang()
        {

            Text = T._("系统设置");
            TextBox6.Text = T._("请填写发件人邮箱的 SMTP 服务器地址（例：新浪（smtp.sina.com)），并确保您的邮箱已经开启了 SMTP 服务");
            lb_sendEmail.Text = T._("发件人邮箱");
            lb_passowrd.Text = T._("邮箱密码");
            grpReceive.Text = T._("收件人邮箱");
            lb_topic.Text = T._("邮件主题");
            lb_Port.Text = T._("端口");
            lb_attachment.Text = T._("附件");

            btnSave.Text = T._("保存");
            btnTest.Text = T._("测试邮件");
            btnCancel.Text = T._("取消");

            lblDateFormat.Text = T._("日期格式：");
            lblTimeFormat.Text = T._("时间格式：");
            lblLanguage.Text = T._("系统语言：");

            tabcSettings.TabPages[0].Text = T._("基本设置");
            tabcSettings.TabPages[1].Text = T._("邮箱设置");

            lblDateExample.Text = T._("示例");
            lblTimeExample.Text = T._("示例");

            lb_password.Text = T._("密码");
            tabpFDA.Text = T._("FDA 21 CFR Part 11 模块");
            chkDeployFDAModule.Text = T._("启用 FDA 21 CFR Part 11 模块");
            btnConfigFDA.Text = T._("配置 FDA 21 CFR Part 11 模块");

            //上传数据到云平台参数设定
            uploadSet.Text = T._("云平台配置");
            lb_IP.Text = T._("IP地址");
            lb_Prot.Text = T._("端口");
            lb_name.Text = T._("用户名");
            lb_passowrd.Text = T._("密码");
            // Assigning Parent null removes the tab from the TabControl, so btnSave_Click cannot
            // see "uploadSet" when uploading is disabled.
            if (Consts.Public.EnableUploadCloud)
            {
                tabcSettings.TabPages["uploadSet"].Parent = tabcSettings;
            }
            else
            {
                tabcSettings.TabPages["uploadSet"].Parent = null;
            }

            // Font appliance
            this.Font = Consts.Default.EnFont;
            tabcSettings.Font = Consts.Default.EnFont;
            //通用设置字体
            lblDateFormat.Font = Consts.Default.EnFont;
            cbxDateFormat.Font = Consts.Default.EnFont;
            lblDateExample.Font = Consts.Default.EnFont;
            lblDate.Font = Consts.Default.EnFont;
            lblTimeFormat.Font = Consts.Default.EnFont;
            lblTimeExample.Font = Consts.Default.EnFont;
            lblTime.Font = Consts.Default.EnFont;
            btnZipDb.Font = Consts.Default.EnFont;
            btnSave.Font = Consts.Default.EnFont;
            btnCancel.Font = Consts.Default.EnFont;
            //邮箱字体
            lb_SMTP.Font = Consts.Default.EnFont;
            txtSmtp.Font = Consts.Default.EnFont;
            TextBox6.Font = Consts.Default.EnFont;
            lb_sendEmail.Font = Consts.Default.EnFont;
            txtSendAddress.Font = Consts.Default.EnFont;
            lb_passowrd.Font = Consts.Default.EnFont;
            txtEmailPassword.Font = Consts.Default.EnFont;
            lb_topic.Font = Consts.Default.EnFont;
            txt_Topic.Font = Consts.Default.EnFont;
            lb_Port.Font = Consts.Default.EnFont;
            txt_Port.Font = Consts.Default.EnFont;
            label2.Font = Consts.Default.EnFont;
            lb_attachment.Font = Consts.Default.EnFont;
            chk_Excel.Font = Consts.Default.EnFont;
            chk_Pdf.Font = Consts.Default.EnFont;

            clst_ReceiveAdd.Font = Consts.Default.EnFont;
            //云平台字体设定
            btnTest.Font = Consts.Default.EnFont;
            btnSave.Font = Consts.Default.EnFont;
            btnCancel.Font = Consts.Default.EnFont;
            lb_IP.Font = Consts.Default.EnFont;
            lb_Prot.Font = Consts.Default.EnFont;
            lb_name.Font = Consts.Default.EnFont;
            lb_passowrd.Font = Consts.Default.EnFont;

            //*****************************************
            //云设置界面
            //*****************************************

            this.tabpCloudSetting.Text = T._("云设置");

            this.gboxServerInfo.Text = T._("云设置");

            this.lblServerAddress.Text = T._("服务器地址：");

            this.lblServerPort.Text = T._("服务器端口：");

            this.chkManualSetServer.Text = T._("手动设置服务器");

            this.gboxCloudUpload.Text = T._("上传方式");

            this.rbtnAutoUpload.Text = T._("自动上传");

            this.rbtnManualUpload.Text = T._("手动上传");

            this.chkUploadRemind.Text = T._("上传提醒");

        }

        /// <summary>
        /// The preview clock ticks only while the dialog is visible.
        /// </summary>
        private void SysSettings_VisibleChanged(object sender, EventArgs e)
        {
            tmrClock.Enabled = this.Visible;
        }

        private void tmrClock_Tick(object sender, EventArgs e)
        {
            var date = System.DateTime.Now;
            // Uses the combo text, so the preview follows an unsaved format choice as soon as the
            // next tick fires.
            lblDate.Text = date.ToString(cbxDateFormat.Text);
            lblTime.Text = date.ToString(cbxTimeFormat.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the date value 10 pixels to the right of its example label and lines up the time
        /// value under it.
        /// </summary>
        private void lblDateExample_SizeChanged(object sender, EventArgs e)
        {
            lblDate.Left = lblDateExample.Left + lblDateExample.Width + 10;
            lblTime.Left = lblDate.Left;
        }

        private void btnZipDb_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the synchronous Zip call, and "ok" is shown after it returns.
            Cursor = Cursors.WaitCursor;
            var db = Db.GetDb();
            db.Zip();
            Cursor = Cursors.Default;

            Utils.Message.ShowInfo("ok");
        }

        private void btnConfigFDA_Click(object sender, EventArgs e)
        {
            // Only an admin login user may open the FDA configuration dialog.
            if (!Consts.Public.LoginUser.IsAdmin())
            {
                var ms = string.Format(T._("您没有配置 FDA 的权限，请与本软件的管理员联系"));
                Utils.Message.ShowWarning(ms);
                return;
            }
            var f = new LanroVel.Forms.FDA.Config();
            f.ShowDialog();
        }

        private void chkDeployFDAModule_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables the FDA module after confirmation, writes the Deploy flag, then restarts. The
        /// box is reset to unchecked first because the click has already toggled it, so it ends
        /// checked only after a Yes. If the Deploy value is absent, the key is created under
        /// SOFTWARE before the value is added; otherwise the existing value is set to "True".
        /// </summary>
        private void chkDeployFDAModule_Click(object sender, EventArgs e)
        {
            chkDeployFDAModule.Checked = false;
            DialogResult result = Utils.Message.ShowWarningQuestion(T._("FDA 模块启用后无法撤销，您要现在就启用模块吗？"));
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                chkDeployFDAModule.Enabled = false;
                chkDeployFDAModule.Checked = true;
                btnConfigFDA.Enabled = true;
                RegistryHelper RegistryHelper1 = RegistryHelper.GetRegistry();
                if (!RegistryHelper1.IsRegistryExist("{BA3BA252-6989-4856-AAD0-F762C42DC072}", "Deploy"))//判断注册表项是否存在
                {
                    if (RegistryHelper1.CreateRegistFile("SOFTWARE", "{BA3BA252-6989-4856-AAD0-F762C42DC072}"))//创建项“SOFTWARE”下的“XXXXXX”的项
                    {
                        RegistryHelper1.addRegistItem("{BA3BA252-6989-4856-AAD0-F762C42DC072}", "Deploy", "True");
                    }
                }
                else
                {
                    if (RegistryHelper1.SetRegistryData(@"SOFTWARE\{BA3BA252-6989-4856-AAD0-F762C42DC072}", "Deploy", "True"))
                        Console.WriteLine("FDA sucess");
                }
                // The answer to this prompt is ignored; the restart follows either way.
                Utils.Message.ShowWarningQuestion(T._("FDA模块已启用，必须重启软件使其生效"));
                // Set before Restart so the exit skips its confirmation; CloseApp then lets a
                // subscriber close the main window after this dialog closes.
                Consts.Default.ExitAppNoConfirm = true;
                Application.Restart();
                this.Close();
                CloseApp(); //为了关闭主界面
            }
        }

        private void tabpFDA_Enter(object sender, EventArgs e)
        {
            // Save and Cancel are disabled while the FDA tab is active and enabled again when it
            // is left.
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
        }

        private void tabpFDA_Leave(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
            btnCancel.Enabled = true;
        }

        private void cbxLanguages_DrawItem(object sender, DrawItemEventArgs e)
        {

        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void numUpDownServerPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing a minus sign or decimal point is suppressed, so the port can be entered only
            // as a non-negative whole number.
            if (e.KeyChar == '-' || e.KeyChar=='.')
            {
                e.Handled = true;
            }
        }

        private void chkManualSetServer_CheckedChanged(object sender, EventArgs e)
        {
            // The address combo can be edited only in manual server mode.
            cbxServerAddress.Enabled = chkManualSetServer.Checked;
        }

        private void cbxServerAddress_TextChanged(object sender, EventArgs e)
        {
            // Any text change, including the programmatic ones in LoadCloudSettings, clears the
            // selected-server label.
            lblSelServer.Text = "";
        }

        private void rbtnManualUpload_Click(object sender, EventArgs e)
        {
            // Switching to manual upload turns the upload reminder off, matching the rule in
            // LoadCloudSettings.
            chkUploadRemind.Checked = false;
        }
    }
}
