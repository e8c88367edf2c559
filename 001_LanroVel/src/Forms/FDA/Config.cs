/*
 * Hosts five separate forms, one inside each tab page of a single dialog. The constructor sets
 * only the icon and the translated captions. The child forms are created when the dialog is first
 * shown, and each is sized to the user tab before it is added and displayed.
 */
using System;
using System.Windows.Forms;

namespace LanroVel.Forms.FDA
{
    public partial class Config : Form
    {
        public Config()
        {
            InitializeComponent();
            init();
        }

        private void init()
        {
            // An exception here is swallowed, so the dialog still opens. It may then have the
            // default icon or untranslated captions.
            try
            {
                Icon = Consts.Segment.Icon;
                loadLang();
            }
            catch { }
        }

        private void loadLang()
        {
            Text = T._("FDA 21 CFR Part 11 模块");
            tabpUser.Text = T._("用户管理");
            tabpPermission.Text = T._("权限管理");
            tabpMeanings.Text = T._("签注管理");
            tabpSecurityPolicy.Text = T._("安全策略");
            tabpSecurityEmail.Text = T._("安全邮箱");
        }

        private void Config_Shown(object sender, EventArgs e)
        {
            addForm(new SecurityPolicy(), tabpSecurityPolicy);
            addForm(new User.Manage(), tabpUser);
            addForm(new Permission.Manage(), tabpPermission);
            addForm(new Meaning(), tabpMeanings);
            addForm(new SecurityEmail(), tabpSecurityEmail);
        }

        private void addForm(Form form, TabPage page)
        {
            // Every page is sized from tabpUser, because all pages in the tab control share the
            // same bounds.
            form.SetBounds(0, 0, tabpUser.Width, tabpUser.Height);
            page.Controls.Add(form);
            form.Show();
        }
    }
}
