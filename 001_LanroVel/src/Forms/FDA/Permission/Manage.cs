using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanroVel.Forms.FDA.Permission
{
    /// <summary>
    /// 权限管理：设置监管者和普通用户的权限，管理员拥有所有权限
    /// </summary>
    public partial class Manage : Form
    {
        private Db db = Db.GetDb();

        public Manage()
        {
            InitializeComponent();
            TopLevel = false;
            loadLang();
            loadPermissions();
        }

        private void loadLang()
        {
            colPermission.HeaderText = T._("权限");
            colSupervisor.HeaderText = T._("监管者");
            colUser.HeaderText = T._("普通用户");
            btnSave.Text = T._("保存");
        }

        private void loadPermissions()
        {
            Dictionary<string, string> supervisor = db.GetUserTypePermissions(DB.Const.USER_ID_SUPERVISOR);
            Dictionary<string, string> user = db.GetUserTypePermissions(DB.Const.USER_ID_USER);
            dgvPermissions.Rows.Clear();
            foreach (string name in Enum.GetNames(typeof(Permissions)))
            {
                int i = dgvPermissions.Rows.Add(T._(name), supervisor.ContainsKey(name), user.ContainsKey(name));
                dgvPermissions.Rows[i].Tag = name;
            }
        }

        /// <summary>
        /// 保存各用户类型的权限
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvPermissions.EndEdit();
            List<string> supervisor = new List<string>(), user = new List<string>();
            foreach (DataGridViewRow row in dgvPermissions.Rows)
            {
                if (Convert.ToBoolean(row.Cells[colSupervisor.Index].Value))
                {
                    supervisor.Add((string)row.Tag);
                }
                if (Convert.ToBoolean(row.Cells[colUser.Index].Value))
                {
                    user.Add((string)row.Tag);
                }
            }
            if (!db.SaveUserTypePermissions(DB.Const.USER_ID_SUPERVISOR, supervisor) || !db.SaveUserTypePermissions(DB.Const.USER_ID_USER, user))
            {
                Utils.Message.ShowError(T._("保存失败"));
                return;
            }
            logger.Info(Actions.CHANGE_RIGHTS, T._("监管者：{0}；普通用户：{1}", string.Join(", ", supervisor), string.Join(", ", user)));
            Utils.Message.ShowInfo(T._("保存成功"));
        }
    }
}
