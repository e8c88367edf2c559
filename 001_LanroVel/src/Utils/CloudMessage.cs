/*
 * Shows cloud messages in a MessageForm, keeping only one open from these calls: ShowInfo first
 * closes every open MessageForm, then creates a new one with the requested z-order handle and
 * shows it modally.
 */
using LanroVel.Consts;
using LanroVel.Forms2.Cloud;
using LanroVel.icold2;
using System.Linq;
using System.Windows.Forms;

namespace LanroVel.Utils
{
    class CloudMessage
    {
        //匹配当前线程的Invoke
        private delegate void DKillMessageForm(MessageForm form);
        static MessageForm MsgForm;

        private static void InitMessageForm(int hWndInsertAfter = -1)
        {
            KillAllMessageForm();
            MsgForm = new MessageForm();
            MsgForm.HWNDInsertAfter = hWndInsertAfter;
        }
        public static void ShowInfo(string msg, EnumVIPType vipType = EnumVIPType.BASE, int hWndInsertAfter = -1)
        {
            InitMessageForm(hWndInsertAfter);
            MsgForm.ShowDialog(msg, vipType);
        }

        public static void KillAllMessageForm()
        {
            try
            {
                // ToList takes a snapshot because closing forms changes OpenForms during the loop;
                // any failure stops the cleanup silently.
                var form = Application.OpenForms.OfType<MessageForm>().ToList();
                foreach (var f in form)
                {
                    KillMessageForm(f);
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// 处理跨线程
        /// </summary>
        /// <param name="msgForm"></param>
        private static void KillMessageForm(MessageForm msgForm)
        {
            // A form created on another thread is closed through Invoke, which re-enters this
            // method on the form's own thread.
            if (msgForm.InvokeRequired)
            {
                msgForm.Invoke(new DKillMessageForm(KillMessageForm), new object[] { msgForm });
                return;
            }
            msgForm.Close();
        }
    }
}
