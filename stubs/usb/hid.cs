// Stand-in for the Windows HID transport (src/Devices/Usb/hid.cs, over kernel32/hid.dll/setupapi),
// compiled off Windows in its place. Behind it sits the emulated USB logger (UsbLogger.cs) whose state
// comes from the JSON file(s) named by the environment variable DL_USB_LOGGER; with no file, no logger
// is plugged in. Same members as the real hid: reports of 64 bytes, replies raised on DataReceived.
using System;
using System.Collections.Generic;
using System.Threading;

namespace LanroVel.Devices.Usb
{
    public class hid
    {
        public static bool deviceOpened = false;

        public event EventHandler<report> DataReceived;

        private readonly DeviceID device;
        private UsbLogger logger;
        private int generation;
        private readonly Queue<byte[]> replies = new Queue<byte[]>();
        private bool delivering;

        public hid(DeviceID device)
        {
            this.device = device;
        }

        private bool opened => logger != null && logger.Present && logger.Generation == generation;

        /// <summary>0 已打开，1 本次打开，大于1 未找到</summary>
        public int CheckDevicePresent()
        {
            if (opened) return 0;
            logger = null;
            UsbLogger found = UsbLogger.Find(device.Pid, device.Vid);
            if (found == null || !found.Present) return 2;
            logger = found;
            generation = found.Generation;
            deviceOpened = true;
            return 1;
        }

        public void Write(report rep, string operation)
        {
            if (!opened) return;
            List<byte[]> answers = logger.Handle(rep.reportBuff);
            lock (replies)
            {
                foreach (byte[] b in answers) replies.Enqueue(b);
                if (delivering || replies.Count == 0) return;
                delivering = true;
            }
            ThreadPool.QueueUserWorkItem(_ => deliver());
        }

        /// <summary>设备应答按顺序在接收线程上送出</summary>
        private void deliver()
        {
            while (true)
            {
                byte[] b;
                lock (replies)
                {
                    if (replies.Count == 0)
                    {
                        delivering = false;
                        return;
                    }
                    b = replies.Dequeue();
                }
                Thread.Sleep(1);
                try
                {
                    DataReceived?.Invoke(this, new report(0, b));
                }
                catch (Exception)
                {
                }
            }
        }

        public int MonitorDevice()
        {
            return opened ? 0 : -1;
        }

        public int GetDeviceCount()
        {
            return UsbLogger.Count(device.Pid, device.Vid);
        }

        public void Dispose()
        {
            logger = null;
            deviceOpened = false;
            lock (replies) replies.Clear();
        }
    }
}
