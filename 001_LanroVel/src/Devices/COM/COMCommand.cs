/*
 * Drives a data logger over a serial port with a request/reply protocol. Each command method
 * builds a small frame, appends a one-byte additive checksum, writes it, sleeps, and retries until
 * comm_DataReceived sets that command's success flag. The handler uses the Task field, which the
 * sender sets before writing, to decide how to judge the bytes gathered in the shared
 * receiveBuffer. A session runs ShakeHands, then ConnectionCommand, whose reply ParseParameter
 * turns into ComItem settings. Download asks for the record count, then a worker thread requests
 * packets one at a time, and ParseRecord builds a DataTable from the collected packets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Threading;
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Utils;
using Microsoft.Win32;
using System.Xml;
using System.Windows;
using System.Text;

namespace LanroVel.Devices.COM
{
    /// <summary>
    /// One SerialPort plus flags shared by the sending methods and comm_DataReceived. The
    /// SerialPort class raises DataReceived on its own thread, so each flag is written there and
    /// polled here after a sleep. Task and receiveBuffer are single fields, so only one command can
    /// be waiting for a reply at a time.
    /// </summary>
    public class COMCommand
    {
        /// <summary>
        /// Settings of the connected device. Connection replaces this object with a fresh instance
        /// before parsing, and every command frame after the handshake takes its address byte from
        /// OldDeviceAddress.
        /// </summary>
        public COMParameters ComItem = new COMParameters();
        /// <summary>
        /// 数据表
        /// </summary>
        private DataTable dt = Public.CreateTable();
        /// <summary>
        /// 串口
        /// </summary>
        public string ComName;

        /// <summary>
        /// 串口设备
        /// </summary>
        public SerialPort SerialPort1 = new SerialPort();


        /// <summary>
        /// 握手标志
        /// </summary>
        public bool IsHands;
        /// <summary>
        /// 执行消息
        /// </summary>
        public string Message { get; set; }


        /// <summary>
        /// 接收缓存的字节长度
        /// </summary>
        private List<byte> receiveBuffer = new List<byte>(4096);


        /// <summary>
        /// 获取设备返回的参数
        /// </summary>
        private byte[] reecivedReturnByte = null;
        /// <summary>
        /// 连接标志
        /// </summary>
        public bool isconnection;


        /// <summary>
        /// 设备的属性存取位数据
        /// </summary>
        private byte[] PropertyAccessorial = null;
        /// <summary>
        /// 连接标志
        /// </summary>
        private bool isConnectionRC61 = false;



        /// <summary>
        /// 设时间
        /// </summary>
        public bool IsClock;
        /// <summary>
        /// 设置编号
        /// </summary>
        public bool IsId;
        /// <summary>
        /// 设置型号
        /// </summary>
        public bool IsDeviceModel;
        /// <summary>
        /// 设置行程单
        /// </summary>
        public bool IsUser;
        /// <summary>
        /// 设置参数
        /// </summary>
        public bool IsParameter;
        /// <summary>
        /// 数据总条数
        /// </summary>
        private bool IsDataSum;
        /// <summary>
        /// 终止记录
        /// </summary>
        public bool StopRecord;
        /// <summary>
        /// 当前命令类型
        /// </summary>
        private int Task { get; set; }
        /// <summary>
        /// 记录仪当前的状态
        /// 0：未启动
        /// 1：正在记录
        /// 2：停止记录
        /// 3：校验中/参数写入完成
        /// 4：设备故障
        /// </summary>
        public int OperationState { get; set; }




        /// <summary>
        /// 数据下载是否成功标志
        /// </summary>
        public bool DownLoadSuccessFlag { get; set; }

        /// <summary>
        /// 下载线程是否停止
        /// </summary>
        private bool DownLoadStopFlag = false;

        /// <summary>
        /// 下载线程是否完成标志
        /// </summary>
        public bool DownLoadFinishFlag { get; set; }


        /// <summary>
        /// 用来保存数据包上传是否成功的数组
        /// </summary>
        private bool[] prevPacketUpSucess;

        /// <summary>
        /// 当前发送的数据包ID  0，1，2，…，
        /// </summary>
        public int UpPacketIdNow { get; set; }

        /// <summary>
        /// 当前传送的数据包的长度
        /// </summary>
        private int nowPacketlen = 0;


        /// <summary>
        /// 当前接收到的数据量
        /// </summary>
        public int CurrentNumber { get; set; }

        /// <summary>
        /// 当前设备里面的数据总量
        /// </summary>
        public int DataRecordsTotal { get; set; }
        /// <summary>
        /// 总包数
        /// </summary>
        public int DataPacketSum { get; set; }

        /// <summary>
        /// 下载的过程中是否发生错误
        /// </summary>
        public bool Error { get; set; }

        /// <summary>
        /// 取消下载标志
        /// </summary>
        public bool CancelDownload = false;

        /// <summary>
        /// 串口列表
        /// </summary>
        public List<string> PortNameList;

        /// <summary>
        /// The port name is not chosen here. ShakeHands(string) or SearchHardware sets it later.
        /// PortNameList starts empty, so Connection fails until a caller fills it. The entity
        /// passed in is kept only until Connection replaces it.
        /// </summary>
        public COMCommand(COMParameters entity)
        {
            ComName = string.Empty;
            PortNameList = new List<string>();
            SerialPort1 = null;
            SerialPort1 = new SerialPort();
            // Line settings stay fixed for all commands: 115200 baud, 8 data bits, one stop bit,
            // no parity. Only the port name changes between attempts.
            SerialPort1.BaudRate = 115200;
            SerialPort1.StopBits = StopBits.One;
            SerialPort1.DataBits = 8;
            SerialPort1.Parity = Parity.None;
            // The handler is attached once, for the life of the object. Every reply to every
            // command arrives through comm_DataReceived and is routed by the current Task value.
            SerialPort1.DataReceived += new SerialDataReceivedEventHandler(comm_DataReceived);
            OperationState = 0;
            ComItem = entity;
            init();
        }



        /// <summary>
        /// 初始化
        /// </summary>
        void init()
        {
            // Clears the download result flags so a new instance never reports an earlier success
            // or error.
            DownLoadSuccessFlag = false;
            Error = false;
        }
        /// <summary>
        /// 查找硬件
        /// </summary>
        /// <param name="initialization">是否初始化</param>
        /// <returns></returns>
        public bool SearchHardware(bool initialization)
        {
            try
            {
                // ComName stays empty unless a port is found and initialization is true.
                ComName = string.Empty;
                // Probes COM0 through COM99 in order, and the first match ends the search. A new
                // SerialPort object is created for each name but is not used for the check itself.
                for (int i = 0; i < 100; i++)
                {
                    string com = "COM" + i.ToString().Trim();
                    // Builds the Win32 device path that the CH340 check expects. For example,
                    // COM12 becomes \\.\COM12.
                    string pn = "\\\\.\\" + com;
                    SerialPort cpCOM = new SerialPort(com);
                    if (SerialPort1 != null)
                    {
                        SerialPort1.Dispose();
                    }

                    // Only the device path is checked here; the port is not opened. When
                    // initialization is false, the method reports that a device exists without
                    // selecting its port.
                    if (CH340.CH341PtNameIsCH341(pn))
                    {
                        if (initialization)
                        {
                            SerialPort1.PortName = com;
                            ComName = com;
                        }
                        Message = "Find Devices";
                        return true;
                    }
                }

                //使用注册表查找驱动程序
                RegistryKey keyCom = Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
                // Fallback when no COM number passes the first check. It scans the values under
                // HKLM\Hardware\DeviceMap\SerialComm. A value whose name contains any of the three
                // spellings is taken, and its data (a port name such as "COM3") becomes the port.
                if (keyCom != null && keyCom.GetValueNames() != null)
                {
                    string[] sSubKeys = keyCom.GetValueNames();
                    foreach (string sName in sSubKeys)
                    {
                        if ((sName.IndexOf("Silabser") != -1) | (sName.IndexOf("Slabser") != -1) | (sName.IndexOf("slabser") != -1))
                        {
                            if (initialization)
                            {
                                SerialPort1.PortName = (string)keyCom.GetValue(sName);
                                ComName = (string)keyCom.GetValue(sName);
                            }
                            Message = "Find Devices";
                            return true;
                        }
                    }
                }
                // Reached only when neither search matches. A thrown exception instead returns
                // false and leaves Message unchanged.
                Message = "NO Find";
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 查找Com口列表
        /// </summary>
        /// <returns></returns>
        public List<string> SearchHardwareList()
        {
            // Collects every system-listed port name that passes either check.
            // CP210.GetPortNameIsCP210 runs only when the CH340 check fails, so no name is added
            // twice.
            List<string> comNameList = new List<string>();
            try
            {
                string[] portNameList = SerialPort.GetPortNames();

                foreach (string name in portNameList)
                {
                    if (SerialPort1 != null)
                    {
                        SerialPort1.Dispose();
                    }

                    if (CH340.CH341PtNameIsCH341("\\\\.\\" + name))
                    {
                        Message = "Find Devices";
                        comNameList.Add(name);
                    }
                    else
                    {
                        if (CP210.GetPortNameIsCP210(name))
                        {
                            Message = "Find Devices";
                            comNameList.Add(name);
                        }
                    }
                }
                // Message ends as "NO Find" whatever the loop found, so callers should judge the
                // result by the returned list's count.
                Message = "NO Find";
            }
            catch (Exception ex)
            {
                // Any exception discards the names found so far and returns an empty list.
                return new List<string>();
            }
            return comNameList;
        }

        /// <summary>
        /// 握手命令
        /// </summary>
        /// <returns></returns>
        public bool ShakeHands()
        {
            try
            {
                // Cleared first so that a 0xa5 reply from an earlier call cannot count as success
                // now.
                IsHands = false;
                byte[] bytes = new byte[5];
                // Three attempts (i = 1 to 3), each followed by a 500 ms wait. A silent device
                // therefore fails after about 1.5 s. The flag is rechecked at the top of each
                // pass.
                for (int i = 1; i < 4; i++)
                {
                    if (IsHands)
                    {
                        break;
                    }
                    // Task must be set before writing. Otherwise the handler would judge the reply
                    // by the rules of the previous command.
                    Task = 1;
                    // Emptying the buffer makes index 0 the first byte of this reply, which the
                    // handler's fixed positions rely on.
                    receiveBuffer.Clear();
                    try
                    {
                        if (!SerialPort1.IsOpen)
                        {
                            SerialPort1.Open();
                        }
                        // The frame is header 0xcc, then 0x00, 0x0a, a mode byte, and the
                        // checksum. The checksum is the low byte of the sum of the first four:
                        // 0xcc + 0x0a = 204 + 10 = 214 = 0xd6.
                        bytes[0] = 0xcc;
                        bytes[1] = 0x00;
                        bytes[2] = 0x0a;
                        bytes[3] = 0x00;//0x00:Quick communication 0x01:Sync data
                        bytes[4] = 0xd6;
                        // DTR is driven low then high before each write. Every command in this
                        // class repeats the same step.
                        SerialPort1.DtrEnable = false;
                        SerialPort1.DtrEnable = true;
                        // Write errors and open failures are swallowed per attempt, so a busy or
                        // missing port simply uses up the retries and ends as "Handshake Fail".
                        SerialPort1.Write(bytes, 0, 5);
                    }
                    catch
                    {

                    }
                    System.Threading.Thread.Sleep(500);
                }

                // The port is closed on both outcomes. Each later command reopens it when it finds
                // it closed.
                if (IsHands)
                {
                    try
                    {
                        if (SerialPort1.IsOpen)
                            SerialPort1.Close();
                    }
                    catch (Exception e) { }
                    Message = "Handshake Success";
                    return true;
                }
                Message = Consts.T._("连接失败");
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                Message = "Handshake Fail";
                return false;
            }
            catch (Exception)
            {
                Message = "Handshake Fail";
                return false;
            }
        }

        /// <summary>
        /// 握手命令
        /// </summary>
        /// <returns></returns>
        public bool ShakeHands(string portName)
        {
            try
            {
                IsHands = false;
                // Same exchange as ShakeHands(), but first points the port at portName. Setting
                // PortName while the port is open throws, and the outer catch turns that into
                // false.
                SerialPort1.PortName = portName;
                byte[] bytes = new byte[5];
                for (int i = 1; i < 4; i++)
                {
                    if (IsHands)
                    {
                        break;
                    }
                    Task = 1;
                    receiveBuffer.Clear();
                    try
                    {
                        if (!SerialPort1.IsOpen)
                        {
                            SerialPort1.Open();
                        }
                        bytes[0] = 0xcc;
                        bytes[1] = 0x00;
                        bytes[2] = 0x0a;
                        bytes[3] = 0x00;//0x00:Quick communication 0x01:Sync data
                        bytes[4] = 0xd6;
                        SerialPort1.DtrEnable = false;
                        SerialPort1.DtrEnable = true;
                        SerialPort1.Write(bytes, 0, 5);
                    }
                    catch
                    {

                    }
                    System.Threading.Thread.Sleep(500);
                }

                if (IsHands)
                {
                    try
                    {
                        if (SerialPort1.IsOpen)
                            SerialPort1.Close();
                    }
                    catch (Exception e) { }
                    Message = "Handshake Success";
                    return true;
                }
                Message = Consts.T._("连接失败");
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                Message = "Handshake Fail";
                return false;
            }
            catch (Exception)
            {
                Message = "Handshake Fail";
                return false;
            }
        }

        /// <summary>
        /// 连接设备
        /// </summary>
        /// <returns></returns>
        public bool Connection()
        {
            // Tries ports in list order. The first port that answers the handshake decides the
            // result, and later ports are not tried even if the connection query then fails.
            if (PortNameList.Count > 0)
            {
                foreach (string com in PortNameList)
                {
                    if (ShakeHands(com))
                    {
                        // Recorded before the query so that ComName names the port that answered,
                        // even when the method then returns false.
                        ComName = com;
                        if (ConnectionCommand())
                        {
                            // A fresh COMParameters is created so that no value from an earlier
                            // device survives. ParseParameter then fills it from the reply bytes
                            // captured by comm_DataReceived.
                            ComItem = new COMParameters();
                            bool flage = ParseParameter(reecivedReturnByte);
                            if (flage)
                            {
                                // A parsed but incompatible device returns false without changing
                                // Message or OperationState.
                                if (!ComItem.IsCompatible)
                                {
                                    return false;
                                }

                                Message = "Connect Success";
                                // OperationState 1 is set only on this path. SetParameterCommand
                                // later moves it to 3.
                                OperationState = 1;
                                return true;
                            }
                            else
                            {
                                Message = "Parameter parsing error";
                                return false;
                            }
                        }
                        else
                        {
                            Message = "Connect Fail";
                            return false;
                        }
                    }
                }
                Message = "Connect Fail";
                return false;
            }
            else
            {
                Message = "Connect Fail";
                return false;
            }
        }

        /// <summary>
        /// 查询连接状态命令
        /// </summary>
        /// <returns></returns>
        public bool ConnectionCommand()
        {

            try
            {//先把之前的内存数据清空
                // Zeroes the previous reply in place. If this query then fails, old bytes cannot
                // be parsed as a fresh answer; the array is only replaced when a new valid reply
                // arrives.
                if (reecivedReturnByte != null && reecivedReturnByte.Length != 0)//删除协议中设备返回的属性存取位的数据
                {
                    //消除 上一次读取的记录
                    for (int i = 0; i <= reecivedReturnByte.Length - 1; i++)
                    {
                        reecivedReturnByte[i] = 0;
                    }
                }
                isconnection = false;
                // Three attempts with 500 ms waits. Success is signalled by comm_DataReceived
                // setting isconnection under Task 2.
                for (int i = 1; i < 4; i++)
                {
                    if (isconnection)
                    {
                        break;
                    }
                    Task = 2;
                    receiveBuffer.Clear();
                    if (!SerialPort1.IsOpen)
                    {
                        SerialPort1.Open();
                    }
                    byte[] bytes = new byte[5];
                    // The checksum loop also covers bytes[4], which is still zero at that point.
                    // It therefore equals the low byte of 0xcc + 0x06 = 0xd2, and the same holds
                    // for every fixed-size frame below.
                    int sum = 0x00;
                    bytes[0] = 0xcc;
                    bytes[1] = 0x00;
                    bytes[2] = 0x06;
                    bytes[3] = 0x00;
                    SerialPort1.DtrEnable = false;
                    for (int j = 0; j < bytes.Length; j++)
                    {
                        sum = sum + bytes[j];
                    }
                    sum = sum & 0xff;
                    bytes[4] = (byte)sum;
                    SerialPort1.DtrEnable = true;
                    // Both driver buffers are emptied and the event threshold is set to one byte,
                    // so DataReceived fires as soon as any reply byte arrives. Leftover bytes from
                    // an earlier exchange cannot shift the reply positions.
                    SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                    SerialPort1.ReceivedBytesThreshold = 1;
                    SerialPort1.DiscardInBuffer();
                    SerialPort1.Write(bytes, 0, 5);
                    System.Threading.Thread.Sleep(500);
                }
                if (isconnection)
                {
                    try
                    {
                        if (SerialPort1.IsOpen)
                            SerialPort1.Close();
                    }
                    catch (Exception e) { }
                    //判断是不是RC61,RH101,P31系列，如果是的话还要获取设备的属性存取位

                    if (receiveBuffer[3] == 0x3D || receiveBuffer[3] == 0x3E || receiveBuffer[3] == 0x40 || receiveBuffer[3] == 0x3F || receiveBuffer[3] == 0x50)
                    {
                        // For the five listed values of reply byte 3, a second query is needed. If
                        // it fails, the whole connection fails, even though the first reply was
                        // valid.
                        if (ConnectDeviceRC61())
                        {
                            //追加数据到原数组后面

                            byte[] combined = new byte[reecivedReturnByte.Length + PropertyAccessorial.Length];

                            // Appends the second reply after the first. With the usual 160- and
                            // 100-byte replies this gives 260 bytes, a length ParseParameter
                            // recognises when it reads the model byte.
                            System.Array.Copy(reecivedReturnByte, 0, combined, 0, reecivedReturnByte.Length);

                            System.Array.Copy(PropertyAccessorial, 0, combined, reecivedReturnByte.Length, PropertyAccessorial.Length);

                            reecivedReturnByte = new byte[combined.Length];

                            System.Array.Copy(combined, reecivedReturnByte, combined.Length);
                            return true;
                        }
                        else
                        {
                            isconnection = false;
                            return false;
                        }
                    }

                    return true;
                }

                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 连接RC61查询属性存取位
        /// </summary>
        /// <returns></returns>
        private bool ConnectDeviceRC61()
        {
            // Same retry pattern as ConnectionCommand, but under Task 10 with command byte 0x0c.
            // The handler stores the reply in PropertyAccessorial.
            isConnectionRC61 = false;
            for (int i = 1; i < 4; i++)
            {
                if (isConnectionRC61)
                {
                    break;
                }
                Task = 10;
                receiveBuffer.Clear();
                if (!SerialPort1.IsOpen)
                {
                    SerialPort1.Open();
                }
                byte[] bytes = new byte[5];
                int sum = 0x00;
                bytes[0] = 0xcc;
                bytes[1] = 0x00;
                bytes[2] = 0x0c;
                bytes[3] = 0x00;
                SerialPort1.DtrEnable = false;
                for (int j = 0; j < bytes.Length; j++)
                {
                    sum = sum + bytes[j];
                }
                sum = sum & 0xff;
                bytes[4] = (byte)sum;
                SerialPort1.DtrEnable = true;
                SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                SerialPort1.ReceivedBytesThreshold = 1;
                SerialPort1.DiscardInBuffer();
                SerialPort1.Write(bytes, 0, 5);
                System.Threading.Thread.Sleep(500);
            }
            if (isConnectionRC61)
            {
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                // isconnection mirrors the outcome so callers that check only that field see the
                // combined result.
                isconnection = true;
                return true;
            }
            else
            {
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                isconnection = false;
                return false;
            }
        }

        /// <summary>
        /// 设置设备时间
        /// </summary>
        /// <returns></returns>
        public bool SetDeviceTime()
        {
            // Task is set once before the loop here. The other commands set it inside each pass,
            // which has the same effect because nothing else changes it in between.
            IsClock = false;
            Task = 4;
            for (int i = 0; i < 3; i++)
            {
                if (IsClock)
                {
                    break;
                }
                receiveBuffer.Clear();
                if (!SerialPort1.IsOpen)
                {
                    SerialPort1.Open();
                }
                byte[] bytes = new byte[12];
                try
                {
                    // Clearing the cached time-zone data makes the DateTime.Now reads below use
                    // the current zone settings. A failure here is ignored and the command is
                    // still sent.
                    TimeZoneInfo.ClearCachedData();
                }
                catch (Exception)
                {

                }
                int sum = 0x00;
                // The year is sent big-endian in two bytes. For example, 2048 gives 2048 / 256 = 8
                // and 2048 % 256 = 0.
                int yearHigh = DateTime.Now.Year / 256;
                int yearLow = DateTime.Now.Year % 256;
                // The 12-byte frame holds header 0x33, the device address, command 0x07, 0x00, the
                // year in two bytes, then month, day, hour, minute and second, then the checksum.
                // Each field is read from the clock separately.
                bytes[0] = 0x33;
                bytes[1] = (byte)(ComItem.OldDeviceAddress);
                bytes[2] = 0x07;
                bytes[3] = 0x00;
                bytes[4] = (byte)(yearHigh);
                bytes[5] = (byte)(yearLow);
                bytes[6] = (byte)(DateTime.Now.Month);
                bytes[7] = (byte)(DateTime.Now.Day);
                bytes[8] = (byte)(DateTime.Now.Hour);
                bytes[9] = (byte)(DateTime.Now.Minute);
                bytes[10] = (byte)(DateTime.Now.Second);
                SerialPort1.DtrEnable = false;
                for (int j = 0; j < bytes.Length; j++)
                {
                    sum = sum + bytes[j];
                }
                sum = sum & 0xff;
                bytes[11] = (byte)sum;
                SerialPort1.DtrEnable = true;
                SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                SerialPort1.ReceivedBytesThreshold = 1;
                SerialPort1.DiscardInBuffer();
                SerialPort1.Write(bytes, 0, 12);
                System.Threading.Thread.Sleep(500);
            }
            // Success is decided only by the handler seeing 0xa3 as the second reply byte.
            if (IsClock)
            {
                Message = Consts.T._("设备时间");
                return true;
            }
            try
            {
                if (SerialPort1.IsOpen)
                    SerialPort1.Close();
            }
            catch (Exception e) { }
            Message = "Set Clock Fail";
            return false;
        }

        /// <summary>
        /// 设置设备编号
        /// </summary>
        /// <param name="userid">编号</param>
        /// <returns></returns>

        public bool SetSerialNumber(string userid)
        {
            string id;
            // Keeps the last ten characters. For example, "ABC1234567890" becomes "1234567890". A
            // shorter id is sent as is.
            if (userid.Length > 10)
                id = userid.Substring(userid.Length - 10, 10);
            else
                id = userid;
            IsId = false;
            Task = 8;
            for (int i = 0; i < 3; i++)
            {
                if (IsId)
                {
                    break;
                }

                receiveBuffer.Clear();
                if (!SerialPort1.IsOpen)
                {
                    SerialPort1.Open();
                }
                byte[] bytes = new byte[15];
                int sum = 0x00;
                bytes[0] = 0x33;
                bytes[1] = (byte)(ComItem.OldDeviceAddress);
                bytes[2] = 0x0b;
                bytes[3] = 0x00;
                // Encoding 0 is the default code page. The encoded bytes fill positions 4 to 13,
                // and unused positions stay zero, matching the ten-byte field that ParseParameter
                // reads at 138 to 147.
                byte[] userIDByte = System.Text.Encoding.GetEncoding(0).GetBytes(id);
                for (int k = 0; k < userIDByte.Length; k++)
                {
                    bytes[k + 4] = userIDByte[k];
                }
                SerialPort1.DtrEnable = false;
                for (int j = 0; j < bytes.Length; j++)
                {
                    sum = sum + bytes[j];
                }
                sum = sum & 0xff;
                bytes[14] = (byte)sum;
                SerialPort1.DtrEnable = true;
                SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                SerialPort1.ReceivedBytesThreshold = 1;
                SerialPort1.DiscardInBuffer();
                SerialPort1.Write(bytes, 0, 15);
                // Waits one second per attempt, three attempts in all. The handler accepts 0xa7 as
                // the second reply byte.
                System.Threading.Thread.Sleep(1000);
            }
            if (IsId)
            {
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                Message = Consts.T._("编码设置成功");
                return true;
            }
            try
            {
                if (SerialPort1.IsOpen)
                    SerialPort1.Close();
            }
            catch (Exception e) { }
            Message = Consts.T._("编码设置失败");
            return false;
        }


        /// <summary>
        /// 设置设备型号
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool SetDeviceModel(int Model)
        {
            IsDeviceModel = false;
            Task = 11;
            // Four attempts of one second each. The reply must carry 0xac as its second byte.
            for (int i = 0; i < 4; i++)
            {
                if (IsDeviceModel)
                {
                    break;
                }
                receiveBuffer.Clear();
                if (!SerialPort1.IsOpen)
                {
                    SerialPort1.Open();
                }
                byte[] bytes = new byte[6];
                int sum = 0x00;
                bytes[0] = 0x33;
                bytes[1] = (byte)(ComItem.OldDeviceAddress);
                bytes[2] = 0x04;
                bytes[3] = 0x00;
                // Only the low eight bits of Model are sent. For example, 300 goes out as 44.
                bytes[4] = (byte)Model;
                SerialPort1.DtrEnable = false;
                for (int j = 0; j < bytes.Length; j++)
                {
                    sum = sum + bytes[j];
                }
                sum = sum & 0xff;
                bytes[5] = (byte)sum;
                SerialPort1.DtrEnable = true;
                SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                SerialPort1.ReceivedBytesThreshold = 1;
                SerialPort1.DiscardInBuffer();
                SerialPort1.Write(bytes, 0, 6);
                System.Threading.Thread.Sleep(1000);
            }
            if (IsDeviceModel)
            {
                Message = "Set Model Success";
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                return true;
            }

            Message = "Set Model Fail";
            try
            {
                if (SerialPort1.IsOpen)
                    SerialPort1.Close();
            }
            catch (Exception e) { }
            return false;
        }

        /// <summary>
        /// 设置行程单
        /// </summary>
        /// <param name="strUser"></param>
        /// <returns></returns>
        public bool SetTravelDSC(string strUser)
        {
            IsUser = false;
            Task = 5;
            // Up to ten attempts with a two-second wait each, so a silent device holds the caller
            // for about 20 s.
            for (int i = 0; i < 10; i++)
            {
                if (IsUser)
                {
                    break;
                }
                receiveBuffer.Clear();
                if (!SerialPort1.IsOpen)
                {
                    SerialPort1.Open();
                }
                byte[] bytes = new byte[105];
                int sum = 0x00;
                bytes[0] = 0x33;
                bytes[1] = (byte)(ComItem.OldDeviceAddress);
                bytes[2] = 0x09;
                bytes[3] = 0x00;
                byte[] user = System.Text.Encoding.GetEncoding(0).GetBytes(strUser);
                // At most 100 encoded bytes are copied into positions 4 to 103. Longer text is
                // cut, and shorter text leaves zeros that ParseParameter strips when it reads the
                // same 100-byte field back.
                for (int k = 0; k < user.Length && k < 100; k++)
                {
                    bytes[k + 4] = user[k];
                }
                SerialPort1.DtrEnable = false;
                for (int j = 0; j < bytes.Length; j++)
                {
                    sum = sum + bytes[j];
                }
                sum = sum & 0xff;
                bytes[104] = (byte)sum;
                SerialPort1.DtrEnable = true;
                SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                SerialPort1.ReceivedBytesThreshold = 1;
                SerialPort1.DiscardInBuffer();
                SerialPort1.Write(bytes, 0, 105);
                System.Threading.Thread.Sleep(2000);
            }
            if (IsUser)
            {
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                Message = Consts.T._("用户信息设置成功");
                return true;
            }
            try
            {
                if (SerialPort1.IsOpen)
                    SerialPort1.Close();
            }
            catch (Exception e) { }
            Message = Consts.T._("设置用户信息失败");
            return false;
        }



        /// <summary>
        /// 终止记录
        /// </summary>
        /// <returns></returns>
        public bool stopLogger()
        {
            // Four attempts of 500 ms. The handler accepts 0xaa as the second reply byte.
            StopRecord = false;
            Task = 9;
            for (int i = 0; i < 4; i++)
            {
                if (StopRecord)
                {
                    break;
                }
                receiveBuffer.Clear();
                if (!SerialPort1.IsOpen)
                {
                    SerialPort1.Open();
                }
                byte[] bytes = new byte[5];
                int sum = 0x00;
                // Same five-byte shape as the other queries, with command byte 0x08 and the
                // checksum computed over the first four bytes.
                bytes[0] = 0x33;
                bytes[1] = (byte)(ComItem.OldDeviceAddress);
                bytes[2] = 0x08;
                bytes[3] = 0x00;
                SerialPort1.DtrEnable = false;
                for (int j = 0; j < bytes.Length; j++)
                {
                    sum = sum + bytes[j];
                }
                sum = sum & 0xff;
                bytes[4] = (byte)sum;
                SerialPort1.DtrEnable = true;
                SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                SerialPort1.ReceivedBytesThreshold = 1;
                SerialPort1.DiscardInBuffer();
                SerialPort1.Write(bytes, 0, 5);
                System.Threading.Thread.Sleep(500);
            }
            if (StopRecord)
            {
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception e) { }
                Message = "Stop Success";
                return true;
            }
            try
            {
                if (SerialPort1.IsOpen)
                    SerialPort1.Close();
            }
            catch (Exception e) { }
            Message = "Stop Fail";
            return false;
        }


        /// <summary>
        /// 发送参数命令
        /// </summary>
        public bool SetParameterCommand(COMParameters argument)
        {
            try
            {
                IsParameter = false;
                Task = 3;
                //上下限值临时变量
                int tmpValue;
                // The interval in seconds is split into hours, minutes and seconds. For example,
                // 3725 gives hour 1, min 2, sec 5. ParseParameter recombines these three bytes as
                // h*3600 + m*60 + s.
                int hour = argument.IntervalValue / 3600;
                int min = (argument.IntervalValue % 3600) / 60;
                int sec = (argument.IntervalValue % 3600) % 60;
                for (int i = 0; i < 3; i++)
                {
                    if (IsParameter)
                    {
                        break;
                    }
                    receiveBuffer.Clear();
                    if (!SerialPort1.IsOpen)
                    {
                        SerialPort1.Open();
                    }
                    // The frame length comes from argument.ParByteLen. Bytes not set by the branch
                    // below stay zero, and the last byte always holds the checksum.
                    byte[] bytes = new byte[argument.ParByteLen];
                    int sum = 0x00;
                    bytes[0] = 0x33;
                    // Addresses the device by its current address from ComItem. Byte 11 carries
                    // argument.NewDeviceAddress, the address the device should take.
                    bytes[1] = (byte)(ComItem.OldDeviceAddress);
                    bytes[2] = 0x05;
                    bytes[3] = 0x00;
                    bytes[4] = (byte)(hour);
                    bytes[5] = (byte)(min);
                    bytes[6] = (byte)(sec);
                    //温度上限
                    tmpValue = Convert.ToInt32(Convert.ToSingle(argument.UpperLimitTempValue[0] * 10));
                    bytes[7] = (byte)(tmpValue >> 8);
                    bytes[8] = (byte)tmpValue;
                    //温度下限
                    tmpValue = Convert.ToInt32(Convert.ToSingle(argument.LowerLimitTempValue[0] * 10));
                    bytes[9] = (byte)(tmpValue >> 8);
                    bytes[10] = (byte)tmpValue;
                    bytes[11] = (byte)argument.NewDeviceAddress;
                    bytes[12] = (byte)(argument.ButtonStopAllowValue);
                    bytes[13] = (byte)(argument.DelayTimeValue);
                    bytes[14] = (byte)(argument.KeyToneAllowValue);
                    bytes[15] = (byte)(argument.AlarmToneAllowValue);
                    bytes[16] = (byte)(argument.SensorTempUnitVAL);
                    // The temperature correction fits in one byte as tenths. For example, -0.5
                    // becomes -5, sent as 0xFB, which ParseParameter reads back as 25.1 - 25.6 =
                    // -0.5.
                    tmpValue = Convert.ToInt32(Convert.ToSingle(argument.RegulateTValue * 10));
                    bytes[17] = (byte)(tmpValue);
                    // Three layouts are chosen in order. The first is second-sensor limits without
                    // the 0x30 protocol. The second is model 0x28, which sends zeros in bytes 18
                    // to 23. The third is the 0x30 protocol, which also covers a second sensor
                    // under that protocol.
                    if (argument.Sensor2AlarmAviable && !(argument.ProtocolVersion == 0x30))
                    {
                        //湿度上限
                        tmpValue = Convert.ToInt32(Convert.ToSingle(argument.UpperLimitHumiValue[0] * 10));
                        bytes[18] = (byte)(tmpValue >> 8);
                        bytes[19] = (byte)tmpValue;
                        //湿度下限
                        tmpValue = Convert.ToInt32(Convert.ToSingle(argument.LowerLimitHumiValue[0] * 10));
                        bytes[20] = (byte)(tmpValue >> 8);
                        bytes[21] = (byte)tmpValue;
                        //湿度矫正值
                        tmpValue = Convert.ToInt32(Convert.ToSingle(argument.RegulateHValue * 10));
                        bytes[22] = (byte)(tmpValue >> 8);
                        bytes[23] = (byte)tmpValue;
                    }
                    //RC-51H
                    else if (argument.ModelValue == 0x28)
                    {
                        bytes[18] = (byte)(0x00);
                        bytes[19] = (byte)(0x00);
                        bytes[20] = (byte)(0x00);
                        bytes[21] = (byte)(0x00);
                        bytes[22] = (byte)(0x00);
                        bytes[23] = (byte)(0x00);
                    }
                    else if (argument.ProtocolVersion == 0x30)
                    {

                        //湿度上限
                        tmpValue = Convert.ToInt32(Convert.ToSingle(argument.UpperLimitHumiValue[0] * 10));
                        bytes[18] = (byte)(tmpValue >> 8);
                        bytes[19] = (byte)tmpValue;
                        //湿度下限
                        tmpValue = Convert.ToInt32(Convert.ToSingle(argument.LowerLimitHumiValue[0] * 10));
                        bytes[20] = (byte)(tmpValue >> 8);
                        bytes[21] = (byte)tmpValue;
                        //湿度矫正值
                        tmpValue = Convert.ToInt32(Convert.ToSingle(argument.RegulateHValue * 10));
                        bytes[22] = (byte)(tmpValue >> 8);
                        bytes[23] = (byte)tmpValue;

                        // Bytes 24 to 28 are written only under protocol 0x30. Byte 29 is written
                        // only when MaxMinValueTypeAviable is set; otherwise it stays zero.
                        bytes[24] = (byte)argument.StroageModelValue;
                        bytes[25] = (byte)argument.SensorTypeValue;
                        bytes[26] = (byte)argument.IntervalShortenedValue;
                        bytes[27] = (byte)argument.DisplayTimeValue;
                        bytes[28] = (byte)argument.AlarmToneInervalValue;
                        if (argument.MaxMinValueTypeAviable)
                        {
                            bytes[29] = (byte)argument.MaxMinValueType;
                        }
                    }
                    SerialPort1.DtrEnable = false;
                    // The sum includes the last byte while it is still zero, so it equals the sum
                    // of all payload bytes.
                    for (int j = 0; j <= argument.ParByteLen - 1; j++)
                    {
                        sum = sum + bytes[j];
                    }
                    sum = sum & 0xff;
                    bytes[argument.ParByteLen - 1] = (byte)sum;
                    SerialPort1.DtrEnable = true;
                    SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                    SerialPort1.ReceivedBytesThreshold = 1;
                    SerialPort1.DiscardInBuffer();
                    SerialPort1.Write(bytes, 0, argument.ParByteLen);
                    System.Threading.Thread.Sleep(1000);
                }
                if (IsParameter)
                {
                    try
                    {
                        if (SerialPort1.IsOpen)
                            SerialPort1.Close();
                    }
                    catch (Exception e) { }
                    // OperationState 3 marks that a parameter write completed. It is set only
                    // after the 0xa0 acknowledgement.
                    OperationState = 3;
                    Message = Consts.T._("参数设置成功");
                    return true;
                }
                else
                {
                    Message = Consts.T._("参数设置失败");
                    try
                    {
                        if (SerialPort1.IsOpen)
                            SerialPort1.Close();
                    }
                    catch (Exception e) { }
                    Message = Consts.T._("参数设置失败");
                    return false;
                }
            }
            catch (Exception)
            {
                // Reached when building the frame throws, for example when ParByteLen is smaller
                // than the highest byte index written above.
                Message = Consts.T._("参数设置失败");
                return false;
            }
        }


        /// <summary>
        /// 获取数据总量
        /// </summary>
        /// <returns></returns>

        public bool GetRecordsNumber()
        {
            try
            {
                // Three attempts of 500 ms. On a valid 11-byte reply, comm_DataReceived sets the
                // counts and also resets all download state used by downloadRecords.
                IsDataSum = false;
                for (int i = 1; i < 4; i++)
                {
                    if (IsDataSum)
                    {
                        break;
                    }
                    Task = 6;
                    receiveBuffer.Clear();
                    if (!SerialPort1.IsOpen)
                    {
                        SerialPort1.Open();
                    }
                    byte[] bytes = new byte[5];
                    int sum = 0x00;
                    bytes[0] = 0x33;
                    bytes[1] = (byte)(ComItem.OldDeviceAddress);
                    // Command 0x01 asks for the record count. The reply carries the count
                    // big-endian in bytes 1 and 2, with a checksum in byte 10.
                    bytes[2] = 0x01;
                    bytes[3] = 0x00;
                    SerialPort1.DtrEnable = false;
                    for (int j = 0; j <= bytes.Length - 1; j++)
                    {
                        sum = sum + bytes[j];
                    }
                    sum = sum & 0xff;
                    bytes[4] = (byte)sum;
                    SerialPort1.DtrEnable = true;
                    SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                    SerialPort1.ReceivedBytesThreshold = 1;
                    SerialPort1.DiscardInBuffer();
                    SerialPort1.Write(bytes, 0, 5);
                    System.Threading.Thread.Sleep(500);
                }
                // The port is closed only on success, before getRecords starts the packet loop,
                // which reopens it for each request.
                if (IsDataSum)
                {
                    try
                    {
                        if (SerialPort1.IsOpen)
                            SerialPort1.Close();
                    }
                    catch (Exception e) { }
                    return true;
                }
                else {
                    Message = Consts.T._("读取数据失败");
                    return false;
                }
            }
            catch (Exception e)
            {
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception ex) { }
                return false;
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public void getRecords()
        {
            // Resets the caller-visible flags before the count query, so pollers never see the
            // outcome of a previous download.
            CancelDownload = false;
            DownLoadSuccessFlag = false;
            DownLoadFinishFlag = false;
            // No thread is started when the query fails or the device holds zero records. In that
            // case DownLoadFinishFlag stays false.
            if (GetRecordsNumber() && DataPacketSum > 0)
            {
                Thread downloadThread;
                downloadThread = new Thread(new ParameterizedThreadStart(downloadRecords));
                // A foreground thread keeps the process alive until the download loop ends.
                downloadThread.IsBackground = false;
                // Passes the packet delay that ParseParameter copied from ComItem.UploadSpeed. It
                // is 300 ms if no device has been parsed.
                downloadThread.Start(uploadSpeed);
            }
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="uploadSpeed"></param>
        private void downloadRecords(object uploadSpeed)
        {
            // Runs until DownLoadStopFlag is set. This happens when the handler accepts the last
            // packet, when a request cannot be written, or on cancel or failure here.
            while (!DownLoadStopFlag)
            {
                // Cancel is checked only between packets. The flag is consumed so that a later
                // getRecords does not stop at once.
                if (CancelDownload)
                {
                    CancelDownload = false;//将控制线程暂停的标志重置，免得在userForm里面检测后还误以为线程暂停
                    DownLoadStopFlag = true;//本线程的停止线程标志为true
                    break;
                }
                // Each packet gets five checks and four requests: check, send, sleep, repeated,
                // and a fifth check before giving up. With the default 300 ms delay this allows
                // about 1.2 s per packet.
                for (int num = 0; num <= 4; num++)
                {
                    // The flag is set by the handler once the packet's checksum passes. Moving to
                    // the next ID and breaking returns to the while loop, which ends when the last
                    // packet set DownLoadStopFlag.
                    if (prevPacketUpSucess[UpPacketIdNow])
                    {
                        UpPacketIdNow += 1;
                        break;//退出for循环
                    }
                    else if (num >= 4)
                    {
                        //五次都没有下载成功，退出下载 
                        if (receivedData.Count > 0)
                        {
                            // After five failed checks, whatever packets arrived are still parsed
                            // and stored in ComItem.RecordDT. CalculateParameters is not run on
                            // this path.
                            DataTable partialDt = ParseRecord(receivedData);
                            if (partialDt.Rows.Count != 0)
                                ComItem.RecordDT = partialDt;
                        }
                        DownLoadSuccessFlag = false;//下载数据不成功
                        Message = Consts.T._("读取数据失败");
                        DownLoadStopFlag = true;//本tread线程准备停止
                        DownLoadFinishFlag = true;
                        try
                        {
                            if (SerialPort1.IsOpen)
                                SerialPort1.Close();
                        }
                        catch (Exception e) { }
                        return;//结束，跳出线程
                    }
                    // downloadCommand returns false only after its catch has already set
                    // DownLoadStopFlag, so breaking here also ends the while loop.
                    if (!downloadCommand(UpPacketIdNow))
                        break;//如果发送命令失败则退出FOR循环
                    // Gives the device time to send the packet before the next check of its flag.
                    System.Threading.Thread.Sleep(Convert.ToInt32(uploadSpeed));
                }
            }
            //当收到stopThreadFlag 标志为true时，处理收到的字节（ReceivedData变量） 写入表格中
            //当数据下载完整之后，讲数据显示于表格

            if (receivedData.Count > 0)
            {
                // Parsed rows replace ComItem.RecordDT only when at least one row results. An
                // empty parse leaves the previous table untouched.
                DataTable dt = ParseRecord(receivedData);

                if (dt.Rows.Count != 0)
                {
                    ComItem.RecordDT = dt;
                    ComItem.CalculateParameters();
                }
            }
            DownLoadFinishFlag = true;
            // Success means every packet was acknowledged. A run stopped by cancel therefore ends
            // with DownLoadFinishFlag true but DownLoadSuccessFlag false.
            DownLoadSuccessFlag = Array.TrueForAll(prevPacketUpSucess, p => p);//所有数据包都接收成功才算下载成功
        }

        /// <summary>
        /// 下载数据每一包内容
        /// </summary>
        /// <param name="packetID"></param>
        private bool downloadCommand(int packetID)
        {
            try
            {
                // Task 7 makes the handler check replies against the expected packet length for
                // UpPacketIdNow.
                Task = 7;
                receiveBuffer.Clear();
                if (!SerialPort1.IsOpen)
                {
                    SerialPort1.Open();
                }
                byte[] bytes = new byte[5];
                int sum = 0x00;
                bytes[0] = 0x33;
                bytes[1] = (byte)(ComItem.OldDeviceAddress);
                bytes[2] = 0x02;
                // The packet ID travels in one byte, so an ID of 300 would be sent as 44.
                bytes[3] = (byte)(packetID);
                SerialPort1.DtrEnable = false;
                for (int j = 0; j <= bytes.Length - 1; j++)
                {
                    sum = sum + bytes[j];
                }
                sum = sum & 0xff;
                bytes[4] = (byte)sum;
                SerialPort1.DtrEnable = true;
                SerialPort1.DiscardOutBuffer();//丢弃来自串口驱动程序的传出的数据
                SerialPort1.ReceivedBytesThreshold = 1;
                SerialPort1.DiscardInBuffer();
                SerialPort1.Write(bytes, 0, 5);
                // True means only that the request was written. Whether the packet arrived is
                // decided later by the handler setting prevPacketUpSucess.
                return true;
            }
            catch (Exception e)
            {
                // A write failure stops the download thread, marks the device as disconnected and
                // disposes the port. Any further command on this object then needs a new
                // SerialPort.
                DownLoadStopFlag = true;//下载数据不成功
                DownLoadSuccessFlag = false;//标志设备没有连接
                isconnection = false;
                UpLoadInterrupt = true;
                Message = Consts.T._("读取数据失败");
                try
                {
                    if (SerialPort1.IsOpen)
                    {
                        SerialPort1.Close();
                        SerialPort1.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        SerialPort1.Dispose();
                    }
                    catch (Exception exc) { }
                }
                Message = Consts.T._("数据上传遇到异常错误，请重启程序");

                System.Threading.Thread.Sleep(1000);
                return false;
            }
        }

        /// <summary>
        /// Set when a packet request could not be written. Nothing in this class clears it again.
        /// </summary>
        public bool UpLoadInterrupt = false;

        /// <summary>
        /// Counts every byte read by the handler across all commands. It is never reset here.
        /// </summary>
        private long receivedCount = 0; //设置接收数据计数器

        /// <summary>
        /// Holds each accepted packet whole, including its leading byte and trailing checksum, in
        /// arrival order. The count query clears it, and ParseRecord reads it.
        /// </summary>
        private List<byte[]> receivedData = new List<byte[]>();

        /// <summary>
        /// 上一包数据包长度
        /// </summary>
        private int lastPacketLen = 0;

        /// <summary>
        /// 数据记录长度，1：一个温度数据，2：二个数据（温湿度等）
        /// </summary>
        private int recordLength = 2;

        /// <summary>
        /// 数据包单包数据记录数量
        /// </summary>
        private int packetRecordNumber = 100;//默认一包100个数据

        /// <summary>
        /// 下载数据速度
        /// </summary>
        private int uploadSpeed = 300;//默认300毫秒

        /// <summary>
        /// 接收数据事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comm_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            #region
            try
            {
                // Reads whatever the driver currently holds. A reply usually arrives over several
                // events, so each case waits until the buffer has enough bytes.
                int inCount = SerialPort1.BytesToRead;

                byte[] datas = new byte[inCount];
                receivedCount += inCount;
                SerialPort1.Read(datas, 0, inCount);
                // Appends to the bytes of the current reply. The sending method cleared the buffer
                // just before writing, so index 0 is the reply's first byte.
                receiveBuffer.AddRange(datas);
                // For the simple acknowledgements (Tasks 1, 3, 4, 5, 8, 9, 11), success means at
                // least three bytes with a task-specific value in byte 1. No checksum is verified
                // for these.
                switch (Task)
                {
                    case 1:
                        if (receiveBuffer.Count >= 3)
                        {
                            if (receiveBuffer[1] == 0xa5)
                            {
                                IsHands = true;
                            }
                        }
                        break;
                    case 2:
                        int addBytes = 0;//废弃内存中原来保留的设备类型，增加一个字节用做存放属性存取位
                        // With addBytes at zero, the connection reply needs at least 160 bytes.
                        // Bytes 0 to 158 are summed, and byte 159 must equal that sum mod 256.
                        if (receiveBuffer.Count >= (160 - addBytes))
                        {
                            int sum1 = 0;
                            for (int k = 0; k <= (((160    - addBytes)) - 2); k++)
                            {
                                sum1 = sum1 + receiveBuffer[k];
                            }
                            if (receiveBuffer[((160    - addBytes)) - 1] == (sum1 % 256))
                            {
                                if (receiveBuffer[0] == 0x55)
                                {
                                    isconnection = true;
                                    // Copies the whole buffer, which may hold more than 160 bytes.
                                    // A longer copy makes ParseParameter fall back to its default
                                    // model value.
                                    reecivedReturnByte = new byte[receiveBuffer.Count];
                                    for (int i = 0; i < reecivedReturnByte.Length; i++)
                                    {
                                        reecivedReturnByte[i] = 0;
                                    }
                                    receiveBuffer.CopyTo(reecivedReturnByte);
                                }
                            }
                        }

                        break;
                    case 3:
                        if (receiveBuffer.Count >= 3)
                        {
                            if (receiveBuffer[1] == 0xa0)
                            {
                                IsParameter = true;
                            }
                        }
                        break;
                    case 4:
                        if (receiveBuffer.Count >= 3)
                        {
                            if (receiveBuffer[1] == 0xa3)
                            {
                                IsClock = true;
                            }
                        }
                        break;
                    case 5:
                        if (receiveBuffer.Count >= 3)
                        {
                            if (receiveBuffer[1] == 0xab)
                            {
                                IsUser = true;
                            }
                        }
                        break;
                    case 6:
                        // The count reply is 11 bytes: bytes 0 to 9 are summed, and byte 10 must
                        // equal the sum mod 256.
                        if (receiveBuffer.Count >= 11)
                        {
                            int sum1 = 0;
                            for (int k = 0; k <= 9; k++)
                            {
                                sum1 = sum1 + receiveBuffer[k];
                            }
                            if (receiveBuffer[10] == (sum1 % 256))
                            {

                                IsDataSum = true;
                                // For example, a count of 250 with 100 records per packet gives 2
                                // full packets and a last packet of 50 records, so DataPacketSum
                                // becomes 3.
                                DataRecordsTotal = receiveBuffer[1] * 256 + receiveBuffer[2];
                                DataPacketSum = (receiveBuffer[1] * 256 + receiveBuffer[2]) / packetRecordNumber;
                                lastPacketLen = (receiveBuffer[1] * 256 + receiveBuffer[2]) % packetRecordNumber;
                                if (lastPacketLen > 0)
                                {
                                    DataPacketSum += 1;
                                }
                                //根据总包数初始化包上传数组
                                prevPacketUpSucess = new bool[DataPacketSum];
                                // A new all-false array sized to the packet count. Each downloaded
                                // packet flips its own entry, and downloadRecords' final success
                                // check needs every entry true.
                                for (int id = 0; id < DataPacketSum; id++)
                                {
                                    prevPacketUpSucess[id] = false;
                                }
                                // Resetting here ties a new download to the latest count query.
                                // Calling getRecords again starts from packet 0 with an empty
                                // receivedData.
                                UpPacketIdNow = 0;	//现在上传的包ID（从0开始增加）
                                DownLoadStopFlag = false; //如果下载停止标志为真，则退出数据下载线程
                                receivedData.Clear();//清空内容
                            }
                        }
                        break;
                    case 7:
                        int recvSum2 = 0;
                        if (UpPacketIdNow < DataPacketSum)
                        {
                            // Expected length is records times recordLength plus two bytes. With
                            // recordLength 2 and the example above, packets 0 and 1 need 202 bytes
                            // and packet 2 needs 102.
                            if (UpPacketIdNow == DataPacketSum - 1 & lastPacketLen > 0)
                            {
                                nowPacketlen = lastPacketLen * recordLength + 2;
                            }
                            else
                            {
                                nowPacketlen = packetRecordNumber * recordLength + 2;
                            }
                            // Progress before this packet. For example, packet 2 with 100 records
                            // per packet reports 200.
                            CurrentNumber = UpPacketIdNow * packetRecordNumber;

                            // The length must match exactly. A packet with extra bytes never
                            // passes, and downloadRecords requests it again after its delay.
                            if (receiveBuffer.Count == nowPacketlen)
                            {
                                byte[] dataBytes = new byte[nowPacketlen];
                                receiveBuffer.CopyTo(dataBytes);
                                for (int k = 0; k <= (nowPacketlen - 2); k++)
                                {
                                    recvSum2 = recvSum2 + dataBytes[k];
                                }
                                // Bytes 0 to length-2 are summed, and the last byte must equal
                                // that sum mod 256. Only then is the packet stored and marked
                                // received.
                                if (dataBytes[nowPacketlen - 1] == (recvSum2 % 256))//校检DATA是否正确
                                {
                                    prevPacketUpSucess[UpPacketIdNow] = true;//标志此包接收成功

                                    receivedData.Add(dataBytes);
                                    //判断是不是当前下载数据的最后一包
                                    if (UpPacketIdNow >= DataPacketSum - 1)//++ ,表示接收这一包会后取得CurrentNumer
                                    {
                                        // On the last packet, the count becomes the true total.
                                        // With 250 records, packet 2 gives 2 * 100 + 50 = 250;
                                        // with exactly 300, it gives (2 + 1) * 100 = 300.
                                        if (lastPacketLen == 0)
                                            CurrentNumber = (UpPacketIdNow + 1) * packetRecordNumber;
                                        else
                                            CurrentNumber = UpPacketIdNow * packetRecordNumber + lastPacketLen;
                                        DownLoadStopFlag = true;
                                        DownLoadSuccessFlag = true;
                                    }
                                    // The port is closed after each accepted packet.
                                    // downloadCommand reopens it for the next request.
                                    if (SerialPort1.IsOpen)
                                        SerialPort1.Close();
                                }
                            }
                        }
                        break;
                    case 8:
                        if (receiveBuffer.Count >= 3)
                        {
                            if (receiveBuffer[1] == 0xa7)
                            {
                                IsId = true;
                            }
                        }
                        break;
                    case 9:
                        if (receiveBuffer.Count >= 3)
                        {
                            if (receiveBuffer[1] == 0xaa)
                            {
                                StopRecord = true;
                            }
                        }
                        break;
                    case 10:
                        // The second connection reply needs 100 bytes. Bytes 0 to 98 are summed
                        // against byte 99, and the first byte must be 0x55, as for the main
                        // connection reply.
                        if (receiveBuffer.Count >= 100 )
                        {
                            int sum1 = 0;
                            for (int k = 0; k <= 98; k++)
                            {
                                sum1 = sum1 + receiveBuffer[k];
                            }
                            if (receiveBuffer[99] == (sum1 % 256))
                            {
                                if (receiveBuffer[0] == 0x55)
                                {
                                    isConnectionRC61 = true;
                                    PropertyAccessorial = new byte[receiveBuffer.Count];
                                    for (int i = 0; i < PropertyAccessorial.Length; i++)
                                    {
                                        PropertyAccessorial[i] = 0;
                                    }
                                    receiveBuffer.CopyTo(PropertyAccessorial);
                                }
                            }
                        }
                        break;
                    case 11:
                        if (receiveBuffer.Count >= 3)
                        {
                            if (receiveBuffer[1] == 0xac)
                            {
                                IsDeviceModel = true;
                            }
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                // A read failure during a count or packet exchange stops the download. The
                // one-second sleep runs on the event thread before the port is closed.
                if (Task == 6 || Task == 7)
                {
                    Message = Consts.T._("读取数据失败");
                    DownLoadStopFlag = true;//下载数据不成功
                    DownLoadSuccessFlag = false;//下载状态改为false
                    System.Threading.Thread.Sleep(1000);
                }
                try
                {
                    if (SerialPort1.IsOpen)
                        SerialPort1.Close();
                }
                catch (Exception) { }
            }
            #endregion
        }

        /// <summary>
        /// 解析参数数据
        /// </summary>
        /// <param name="buffer">参数数据</param>
        /// <returns>成功：true,失败：false+</returns>
        private bool ParseParameter(byte[] buffer)
        {
            try
            {
                // Every field below is read at a fixed offset. Any index past the end of buffer,
                // or a null buffer, throws, and the catch turns that into false.
                ComItem.PCVersion = Segment.AppVerName;
                // Only a 160- or 260-byte reply supplies the model byte. Any other length takes
                // the fixed value 0x27.
                if (buffer.Length == 160 || buffer.Length == 260)
                {
                    ComItem.ModelValue = buffer[3];
                }
                else//兼容原来没有型号getModelName()方法为440
                {
                    ComItem.ModelValue = 0x27;//39 RC-56H  上位机硬编码数据
                }
                ComItem.FirmwareVersionValue = buffer[4];

                ComItem.DeviceProtocolMode = 1;//设置默认设备协议为基本协议
                // These three values are copied into the download fields after ModelValue and
                // FirmwareVersionValue are assigned. They fix the packet size, record size and
                // delay that later downloads use.
                recordLength = ComItem.RecordLength;
                packetRecordNumber = ComItem.PacketRecordNumber;
                uploadSpeed = ComItem.UploadSpeed;

                // Hours, minutes and seconds are recombined. For example, bytes 1, 2, 5 give 3600
                // + 120 + 5 = 3725 s.
                ComItem.IntervalValue = buffer[5] * 3600 + buffer[6] * 60 + buffer[7];
                // Each date starts with a big-endian year in two bytes, followed by month, day,
                // hour, minute and second.
                ComItem.lastTimeConnect = Public.NewDateTime(buffer[12] * 256 + buffer[13], buffer[14], buffer[15], buffer[16], buffer[17], buffer[18]);
                ComItem.LoggerStartTimeValue = Public.NewDateTime(buffer[20] * 256 + buffer[21], buffer[22], buffer[23], buffer[24], buffer[25], buffer[26]);
                ComItem.RecordsNumberActual = buffer[29] * 256 + buffer[30];
                // Old and new address both start as the device's own address. A caller changes
                // NewDeviceAddress to readdress the device through SetParameterCommand.
                ComItem.OldDeviceAddress = buffer[1];
                ComItem.NewDeviceAddress = buffer[1];
                ComItem.DelayTimeValue = buffer[148];
                ComItem.DeviceStateValue = buffer[19];
                // The state byte decides the stop-time text. For example, with capacity 16000 and
                // interval 60 in state 1 or 2, the expected stop is start + 15999 * 60 s. State 3
                // adds DelayTimeValue hours on top.
                switch (buffer[19])
                {
                    case 0:
                        ComItem.LoggerStartTimeValue = Consts.Default.ZeroDateTime1;
                        ComItem.expectStopTime = Consts.T._("未启动");
                        ComItem.RealStopTimeDesc = Consts.T._("未启动");
                        break;
                    case 1:
                        ComItem.expectStopTime = ComItem.LoggerStartTimeValue.AddSeconds((ComItem.DevicerCapacityMax - 1) * ComItem.IntervalValue).ToString(Consts.Default.DateTimeFormat);
                        ComItem.RealStopTimeDesc = Consts.T._("只有在记录状态下才可停止记录");
                        break;
                    case 2:
                        ComItem.expectStopTime = ComItem.LoggerStartTimeValue.AddSeconds((ComItem.DevicerCapacityMax - 1) * ComItem.IntervalValue).ToString(Consts.Default.DateTimeFormat);
                        break;
                    case 3:
                        ComItem.expectStopTime = ComItem.LoggerStartTimeValue.AddSeconds((ComItem.DevicerCapacityMax - 1) * ComItem.IntervalValue + Convert.ToSingle(ComItem.DelayTimeValue) * 60 * 60).ToString(Consts.Default.DateTimeFormat);
                        ComItem.RealStopTimeDesc = Consts.T._("未启动");
                        break;
                }
                ComItem.ButtonStopAllowValue = buffer[27];
                ComItem.BatteryValue = buffer[28];
                ComItem.DeviceTime = Public.NewDateTime(buffer[31] * 256 + buffer[32], buffer[33], buffer[34], buffer[35], buffer[36], buffer[37]);
                // Bytes 38 to 137 form the 100-byte trip description written by SetTravelDSC. NUL
                // padding is removed after decoding with the default code page.
                byte[] bytes1 = new byte[100];
                for (int i = 38; i <= 137; i++)
                {
                    bytes1[i - 38] = buffer[i];
                }
                ComItem.TravelDesc = System.Text.Encoding.GetEncoding(0).GetString(bytes1).Replace("\0", "");
                byte[] bytes2 = new byte[10];
                for (int i = 138; i <= 147; i++)
                {
                    bytes2[i - 138] = buffer[i];
                }
                // Bytes 138 to 147 hold the serial number. funSerialNumberFormate may swap its
                // first character, and NULs are then removed.
                ComItem.SerialNum = funSerialNumberFormate(System.Text.Encoding.GetEncoding(0).GetString(bytes2)).Replace("\0", "");
                ComItem.DisplayTimeValue = buffer[148];
                ComItem.KeyToneAllowValue = buffer[149];
                ComItem.AlarmToneAllowValue = buffer[150];
                // The sensor type byte at 166 is read only when ProtocolVersion is 0x30 or higher.
                if (!(ComItem.ProtocolVersion < 0x30))
                {
                    ComItem.SensorTypeValue = buffer[166];
                }
                ComItem.SensorTempUnitVAL = buffer[151];
                // The limits are signed 16-bit tenths. For example, 0xFF9C = 65436 exceeds 32767,
                // giving 6543.6 - 6553.6 = -10.0. The result is then passed through
                // Public.TempValueCToF with the unit byte.
                if (buffer[8] * 256 + buffer[9] > 32767)
                {
                    ComItem.UpperLimitTempValue[0] = Public.TempValueCToF((float)((buffer[8] * 256 + buffer[9]) / 10.0 - 6553.6), ComItem.SensorTempUnitVAL);
                }
                else
                {
                    ComItem.UpperLimitTempValue[0] = Public.TempValueCToF((Convert.ToSingle((buffer[8] * 256 + buffer[9]) / 10.0)), ComItem.SensorTempUnitVAL);
                }
                if (buffer[10] * 256 + buffer[11] > 32767)
                {
                    ComItem.LowerLimitTempValue[0] = Public.TempValueCToF((float)((buffer[10] * 256 + buffer[11]) / 10.0 - 6553.6), ComItem.SensorTempUnitVAL);
                }
                else
                {
                    ComItem.LowerLimitTempValue[0] = Public.TempValueCToF(Convert.ToSingle((buffer[10] * 256 + buffer[11]) / 10.0), ComItem.SensorTempUnitVAL);
                }
                // The correction byte is signed tenths. With unit 0x13 the allowed range is ±10
                // and the value is divided by 0.5; for example, 251 gives 25.1 - 25.6 = -0.5,
                // stored as -1.0. Otherwise the range is ±5: 206 gives -5.0, kept, while 200 gives
                // -5.6 and is stored as 0.
                if (ComItem.SensorTempUnitVAL == 0x13)
                {
                    if (buffer[152] > 127)
                    {
                        if (Math.Round((buffer[152] / 10.0 - 25.6), 1) < -10)
                        {
                            ComItem.RegulateTValue = 0;//超过了范围，则使用默认值 0
                        }
                        else
                        {
                            ComItem.RegulateTValue = (float)Math.Round((buffer[152] / 10.0 - 25.6) / 0.5, 1);
                        }
                    }
                    else
                    {
                        if (Math.Round((buffer[152] / 10.0), 1) > 10)
                        {
                            ComItem.RegulateTValue = 0;//超过了范围，则使用默认值 
                        }
                        else
                        {
                            ComItem.RegulateTValue = (float)Math.Round(buffer[152] / 10.0 / 0.5, 1);
                        }
                    }
                }
                else
                {
                    if (buffer[152] > 127)
                    {
                        if (Math.Round((buffer[152] / 10.0 - 25.6), 1) < -5)
                        {
                            ComItem.RegulateTValue = 0;//超过了范围，则使用默认值 0
                        }
                        else
                        {
                            ComItem.RegulateTValue = (float)Math.Round(buffer[152] / 10.0 - 25.6, 1);
                        }
                    }
                    else
                    {
                        if (Math.Round((buffer[152] / 10.0), 1) > 5)
                        {
                            ComItem.RegulateTValue = 0;//超过了范围，则使用默认值 0
                        }
                        else
                        {
                            ComItem.RegulateTValue = (float)Math.Round((buffer[152] / 10.0), 1);
                        }
                    }
                }

                // Second-sensor limits and correction are read only when Sensor2AlarmAviable is
                // true. A correction beyond ±20 is replaced by 0.
                if (ComItem.Sensor2AlarmAviable)
                {
                    if (buffer[153] * 256 + buffer[154] > 32767)
                    {
                        ComItem.UpperLimitHumiValue[0] = Public.TempValueCToF((float)Math.Round(((buffer[153] * 256 + buffer[154]) / 10.0 - 6553.6), 1), ComItem.Sensor2HumiUnitVAL);
                    }
                    else
                    {
                        ComItem.UpperLimitHumiValue[0] = Public.TempValueCToF((float)((buffer[153] * 256 + buffer[154]) / 10.0), ComItem.Sensor2HumiUnitVAL);
                    }
                    if (buffer[155] * 256 + buffer[156] > 32767)
                    {
                        ComItem.LowerLimitHumiValue[0] = Public.TempValueCToF((float)Math.Round((buffer[155] * 256 + buffer[156]) / 10.0 - 6553.6, 1), ComItem.Sensor2HumiUnitVAL);
                    }
                    else
                    {
                        ComItem.LowerLimitHumiValue[0] = Public.TempValueCToF((float)((buffer[155] * 256 + buffer[156]) / 10.0), ComItem.Sensor2HumiUnitVAL);
                    }
                    if (buffer[157] * 256 + buffer[158] > 32767)
                    {
                        if (Math.Round((buffer[157] * 256 + buffer[158]) / 10.0 - 6553.6, 1) < -20)
                        {
                            ComItem.RegulateHValue = 0;//超过了范围，则使用默认值 0
                        }
                        else
                        {
                            ComItem.RegulateHValue = (float)Math.Round((buffer[157] * 256 + buffer[158]) / 10.0 - 6553.6, 1);
                        }
                    }
                    else
                    {
                        if (Math.Round((buffer[157] * 256 + buffer[158]) / 10.0, 1) > 20)
                        {
                            ComItem.RegulateHValue = 0;//超过了范围，则使用默认值 0
                        }
                        else
                        {
                            ComItem.RegulateHValue = (float)Math.Round((buffer[157] * 256 + buffer[158]) / 10.0, 1);
                        }
                    }
                    //RC-55PH以前测试温湿度的矫正值为测试值的两倍，RC-55PH-06的矫正值为与温湿度度量值相同抵消同一个值，所以上位机进行兼容2倍
                    if ((ComItem.SensorTypeValue == 0x15 || ComItem.SensorTypeValue == 0x19) && ComItem.SensorTempUnitVAL == 0x13)
                    {
                        // Doubling applies only for sensor types 0x15 or 0x19 together with unit
                        // 0x13. SetParameterCommand sends RegulateHValue back without halving it.
                        ComItem.RegulateHValue *= 2;
                    }
                }
                // Protocol 0x30 adds storage, statistics and display fields at offsets 165 to 190,
                // which only a reply longer than 160 bytes can supply.
                if (ComItem.ProtocolVersion == 0x30)
                {
                    ComItem.StroageModelValue = buffer[165];
                    ComItem.IntervalShortenedValue = buffer[167];
                    // A four-byte big-endian count. For example, 00 00 09 C4 gives 2500.
                    ComItem.CycelRecordSum = buffer[168] * 16777216 + buffer[169] * 65536 + buffer[170] * 256 + buffer[171];
                    if (buffer[172] * 256 + buffer[173] > 32767)
                    {
                        ComItem.MaxTemValue = (float)Math.Round((buffer[172] * 256 + buffer[173]) / 10.0 - 6553.6, 1);
                    }
                    else
                    {
                        ComItem.MaxTemValue = (float)((buffer[172] * 256 + buffer[173]) / 10.0);
                    }
                    // Values equal to ErrorValueSoftware or 888.8 are kept as read. All others
                    // pass through TempValueCToF, as the limits do. Humidity statistics are never
                    // converted.
                    if (ComItem.MaxTemValue != Consts.Default.ErrorValueSoftware && ComItem.MaxTemValue != 888.8f)
                    {
                        ComItem.MaxTemValue = Public.TempValueCToF(ComItem.MaxTemValue, ComItem.SensorTempUnitVAL);
                    }
                    if (buffer[174] * 256 + buffer[175] > 32767)
                    {
                        ComItem.MinTemValue = (float)Math.Round((buffer[174] * 256 + buffer[175]) / 10.0 - 6553.6, 1);
                    }
                    else
                    {
                        ComItem.MinTemValue = (float)((buffer[174] * 256 + buffer[175]) / 10.0);
                    }
                    if (ComItem.MinTemValue != Consts.Default.ErrorValueSoftware && ComItem.MinTemValue != 888.8f)
                    {
                        ComItem.MinTemValue = Public.TempValueCToF(ComItem.MinTemValue, ComItem.SensorTempUnitVAL);
                    }
                    if (buffer[176] * 256 + buffer[177] > 32767)
                    {
                        ComItem.AverageTemValue = (float)Math.Round((buffer[176] * 256 + buffer[177]) / 10.0 - 6553.6, 1);
                    }
                    else
                    {
                        ComItem.AverageTemValue = (float)((buffer[176] * 256 + buffer[177]) / 10.0);
                    }
                    if (ComItem.AverageTemValue != Consts.Default.ErrorValueSoftware && ComItem.AverageTemValue != 888.8f)
                    {
                        ComItem.AverageTemValue = Public.TempValueCToF(ComItem.AverageTemValue, ComItem.SensorTempUnitVAL);
                    }
                    if (buffer[180] * 256 + buffer[181] > 32767)
                    {
                        ComItem.MaxHumiValue = (float)Math.Round((buffer[180] * 256 + buffer[181]) / 10.0 - 6553.6, 1);
                    }
                    else
                    {
                        ComItem.MaxHumiValue = (float)((buffer[180] * 256 + buffer[181]) / 10.0);
                    }
                    if (buffer[182] * 256 + buffer[183] > 32767)
                    {
                        ComItem.MinHumiValue = (float)Math.Round((buffer[182] * 256 + buffer[183]) / 10.0 - 6553.6, 1);
                    }
                    else
                    {
                        ComItem.MinHumiValue = (float)((buffer[182] * 256 + buffer[183]) / 10.0);
                    }
                    if (buffer[184] * 256 + buffer[185] > 32767)
                    {
                        ComItem.AverageHumiValue = (float)Math.Round((buffer[184] * 256 + buffer[185]) / 10.0 - 6553.6, 1);
                    }
                    else
                    {
                        ComItem.AverageHumiValue = (float)((buffer[184] * 256 + buffer[185]) / 10.0);
                    }
                    ComItem.DisplayTimeValue = buffer[188];
                    ComItem.AlarmToneInervalValue = buffer[189];
                    ComItem.MaxMinValueType = buffer[190];
                }

                // Sensor names and units are copied into static Consts.Public fields, so they
                // apply process-wide until the next successful parse.
                Consts.Public.Sensor1Name = ComItem.Sensor1TempName;
                Consts.Public.Sensor2Name = ComItem.Sensor2HumiName;
                Consts.Public.Sensor1Unit = ComItem.Sensor1TempUnitDesc;
                Consts.Public.Sensor2Unit = ComItem.Sensor2HumiUnitDesc;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 解析SD卡记录的实时数据
        /// </summary>
        /// <param name="receivedData"></param>
        private DataTable ParseRecord(List<byte[]> receivedData)
        {
            // Clone copies only the columns of RecordDT, so the result starts empty with the same
            // schema.
            DataTable dt = ComItem.RecordDT.Clone();
            try
            {
                DateTime lastTime = ComItem.LoggerStartTimeValue;
                DateTime cycelStartTime = ComItem.LoggerStartTimeValue;
                // Under protocol 0x30 with more records than capacity, the first time is moved
                // forward. For example, capacity 1000, count 2500 and interval 60 give (1 * 1000 +
                // 500) * 60 = 90000 s after the start.
                if (ComItem.ProtocolVersion == 0x30)
                {
                    if (ComItem.CycelRecordSum > ComItem.DevicerCapacityMax)
                    {
                        cycelStartTime = ComItem.LoggerStartTimeValue.AddSeconds((ComItem.CycelRecordSum / ComItem.DevicerCapacityMax - 1) * ComItem.DevicerCapacityMax * ComItem.IntervalValue + ComItem.CycelRecordSum % ComItem.DevicerCapacityMax * ComItem.IntervalValue);
                    }
                }
                for (int index = 0; index < receivedData.Count; index++)
                {
                    // Bytes per record come from ComItem.RecordLength or the copy ParseParameter
                    // stored in recordLength.
                    int step = (ComItem.Sensor2AlarmAviable && !(ComItem.ProtocolVersion == 0x30)) ? ComItem.RecordLength : recordLength;
                    // Starts after byte 0 and stops before the trailing checksum. For example, a
                    // 202-byte packet with step 2 yields records at 1, 3, …, 199, which is 100
                    // records.
                    for (int i = 1; i <= receivedData[index].Length - 3; i += step)
                    {
                        DataRow dr = dt.NewRow();

                        if (ComItem.Sensor2AlarmAviable && !(ComItem.ProtocolVersion == 0x30))
                        {
                            #region
                            //温度数值
                            float tempValue1 = 0;
                            float tempValue2 = 0;
                            // Values are big-endian signed tenths, but here only values below
                            // 32767 count as positive. Everything from 32767 up has 6553.6
                            // subtracted.
                            if (receivedData[index][i] * 256 + receivedData[index][i + 1] < 32767)
                            {
                                tempValue1 = (float)((receivedData[index][i] * 256 + receivedData[index][i + 1]) / 10.0);
                            }
                            else
                            {
                                tempValue1 = (float)((receivedData[index][i] * 256 + receivedData[index][i + 1]) / 10.0 - 6553.6);
                            }
                            // The readings 888.8, 888 and -409.5 are stored as ErrorValueSoftware
                            // instead of a converted value.
                            if ((tempValue1 == 888.8f || tempValue1 == 888) || tempValue1 == -409.5f)
                            {
                                dr["Value1"] = Consts.Default.ErrorValueSoftware;
                            }
                            else
                            {
                                dr["Value1"] = Public.TempValueCToF(tempValue1, ComItem.SensorTempUnitVAL);
                            }

                            if (receivedData[index][i + 2] * 256 + receivedData[index][i + 3] < 32767)
                            {
                                tempValue2 = (float)((receivedData[index][i + 2] * 256 + receivedData[index][i + 3]) / 10.0);
                            }
                            else
                            {
                                tempValue2 = (float)((receivedData[index][i + 2] * 256 + receivedData[index][i + 3]) / 10.0 - 6553.6);
                            }
                            if ((tempValue2 == 888.8f || tempValue2 == 888) || tempValue2 == -409.5f)
                            {
                                dr["Value2"] = Consts.Default.ErrorValueSoftware;
                            }
                            else
                            {
                                // The second value goes through TempValueCToF only for sensor
                                // types 0x15, 0x17 and 0x19. For other types it is stored as read.
                                if (ComItem.SensorTypeValue == 0x15 || ComItem.SensorTypeValue == 0x17 || ComItem.SensorTypeValue == 0x19)//前面为温度值
                                {
                                    dr["Value2"] = Public.TempValueCToF(tempValue2, ComItem.SensorTempUnitVAL);
                                }
                                else
                                {
                                    dr["Value2"] = tempValue2;
                                }
                            }



                            // Ids continue across packets because every packet adds rows to the
                            // same table. For example, if packet 0 gave 100 rows, the next
                            // packet's first row gets Id 101.
                            if (dt.Rows.Count == 0)
                            {
                                dr["Id"] = 1;
                                dr["num"] = 1;
                            }
                            else
                            {
                                dr["Id"] = (int)dt.Rows[dt.Rows.Count - 1]["Id"] + 1;
                                dr["num"] = (int)dt.Rows[dt.Rows.Count - 1]["Id"] + 1;
                            }
                            int i1 = (int)dr["Id"] - 1;//记录序号



                            // Time is computed from the record index. For example, with a 600 s
                            // interval, the third row (index 2) is start + 1200 s.
                            int recordth = i1 * ComItem.IntervalValue;
                            dr["Time"] = cycelStartTime.AddSeconds(recordth);
                            dr["Mark"] = false;//是否标记
                            dr["Pause"] = false;
                            dr["Stop"] = false;//是否是关闭前的记录
                            dt.Rows.Add(dr);
                            #endregion
                        }
                        else if (ComItem.Sensor2AlarmAviable && ComItem.ProtocolVersion == 0x30)
                        {
                            #region

                            //温度数值
                            float tempValue1 = 0;
                            float tempValue2 = 0;
                            if (receivedData[index][i] * 256 + receivedData[index][i + 1] < 32767)
                            {
                                tempValue1 = (float)((receivedData[index][i] * 256 + receivedData[index][i + 1]) / 10.0);
                            }
                            else
                            {
                                tempValue1 = (float)((receivedData[index][i] * 256 + receivedData[index][i + 1]) / 10.0 - 6553.6);
                            }
                            // Under protocol 0x30 only 888.8 marks an error. The values 888 and
                            // -409.5 are converted like any other reading.
                            if (tempValue1 == 888.8f)
                            {
                                dr["Value1"] = Consts.Default.ErrorValueSoftware;
                            }
                            else
                            {
                                dr["Value1"] = Public.TempValueCToF(tempValue1, ComItem.SensorTempUnitVAL);
                            }

                            if (receivedData[index][i + 2] * 256 + receivedData[index][i + 3] < 32767)
                            {
                                tempValue2 = (float)((receivedData[index][i + 2] * 256 + receivedData[index][i + 3]) / 10.0);
                            }
                            else
                            {
                                tempValue2 = (float)((receivedData[index][i + 2] * 256 + receivedData[index][i + 3]) / 10.0 - 6553.6);
                            }
                            if (tempValue2 == 888.8f)
                            {
                                dr["Value2"] = Consts.Default.ErrorValueSoftware;
                            }
                            else
                            {
                                if (ComItem.SensorTypeValue == 0x15 || ComItem.SensorTypeValue == 0x17 || ComItem.SensorTypeValue == 0x19)//前面为温度值
                                {
                                    dr["Value2"] = Public.TempValueCToF(tempValue2, ComItem.SensorTempUnitVAL);
                                }
                                else
                                {
                                    dr["Value2"] = tempValue2;
                                }
                            }

                            if (dt.Rows.Count == 0)
                            {
                                dr["Id"] = 1;
                                dr["num"] = 1;
                            }
                            else
                            {
                                dr["Id"] = (int)dt.Rows[dt.Rows.Count - 1]["Id"] + 1;
                                dr["num"] = (int)dt.Rows[dt.Rows.Count - 1]["Id"] + 1;
                            }
                            int i1 = (int)dr["Id"] - 1;//记录序号
                            int recordth = ComItem.IntervalValue;
                            // Only the first row of the whole table takes cycelStartTime directly.
                            // Every later row is timed from lastTime or from its index.
                            if (i1 == 0)//第一个点位的时候
                            {
                                dr["Time"] = cycelStartTime;
                                lastTime = cycelStartTime;
                            }
                            else
                            {
                                // With shortening value 0x13 and an interval over 60 s, a row
                                // follows the previous one by 60 s when that row's temperature or
                                // second value was at or beyond a limit. For example, with a 600 s
                                // interval, an over-limit row is followed by one 60 s later.
                                if (ComItem.IntervalShortenedValue == 0x13)
                                {
                                    if (ComItem.IntervalValue > 60)
                                    {
                                        bool temOut = false;
                                        bool humiOut = false;
                                        // The comparison uses the previous row's stored values and
                                        // the limits ComItem holds. Both went through the same
                                        // TempValueCToF conversion, and error rows never count as
                                        // out of range.
                                        if (((float)dt.Rows[i1 - 1]["Value1"] >= ComItem.UpperLimitTempValue[0] || (float)dt.Rows[i1 - 1]["Value1"] <= ComItem.LowerLimitTempValue[0]) && !((float)dt.Rows[i1 - 1]["Value1"] == Consts.Default.ErrorValueSoftware))
                                        {
                                            temOut = true;
                                        }
                                        if (((float)dt.Rows[i1 - 1]["Value2"] >= ComItem.UpperLimitHumiValue[0] || (float)dt.Rows[i1 - 1]["Value2"] <= ComItem.LowerLimitHumiValue[0]) && !((float)dt.Rows[i1 - 1]["Value2"] == Consts.Default.ErrorValueSoftware))
                                        {
                                            humiOut = true;
                                        }
                                        if (temOut | humiOut)
                                        {
                                            recordth = 60;
                                        }
                                    }
                                    else
                                    {
                                        recordth = ComItem.IntervalValue;
                                    }
                                    // Times here accumulate from lastTime, so one shortened step
                                    // shifts every later row's time.
                                    dr["Time"] = lastTime.AddSeconds(recordth);
                                    lastTime = lastTime.AddSeconds(recordth);
                                }
                                else
                                {
                                    // Without shortening, each time is absolute from the index, as
                                    // in the other layouts, and lastTime just follows along.
                                    recordth = i1 * ComItem.IntervalValue;
                                    dr["Time"] = cycelStartTime.AddSeconds(recordth);
                                    lastTime = cycelStartTime.AddSeconds(recordth);
                                }
                            }

                            dr["Mark"] = false;//是否标记
                            dr["Pause"] = false;
                            dr["Stop"] = false;//是否是关闭前的记录
                            dt.Rows.Add(dr);
                            #endregion
                        }
                        else
                        {
                            #region
                            //温度数值
                            float tempValue1 = 0;
                            if (receivedData[index][i] * 256 + receivedData[index][i + 1] < 32767)
                            {
                                tempValue1 = (float)((receivedData[index][i] * 256 + receivedData[index][i + 1]) / 10.0);
                            }
                            else
                            {
                                tempValue1 = (float)((receivedData[index][i] * 256 + receivedData[index][i + 1]) / 10.0 - 6553.6);
                            }
                            if ((tempValue1 == 888.8f || tempValue1 == 888) || tempValue1 == -409.5f)
                            {
                                dr["Value1"] = Consts.Default.ErrorValueSoftware;
                            }
                            else
                            {
                                dr["Value1"] = Public.TempValueCToF(tempValue1, ComItem.SensorTempUnitVAL);
                            }

                            if (dt.Rows.Count == 0)
                            {
                                dr["Id"] = 1;
                                dr["num"] = 1;
                            }
                            else
                            {
                                dr["Id"] = (int)dt.Rows[dt.Rows.Count - 1]["Id"] + 1;
                                dr["num"] = (int)dt.Rows[dt.Rows.Count - 1]["Id"] + 1;
                            }
                            int i1 = (int)dr["Id"] - 1;//记录序号
                            int recordth = i1 * ComItem.IntervalValue;
                            // Single-value records use the same index-based timing as the first
                            // layout.
                            dr["time"] = cycelStartTime.AddSeconds(recordth);
                            dr["Mark"] = false;//是否标记
                            dr["Pause"] = false;
                            dr["Stop"] = false;//是否是关闭前的记录
                            dt.Rows.Add(dr);
                            #endregion
                        }
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                // A parse error is shown and logged. The rows built before the failure are still
                // returned, so a caller may get a partial table.
                Utils.Message.ShowError("ParseRecord error: " + ex.ToString(), -1);
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return dt;
            }
        }

        private string funSerialNumberFormate(string serial)
        {
            string serialFormate = serial;

            try
            {
                // The first character of the serial is looked up. An empty serial makes Substring
                // throw, and the catch returns the input unchanged.
                string hardSerialInitial = serial.Substring(0, 1);
                XmlDocument xml = new XmlDocument();
                xml.Load(Public.SysConfigPath);
                // Each child of System/hardSerial in the system config file maps a
                // hardSerialInitial to a softwareSerial. A missing file or node also ends in the
                // catch with the serial unchanged.
                XmlNode xn = xml.SelectSingleNode("System/hardSerial");
                XmlNodeList xnl = xn.ChildNodes;
                foreach (XmlNode list in xnl)
                {
                    XmlElement xe = (XmlElement)list;
                    string softwareSerial = xe.GetAttribute("softwareSerial").ToString();
                    string hardSerial = xe.GetAttribute("hardSerialInitial").ToString();
                    // For example, a mapping from "A" to "XY" turns "A123" into "XY123". If
                    // several entries match, the last one wins, because each match rebuilds from
                    // the original serial.
                    if (hardSerialInitial.CompareTo(hardSerial) == 0)
                    {
                        serialFormate = softwareSerial + serial.Remove(0, 1);
                    }
                }
                return serialFormate;
            }
            catch (Exception e)
            {
                return serialFormate;
            }
        }
        /// <summary>
        /// 搜索一共几个设备
        /// </summary>
        /// <returns></returns>
        public int GetDeviceCount()
        {
            // Counts the ports that pass either chip check. SearchHardwareList returns an empty
            // list on error, so this gives 0 in that case.
            var ComNameList = SearchHardwareList();

            return ComNameList.Count;
        }

    }
}
