// Stand-in (off Windows) for System.IO.Ports.SerialPort, with an emulated COM data logger behind it.
// 替身：Mono 的 SerialPort 不触发 DataReceived，设置 ReceivedBytesThreshold 还会抛异常。
// 本类在 LanroVel.Devices.COM 命名空间内优先于 System.IO.Ports.SerialPort 被 COMCommand 使用；
// 写入的命令帧交给模拟记录仪（EmulatedComLogger，状态来自 DL_COM_LOGGER 指向的 JSON 文件），
// 应答在线程池线程上通过 DataReceived 送回，和真串口一样。
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace LanroVel.Devices.COM
{
    public class SerialPort : IDisposable
    {
        private static ConstructorInfo argsConstructor = typeof(SerialDataReceivedEventArgs).GetConstructor(
            BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(SerialData) }, null);

        private readonly object sync = new object();
        private readonly object eventSync = new object();
        private readonly List<byte> inBuffer = new List<byte>();
        private EmulatedComLogger emulated;
        private string portName = "COM1";
        private bool isOpen;
        private int session;//每次打开/关闭加一，关闭之后迟到的应答被丢弃
        private int baudRate = 9600;
        private int dataBits = 8;
        private int receivedBytesThreshold = 1;

        public event SerialDataReceivedEventHandler DataReceived;

        public SerialPort()
        {
        }

        public SerialPort(string portName)
        {
            PortName = portName;
        }

        public string PortName
        {
            get { return portName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("PortName");
                }
                lock (sync)
                {
                    if (isOpen)
                    {
                        throw new InvalidOperationException("The PortName cannot be set while the port is open.");
                    }
                    portName = value;
                }
            }
        }

        public int BaudRate
        {
            get { return baudRate; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("BaudRate");
                }
                baudRate = value;
            }
        }

        public int DataBits
        {
            get { return dataBits; }
            set
            {
                if (value < 5 || value > 8)
                {
                    throw new ArgumentOutOfRangeException("DataBits");
                }
                dataBits = value;
            }
        }

        public StopBits StopBits { get; set; } = StopBits.One;

        public Parity Parity { get; set; } = Parity.None;

        public bool DtrEnable { get; set; }

        public int ReceivedBytesThreshold
        {
            get { return receivedBytesThreshold; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("ReceivedBytesThreshold");
                }
                receivedBytesThreshold = value;
            }
        }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public int BytesToRead
        {
            get
            {
                lock (sync)
                {
                    CheckOpen();
                    return inBuffer.Count;
                }
            }
        }

        /// <summary>
        /// 串口列表：有状态文件时只有模拟记录仪所在的串口，并告诉 CH341PT 替身这个串口名
        /// </summary>
        public static string[] GetPortNames()
        {
            EmulatedComLogger l = EmulatedComLogger.Load();
            string port = l == null ? "" : l.Port;
            try
            {
                CH341PtStubSetPort(port);
            }
            catch (Exception)
            {
                //没有 libCH341PT.so 时程序自己的 CH340.CH341PtNameIsCH341 同样会失败
            }
            return l == null ? new string[0] : new string[] { port };
        }

        [DllImport("CH341PT.DLL", EntryPoint = "CH341PtStubSetPort")]
        private static extern void CH341PtStubSetPort(string portName);

        public void Open()
        {
            lock (sync)
            {
                if (isOpen)
                {
                    throw new InvalidOperationException("The port is already open.");
                }
                EmulatedComLogger l = EmulatedComLogger.Load();
                if (l == null || !string.Equals(l.Port, portName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("The port '" + portName + "' does not exist.");
                }
                emulated = l;
                inBuffer.Clear();
                session++;
                isOpen = true;
            }
        }

        public void Close()
        {
            lock (sync)
            {
                isOpen = false;
                session++;
                inBuffer.Clear();
                emulated = null;
                System.Threading.Monitor.PulseAll(sync);
            }
        }

        public void Dispose()
        {
            Close();
        }

        public void DiscardInBuffer()
        {
            lock (sync)
            {
                CheckOpen();
                inBuffer.Clear();
            }
        }

        public void DiscardOutBuffer()
        {
            lock (sync)
            {
                CheckOpen();
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if (offset < 0 || count < 0 || buffer.Length - offset < count)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            byte[] frame = new byte[count];
            Array.Copy(buffer, offset, frame, 0, count);
            EmulatedComLogger l;
            int s;
            lock (sync)
            {
                CheckOpen();
                l = emulated;
                s = session;
            }
            ThreadPool.QueueUserWorkItem(delegate { reply(l, frame, s); });
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if (offset < 0 || count < 0 || buffer.Length - offset < count)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            lock (sync)
            {
                CheckOpen();
                if (count == 0)
                {
                    return 0;
                }
                while (inBuffer.Count == 0)
                {
                    System.Threading.Monitor.Wait(sync);
                    CheckOpen();
                }
                int n = Math.Min(count, inBuffer.Count);
                inBuffer.CopyTo(0, buffer, offset, n);
                inBuffer.RemoveRange(0, n);
                return n;
            }
        }

        private void CheckOpen()
        {
            if (!isOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
        }

        /// <summary>
        /// 模拟记录仪计算应答，按波特率等待传输时间后放入接收缓存并触发 DataReceived
        /// </summary>
        private void reply(EmulatedComLogger l, byte[] frame, int s)
        {
            try
            {
                byte[] answer = l.Answer(frame);
                if (answer == null)
                {
                    return;//记录仪不应答
                }
                Thread.Sleep(2 + (frame.Length + answer.Length) * 10 * 1000 / baudRate);
                lock (eventSync)
                {
                    lock (sync)
                    {
                        if (!isOpen || session != s)
                        {
                            return;
                        }
                        inBuffer.AddRange(answer);
                        System.Threading.Monitor.PulseAll(sync);
                        if (inBuffer.Count < receivedBytesThreshold)
                        {
                            return;
                        }
                    }
                    SerialDataReceivedEventHandler handler = DataReceived;
                    if (handler != null)
                    {
                        handler(this, createArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("COM stand-in: " + ex.Message);
            }
        }

        private static SerialDataReceivedEventArgs createArgs()
        {
            try
            {
                return argsConstructor == null ? null : (SerialDataReceivedEventArgs)argsConstructor.Invoke(new object[] { SerialData.Chars });
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
