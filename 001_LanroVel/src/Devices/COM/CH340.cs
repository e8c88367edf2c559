/*
 * Declares native entry points: two from CH341PT.DLL, one registering a plug/unplug callback for a
 * device type and one testing whether a port name is a CH341 device, plus User32 PostMessage to
 * post a message to a window handle.
 */
using System;
using System.Runtime.InteropServices;

namespace LanroVel.Devices.COM
{
    /// <summary>
    /// Holds only static extern declarations with no instance state, so callers use the class name
    /// and need CH341PT.DLL loadable at call time.
    /// </summary>
    class CH340
    {
        #region CH340

        // CH341设备通知回调函数
        [DllImport("CH341PT.DLL", EntryPoint = "CH341PtSetDevNotify")]
        public static extern bool CH341PtSetDevNotify(String iDeviceID,
//	CH341设备的类型字符串,多字符,以\0结束,形如"USB#vid_0716&pid_5050"
                                                      CH341PT_NOTIFY_ROUTINE dt);
                // CH341插拔的事件回调函数指针,传入参数是NULL则撤销通知


        //判断串口名是否对应一个真正的CH341设备
        //注意:若对应了CH341设备,则相应的CH341串口就已经关闭
        [DllImport("CH341PT.DLL", EntryPoint = "CH341PtNameIsCH341")]
        public static extern bool CH341PtNameIsCH341(String iPortName);   
                    //串口名,多字符,以\0结束,形如"COM2"

        
        // 发消息
        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        

        #endregion



    }
}
