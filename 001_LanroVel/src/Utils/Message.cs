/*
 * Shows info, error, warning, question and confirm messages through one MessageForm held in a
 * static field. Every call first runs InitMessageForm, which closes all open MessageForm windows,
 * recreates the stored form if it is missing or disposed, and sets its Z-order handle. As a
 * result, only one message is up at a time. Show calls return at once, while ShowDialog calls
 * block, and the question and confirm ones return the user's DialogResult.
 */
using LanroVel.Forms2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LanroVel.Utils
{
    class Message
    {
        /// <summary>
        /// This one form is reused across calls. It may be null or disposed, and InitMessageForm
        /// checks for both.
        /// </summary>
        private static MessageForm MsgForm;
        private static void InitMessageForm(int hWndInsertAfter = -1)
        {
            // Closing first means a new message replaces any that is still open, including forms
            // not held in MsgForm. A form shown with Show is disposed when it closes and gets
            // recreated below, while a form closed after ShowDialog is only hidden and is reused.
            KillAllMessageForm();
            if (MsgForm == null || MsgForm.IsDisposed)
            {
                MsgForm = new MessageForm();
            }
            // The handle is set on every call, so a value from an earlier message does not carry
            // over.
            MsgForm.HWNDInsertAfter = hWndInsertAfter;
        }
        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="msg">信息</param>
        /// <param name="hWndInsertAfter">置于指定窗口的Z序顺序之上的窗口句柄(为-1则置顶)</param>
        public static void ShowInfo(string msg, int hWndInsertAfter = -1)
        {
            InitMessageForm(hWndInsertAfter);
            MsgForm.Show(msg, T._("提示"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 显示错误
        /// </summary>
        /// <param name="msg">信息</param>
        /// <param name="hWndInsertAfter">置于指定窗口的Z序顺序之上的窗口句柄(为-1则置顶)</param>
        public static void ShowError(string msg, int hWndInsertAfter = -1)
        {
            InitMessageForm(hWndInsertAfter);
            MsgForm.Show(msg, T._("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Joins the two texts with a comma and a space. For example, "Save failed" and "disk full"
        /// show as "Save failed, disk full".
        /// </summary>
        public static void ShowError(string msg, string errorMessage, int hWndInsertAfter = -1)
        {
            InitMessageForm(hWndInsertAfter);
            MsgForm.Show(msg + ", " + errorMessage, T._("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void ShowError(string msg, string errorMessage, string errorCode, int hWndInsertAfter = -1)
        {
            InitMessageForm(hWndInsertAfter);
            MsgForm.Show(msg + ", " + errorMessage, T._("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// The caller's caption is shown as given and is not passed through T._.
        /// </summary>
        public static void ShowErrorWithcaption(string caption, string msg, int hWndInsertAfter = -1)
        {
            InitMessageForm(hWndInsertAfter);
            MsgForm.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// 显示警告
        /// </summary>
        /// <param name="msg">信息</param>
        /// <param name="hWndInsertAfter">置于指定窗口的Z序顺序之上的窗口句柄(为-1则置顶)</param>
        public static void ShowWarning(string msg, int hWndInsertAfter = -1)
        {
            InitMessageForm(hWndInsertAfter);
            MsgForm.Show(msg, T._("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// 显示询问
        /// </summary>
        /// <param name="msg">信息</param>
        /// <returns></returns>
        public static DialogResult ShowQuestion(string msg)
        {
            // The question, confirm and modal variants pass no handle, so the form gets the
            // default of -1, which puts it on top.
            InitMessageForm();
            return MsgForm.ShowDialog(msg, T._("询问"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        /// <summary>
        /// 显示警告询问
        /// </summary>
        /// <param name="msg">信息</param>
        /// <returns></returns>
        public static DialogResult ShowWarningQuestion(string msg)
        {
            InitMessageForm();
            return MsgForm.ShowDialog(msg, T._("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// 显示确认
        /// </summary>
        /// <param name="msg">信息</param>
        /// <returns></returns>
        public static DialogResult ShowConfirm(string msg)
        {
            InitMessageForm();
            return MsgForm.ShowDialog(msg, T._("确认"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }
        /// <summary>
        /// 显示警告确认
        /// </summary>
        /// <param name="msg">信息</param>
        /// <returns></returns>
        public static DialogResult ShowWarningConfirm(string msg)
        {
            InitMessageForm();
            return MsgForm.ShowDialog(msg, T._("警告"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// 模态窗口显示提示
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowDialogInfo(string msg)
        {
            InitMessageForm();
            MsgForm.ShowDialog(msg, T._("提示"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 模态窗口显示警告
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowDialogWarning(string msg)
        {
            InitMessageForm();
            MsgForm.ShowDialog(msg, T._("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 模态窗口显示错误
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowDialogError(string msg)
        {
            InitMessageForm();
            MsgForm.ShowDialog(msg, T._("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// 杀死全部MessageForm
        /// </summary>
        public static void KillAllMessageForm()
        {
            // Any exception while enumerating or closing is swallowed, so it never stops the next
            // message from being shown.
            try
            {
                //杀死所有MessageForm
                List<MessageForm> forms = Application.OpenForms.OfType<MessageForm>().ToList();
                foreach (var form in forms)
                {
                    KillMessageForm(form);
                }
            }
            catch (Exception)
            {

            }
        }
        private delegate void DKillMessageForm(MessageForm form);
        /// <summary>
        /// Closes the form on its own UI thread. When called from another thread, Invoke runs this
        /// same method on the form's thread and waits, and on that second pass the else branch
        /// closes the form.
        /// </summary>
        private static void KillMessageForm(MessageForm msgForm)
        {
            if (msgForm.InvokeRequired)
            {
                msgForm.Invoke(new DKillMessageForm(KillMessageForm), msgForm);
            }
            else
            {
                msgForm.Close();
            }
        }
    }
}
