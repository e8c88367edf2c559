using System;
using System.Windows.Forms;
using LanroVel.Models;

namespace LanroVel.Forms.FDA.ElectronicSignature
{
    /// <summary>
    /// 电子签名：选择签注，记录签名
    /// </summary>
    public partial class SignData : Form
    {
        private Models.User user;
        private Parameters param;

        public SignData(Models.User user, Parameters param)
        {
            InitializeComponent();
            Icon = Consts.Segment.Icon;
            this.user = user;
            this.param = param;

            Text = T._("数字签名");
            lblSigner.Text = T._("签名人：{0}", user.ConcatName());
            lblData.Text = T._("数据：{0} {1}", param.SerialNum, param.DataName);
            lblMeaning.Text = T._("签注");
            btnOK.Text = T._("签名");
            btnCancel.Text = T._("取消");
            foreach (string meaning in Db.GetDb().GetMeanings())
            {
                cboMeaning.Items.Add(meaning);
            }
            if (cboMeaning.Items.Count > 0)
            {
                cboMeaning.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboMeaning.SelectedItem == null)
            {
                Utils.Message.ShowInfo(T._("请选择签注"));
                return;
            }
            string meaning = cboMeaning.SelectedItem.ToString();
            if (!Db.GetDb().AddSignInfo(param.ParameterId, user, meaning))
            {
                Utils.Message.ShowError(T._("签名失败"));
                return;
            }
            logger.Info(Actions.CHANGE_USER_MEANING, T._("用户 {0} 以签注 {1} 签名了数据 {2}", user.Username, meaning, param.SerialNum), param.ParameterId);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
