using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Forms2.FDA;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Utils;
using Newtonsoft.Json;

namespace LanroVel.Forms2
{
    /// <summary>
    /// 主界面：左侧菜单，右侧显示所选的界面
    /// </summary>
    public partial class MainForm2 : Form
    {
        private readonly FlowLayoutPanel pnlMenu = new FlowLayoutPanel();
        private readonly Panel pnlContent = new Panel();
        private readonly Dictionary<EMenuType, Button> menuButtons = new Dictionary<EMenuType, Button>();
        private EMenuType currMenu = EMenuType.None;
        private Form currScreen;

        private Forms.Summary.COM.Base summaryCom;
        private Forms.Setting.USB.BaseOld settingUsb;

        public MainForm2()
        {
            Text = Segment.AppVerName;
            Icon = Segment.Icon;
            Font = Default.LocalFont;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1200, 780);
            MinimumSize = new Size(1000, 680);

            pnlMenu.Dock = DockStyle.Left;
            pnlMenu.Width = 150;
            pnlMenu.FlowDirection = FlowDirection.TopDown;
            pnlMenu.BackColor = Color.FromArgb(37, 52, 86);
            pnlMenu.Padding = new Padding(0, 10, 0, 0);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.BackColor = Color.FromArgb(240, 241, 245);
            Controls.Add(pnlContent);
            Controls.Add(pnlMenu);

            if (Segment.Trademark != null)
            {
                pnlMenu.Controls.Add(new PictureBox { Image = Segment.Trademark, SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(150, 60), Margin = new Padding(0, 0, 0, 10) });
            }
            addMenu(EMenuType.Summary, T._("概要"), "summary");
            addMenu(EMenuType.Configure, T._("配置"), "configure");
            addMenu(EMenuType.History, T._("记录"), "history");
            if (Public.EnableFDAModule)
            {
                addMenu(EMenuType.FDA, T._("审计追踪"), "fda");
            }
            addMenu(EMenuType.Preference, T._("偏好设置"), "preference");
            addMenu(EMenuType.Help, T._("帮助"), "help");
            addMenu(EMenuType.About, T._("关于"), "about");

            Shown += MainForm2_Shown;
            FormClosing += MainForm2_FormClosing;
            Login.ELoginSuccess += () => Default.IsShowInactiveTimeoutLogin = false;
        }

