using System;
using System.Windows.Forms;

namespace LanroVel.Forms.FDA
{
    /// <summary>
    /// 签注管理：电子签名时可选的含义（CHECK、APPROVE、INVALID…）
    /// </summary>
    public partial class Meaning : Form
    {
        private Db db = Db.GetDb();

        public Meaning()
        {
            InitializeComponent();
            TopLevel = false;
            loadLang();
            refreshMeanings();
        }

        private void loadLang()
        {
            btnAdd.Text = T._("添加");
            btnEdit.Text = T._("修改");
            btnDelete.Text = T._("删除");
        }

        private void refreshMeanings()
        {
            lstMeanings.Items.Clear();
            foreach (string name in db.GetMeanings())
            {
                lstMeanings.Items.Add(name);
            }
        }

        private void lstMeanings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstMeanings.SelectedItem != null)
            {
                txtMeaning.Text = lstMeanings.SelectedItem.ToString();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtMeaning.Text.Trim();
            if (name == "")
            {
                Utils.Message.ShowInfo(T._("请输入签注"));
                return;
            }
            if (!db.AddMeaning(name))
            {
                Utils.Message.ShowInfo(T._("名称已存在，请重新输入"));
                return;
            }
            logger.Info(Actions.ADD_MEANING, T._("添加签注 {0}", name));
            refreshMeanings();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string name = txtMeaning.Text.Trim();
            if (lstMeanings.SelectedItem == null || name == "")
            {
                Utils.Message.ShowInfo(T._("请选择签注并输入新名称"));
                return;
            }
            string oldName = lstMeanings.SelectedItem.ToString();
            if (name == oldName)
            {
                return;
            }
            if (!db.UpdateMeaning(oldName, name))
            {
                Utils.Message.ShowInfo(T._("名称已存在，请重新输入"));
                return;
            }
            logger.Info(Actions.EDIT_MEANING, T._("签注 {0} 修改为 {1}", oldName, name));
            refreshMeanings();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstMeanings.SelectedItem == null)
            {
                return;
            }
            string name = lstMeanings.SelectedItem.ToString();
            if (Utils.Message.ShowWarningQuestion(T._("您确定要删除签注 {0} 吗？", name)) != DialogResult.Yes)
            {
                return;
            }
            if (db.DeleteMeaning(name))
            {
                logger.Info(Actions.DELETE_MEANING, T._("删除签注 {0}", name));
                txtMeaning.Clear();
            }
            refreshMeanings();
        }
    }
}
