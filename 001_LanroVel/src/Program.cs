/*
 * Starts the desktop application, allowing only one instance per user data path through a named
 * mutex. That instance closes other windowed processes named DL and registers handlers that send
 * every unhandled UI-thread and background exception to handleException. It then prepares storage
 * and logging and runs MainForm2 until it closes. The nested MessageFilter, once added through
 * AddMessageFilter, watches input messages and opens a modal Login dialog when the configured
 * inactivity timeout elapses.
 */
using LanroVel.Helpers;
using LanroVel.Utils;
using LanroVel.Forms2;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanroVel.Forms2.FDA;
using LanroVel.Consts;
using LanroVel.Conf;
using NLog;
using System.Diagnostics;
using System.Threading;

namespace LanroVel
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Public.BasePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            Public.Arguments = args;

            Public.loadSysConfig();
            Segment.loadSysConfig();
            SysConf.LoadSysConfig();

            T.LoadLang();

            System.Threading.Thread.Sleep(100);
            // The mutex name is the per-user data path with backslashes replaced, because a
            // backslash in a mutex name is read as a namespace separator; createdNew is false when
            // another process already holds it.
            Mutex mutex = new Mutex(true, Application.UserAppDataPath.Replace("\\", "_"), out var createdNew);
            if (!createdNew)
            {
                Utils.Message.ShowInfo(T._("程序已经启动！"));
                // Only the else branch runs the application, so after this message Main simply
                // returns.
                Application.Exit();
            }
            else
            {

                #region 尝试关闭已运行的应用程序
                try
                {
                    Process[] vProcesses = Process.GetProcessesByName("DL");
                    foreach (Process p in vProcesses)
                    {
                        try
                        {
                            // The current process and processes without a main window title are
                            // skipped; an error on one process is ignored so the loop goes on.
                            if (p.Id != Process.GetCurrentProcess().Id && !string.IsNullOrEmpty(p.MainWindowTitle))
                            {
                                p.Kill();
                                p.WaitForExit();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion

                initRegedit();


                try
                {
                    // WinForms accepts this mode only before the first window is created, so it is
                    // set ahead of MainForm2; ThreadException gets UI-thread exceptions and the
                    // AppDomain handler gets the rest.
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    Application.ThreadException += new ThreadExceptionEventHandler(threadException);
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(unhandledException);

                    Db.GetDb();
                    Db.Upgrade();
                    // The logger receives Db.Password, so it is set up only after GetDb and
                    // Upgrade have run.
                    logger.GetLogger(Db.Password);
                    initFileDir();

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // Blocks in the message loop until the main form closes; the mutex is released
                    // only after it returns.
                    Application.Run(new MainForm2());
                }
                catch (Exception ex)
                {
                    handleException(ex);
                }

                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// 加载UI线程异常回调
        /// </summary>
        static void threadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            handleException(ex);
        }
        /// <summary>
        /// UI线程以外异常回调
        /// </summary>
        static void unhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; any other object becomes null here and
            // handleException takes its null branch.
            Exception ex = e.ExceptionObject as Exception;
            handleException(ex);

        }
        /// <summary>
        /// 异常处理
        /// </summary>
        private static void handleException(Exception ex)
        {
            // The text shown and logged is type name, message and stack trace; for null, Format
            // writes nothing for the argument and only the line break remains.
            string str = "";
            if (ex != null)
            {
                str = string.Format("{0}, {1}, {2} \r\n", ex.GetType().Name, ex.Message, ex.StackTrace);
            }
            else
            {
                str = string.Format("{0} \r\n", ex);
            }

            Utils.Message.ShowError(str);
            logger.Debug(Actions.SYSTEM_EVENT, str);
        }

        private static DateTime lastMessageTime = Consts.Default.ZeroDateTime2;
        /// <summary>
        /// Win32 input message IDs whose arrival counts as user activity; only the values are
        /// matched, the keys are labels.
        /// </summary>
        private static Dictionary<string, int> messageFilters = new Dictionary<string, int>()
        {
            {"WM_KEYDOWN", 256},
            {"WM_SYSKEYDOWN", 260},
            {"WM_MOUSEMOVE", 512},
            {"WM_LBUTTONDOWN", 513},
            {"WM_RBUTTONDOWN", 516},
            {"WM_MBUTTONDOWN", 519},
            {"WM_MOUSEWHEEL", 522}
        };

        public class MessageFilter : IMessageFilter
        {
            /// <summary>
            /// Runs for every message before dispatch and always returns false, so no message is
            /// swallowed. A zero InactiveTimeout turns the check off, and no time is measured until
            /// a listed input arrives. Example: with a timeout of 5, any message 5.5 minutes after
            /// the last input opens Login.
            /// </summary>
            public bool PreFilterMessage(ref System.Windows.Forms.Message msg)
            {
                if (Consts.Default.SecurityPolicy.InactiveTimeout == 0)
                {
                    return false;
                }
                if (Program.messageFilters.ContainsValue(msg.Msg))
                {
                    Program.lastMessageTime = DateTime.Now;
                }
                if (Program.lastMessageTime != Consts.Default.ZeroDateTime2)
                {
                    if ((DateTime.Now - Program.lastMessageTime).TotalMinutes > Consts.Default.SecurityPolicy.InactiveTimeout && !Consts.Default.IsShowInactiveTimeoutLogin)
                    {
                        // The flag is set before ShowDialog because the modal dialog pumps
                        // messages through this filter again, and each of them would otherwise
                        // open another Login.
                        Consts.Default.IsShowInactiveTimeoutLogin = true;
                        Login login = new Login();
                        login.ShowDialog();
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 应用程序对象级消息过滤器需要处理空闲超时,用于实现鼠标超时掉线
        /// </summary>
        private static MessageFilter messageFilter = new MessageFilter();
        /// <summary>
        /// 应用程序对象级消息过滤器需要处理空闲超时
        /// </summary>
        public static void AddMessageFilter()
        {
            Application.AddMessageFilter(messageFilter);
        }
        /// <summary>
        /// Add and Remove use the same static instance, so this undoes AddMessageFilter.
        /// </summary>
        public static void RemoveMessageFilter()
        {
            Application.RemoveMessageFilter(messageFilter);
        }

        /// <summary>
        /// 初始化注册表项
        /// </summary>
        private static void initRegedit()
        {
            RegistryHelper.GetRegistry();
        }
        /// <summary>
        /// 初始化本地文件目录
        /// </summary>
        private static void initFileDir()
        {
            // CreateDirectory also builds any missing parent folders.
            if (!System.IO.Directory.Exists(icold2.Public.CloudFilePath))
            {
                System.IO.Directory.CreateDirectory(icold2.Public.CloudFilePath);
            }
        }
    }
}