        private void addMenu(EMenuType type, string text, string image)
        {
            Button btn = new Button
            {
                Text = text,
                Image = UIUtil.LoadUIMainForm2Image(image),
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.White,
                Size = new Size(150, 44),
                Margin = new Padding(0),
                Padding = new Padding(12, 0, 0, 0),
                Tag = type,
            };
            btn.FlatAppearance.BorderSize = 0;
            btn.FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 80, 120);
            btn.FlatAppearance.MouseDownBackColor = Color.FromArgb(97, 140, 222);
            btn.Click += (s, e) => ShowMenu(type);
            menuButtons[type] = btn;
            pnlMenu.Controls.Add(btn);
        }

        private void MainForm2_Shown(object sender, EventArgs e)
        {
            if (Public.EnableFDAModule)
            {
                if (new Login().ShowDialog(this) != DialogResult.OK)
                {
                    Default.ExitAppNoConfirm = true;
                    Close();
                    return;
                }
                Program.AddMessageFilter();
            }

            summaryCom = new Forms.Summary.COM.Base();
            settingUsb = new Forms.Setting.USB.BaseOld();
            initCOM();
            initUSB();
            ShowMenu(EMenuType.Summary);

            CUSB.GetInstance().Run();
            CCOM.GetInstance().Run();
        }

        private void MainForm2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Default.ExitAppNoConfirm && Utils.Message.ShowQuestion(T._("确定要退出吗？")) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            if (Public.LoginUser.Username != null)
            {
                logger.Info(Actions.LOGOUT, T._("用户 {0} 退出", Public.LoginUser.Username));
            }
            Program.RemoveMessageFilter();
        }

        /// <summary>
        /// 显示菜单对应的界面
        /// </summary>
        public void ShowMenu(EMenuType type)
        {
            switch (type)
            {
                case EMenuType.Summary:
                    showScreen(type, summaryCom);
                    break;
                case EMenuType.Configure:
                    if (CheckPermission(Permissions.CONFIGURE_DEVICE))
                        showScreen(type, settingUsb);
                    break;
                case EMenuType.History:
                    showScreen(type, createHistoryList());
                    break;
                case EMenuType.FDA:
                    showFDA();
                    break;
                case EMenuType.Preference:
                    if (!CheckPermission(Permissions.CHANGE_OPTIONS))
                        break;
                    Email email = null;
                    string json = Db.GetDb().ReadConfig("GeneralEmail");
                    if (json != null)
                    {
                        email = JsonConvert.DeserializeObject<Email>(json);
                    }
                    Forms.Misc.SysSettings settings = new Forms.Misc.SysSettings(email);
                    settings.CloseApp += () => { Default.ExitAppNoConfirm = true; Close(); };
                    settings.ShowDialog(this);
                    break;
                case EMenuType.Help:
                    Help.OpenUserManual();
                    break;
                case EMenuType.About:
                    Utils.Message.ShowDialogInfo(string.Format("{0}\n{1} {2}\n{3}\n{4}", Segment.AppVerName, Public.softwareType,
                        Public.softwareVersion, Public.companyName, Public.url));
                    break;
            }
        }

        /// <summary>
        /// 登录用户有该权限时返回 true，否则提示
        /// </summary>
        public static bool CheckPermission(Permissions perm)
        {
            if (Public.LoginUser.HasPermission(perm.ToString()))
                return true;
            Utils.Message.ShowWarning(string.Format(T._("您没有 {0} 权限"), T._(perm.ToString())));
            return false;
        }

        private void showScreen(EMenuType type, Form screen)
        {
            foreach (var item in menuButtons)
            {
                item.Value.BackColor = item.Key == type ? Color.FromArgb(97, 140, 222) : pnlMenu.BackColor;
            }
            currMenu = type;
            if (currScreen == screen)
            {
                return;
            }
            pnlContent.Controls.Clear();
            if (currScreen == summaryCom || currScreen == settingUsb)
            {
                currScreen?.Hide();
            }
            else
            {
                currScreen?.Close();
            }
            currScreen = screen;
            screen.TopLevel = false;
            screen.FormBorderStyle = FormBorderStyle.None;
            screen.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(screen);
            screen.Show();
        }

        /// <summary>
        /// 显示记录的数据（下载完成后，或从记录列表打开）
        /// </summary>
        public void ShowDataView(List<Parameters> parameters, int currParametersID)
        {
            //从设备参数中更新传感器名称（从记录列表打开时没有读过设备）
            Public.Sensor1Name = parameters[0].Sensor1TempName;
            Public.Sensor2Name = parameters[0].Sensor2HumiName;
            Public.Sensor1Unit = parameters[0].Sensor1TempUnitDesc;
            Public.Sensor2Unit = parameters[0].Sensor2HumiUnitDesc;
            showScreen(EMenuType.History, new Forms.DataView.Base(parameters, currParametersID));
        }

        /// <summary>
        /// 已存储的记录列表，双击或“打开”显示所选的记录（可多选），“打开文件”导入 ESF 文件
        /// </summary>
        private Form createHistoryList()
        {
            Form list = new Form();
            ListView lv = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            lv.Columns.Add(T._("数据名称"), 220);
            lv.Columns.Add(T._("序列号"), 140);
            lv.Columns.Add(T._("记录数"), 90);
            lv.Columns.Add(T._("开始时间"), 160);
            lv.Columns.Add(T._("结束时间"), 160);
            lv.Columns.Add(T._("保存时间"), 160);
            DataTable dt = Db.ExecuteDataTable("SELECT * FROM store ORDER BY id DESC");
            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem item = new ListViewItem(dr["data_name"].ToString());
                item.SubItems.Add(dr["serial_number"].ToString());
                item.SubItems.Add(dr["record_count"].ToString());
                item.SubItems.Add(DataRowUtil.ToDateTime(dr, "started_at")?.ToString(Default.DateTimeFormat));
                item.SubItems.Add(DataRowUtil.ToDateTime(dr, "stopped_at")?.ToString(Default.DateTimeFormat));
                item.SubItems.Add(DataRowUtil.ToDateTime(dr, "created_at")?.ToString(Default.DateTimeFormat));
                item.Tag = Convert.ToInt32(dr["parameters_id"]);
                lv.Items.Add(item);
            }
            lv.DoubleClick += (s, e) => openRecords(lv);
            ToolStrip bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            bar.Items.Add(T._("打开"), null, (s, e) => openRecords(lv));
            bar.Items.Add(T._("打开文件"), null, (s, e) => openFile());
            list.Controls.Add(lv);
            list.Controls.Add(bar);
            return list;
        }

        private void openRecords(ListView lv)
        {
            if (lv.SelectedItems.Count > 0)
            {
                List<int> ids = lv.SelectedItems.Cast<ListViewItem>().Select(item => (int)item.Tag).ToList();
                ShowDataView(Db.GetDb().GetParametersByIds(ids), ids[0]);
            }
        }

        private void openFile()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = T._("ESF 数据文件") + " (*.esf)|*.esf" };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenEsfFile(dialog.FileName);
            }
        }

        /// <summary>
        /// 导入 ESF 文件并显示，文件不能导入时提示
        /// </summary>
        public void OpenEsfFile(string path)
        {
            Parameters p;
            try
            {
                p = Models.CommonFile.CommonFileConvert.Import(path);
            }
            catch (Exception ex)
            {
                Utils.Message.ShowError(ex.Message);
                return;
            }
            ShowDataView(new List<Parameters> { p }, p.ParameterId);
        }

        private void showFDA()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(T._("用户信息"), null, (s, e) => new Forms.FDA.UserInfo(false).ShowDialog(this));
            if (Public.LoginUser.IsAdmin())
            {
                menu.Items.Add(T._("配置 FDA 21 CFR Part 11 模块"), null, (s, e) => new Forms.FDA.Config().ShowDialog(this));
            }
            Button btn = menuButtons[EMenuType.FDA];
            menu.Show(btn, new Point(btn.Width, 0));
        }

        partial void initCOM();
        partial void initUSB();
    }
}
