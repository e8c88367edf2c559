/*
 * Static helpers over Windows Forms and process calls that pump pending messages, relaunch the
 * executable, exit with code zero and report the startup folder.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace LanroVel
{
    public class Appliance
    {
        public static void DoEvents()
        {
            if (Application.MessageLoop)
            {
                Application.DoEvents();
            }
        }

        public static void Restart()
        {
            Process.Start(Application.ExecutablePath);
            // The new instance starts first, then Kill ends this process at once, skipping normal
            // shutdown such as form closing events.
            Process.GetCurrentProcess().Kill();
        }

        public static void Exit()
        {
            Environment.Exit(0);
        }

        public static string StartupPath
        {
            get
            {
                return Application.StartupPath;
            }
        }

    }
}
