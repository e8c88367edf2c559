/*
 * Wraps shell helpers: a P/Invoke declaration of ShellExecute with its ShowCommands window modes,
 * and RunCmd, which feeds one command line to a hidden cmd.exe and returns without waiting.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanroVel.Utils
{
    /// <summary>
    /// Winform中webbrower相关的帮助类
    /// </summary>
    class WebBrowerHelper
    {
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);
        /// <summary>
        /// Values match the Win32 SW_ constants; several names share a value, such as SW_NORMAL and
        /// SW_SHOWNORMAL.
        /// </summary>
        public enum ShowCommands : int
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }
        public static void RunCmd(string cmd)
        {
            Process p = new Process();		//建立外部调用线程
            p.StartInfo.FileName = "cmd.exe";	//要调用外部程序，这里是cmd
            p.StartInfo.UseShellExecute = false;	//不使用操作系统外壳程序启动线程
            p.StartInfo.RedirectStandardInput = true;	//重定向标准输入
            p.StartInfo.RedirectStandardOutput = true;	//重定向标准输出
            p.StartInfo.RedirectStandardError = true;	//重定向错误输出
            p.StartInfo.CreateNoWindow = true;	//不创建新窗口
            p.EnableRaisingEvents = true;
            // The Exited handler disposes the process, so RunCmd keeps no reference and never sees
            // the command's result.
            p.Exited += (s, e) => { p.WaitForExit(); p.Dispose(); };
            p.Start();	//启动线程
            // Asynchronous reads keep the redirected pipes drained; with no data handlers
            // attached, the output is discarded.
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            p.StandardInput.WriteLine(cmd);	//输入一行命令
            // exit ends the shell once the command has finished.
            p.StandardInput.WriteLine("exit");

        }
    }
}
