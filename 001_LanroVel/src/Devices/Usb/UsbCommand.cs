/*
 * Drives a USB HID data logger through request/reply exchanges. Each public operation resets the
 * per-operation state through Initval, sets CmdType and sends the first 64-byte command.
 * Device_DataReceived then handles every 64-byte reply according to CmdType, sending follow-up
 * commands until the exchange ends. When an exchange completes, the handler updates RcItem, the
 * progress dictionaries and the Flag, Error and Message values that callers poll. Initval reads
 * RcItem, so RcItem must be non-null when any operation starts; Init supplies a default for that
 * reason.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using LanroVel.Models;
using LanroVel.Consts;
using LanroVel.Utils;

namespace LanroVel.Devices.Usb
{
    /// <summary>
    /// A single CmdType field decides how every incoming report is handled, so starting a new
    /// operation changes how any replies still arriving from an earlier one are treated.
    /// </summary>
    public class UsbCommand
    {
        /// <summary>
        /// Set only by the DeviceID constructor. Init attaches the reply handler only when this is
        /// non-null, and every public operation dereferences it.
        /// </summary>
        public hid DeviceHID;
        /// <summary>
        /// Shared parameter object. A successful parameter read replaces it with the parsed result,
        /// and GetRecord, SetParameter, FirmwareUpdate and GetShadowNumber replace it with the
        /// caller's item. It also receives the downloaded record table.
        /// </summary>
        public USBParameters RcItem;
        /// <summary>
        /// Dispatch key for Device_DataReceived. The handler itself moves it from SetParam to
        /// Format and from GetRearShadowNumber to GetFrontShadowNumber during chained exchanges.
        /// </summary>
        public RcCommandType CmdType;

        public string Message { get; set; }       //操作记录仪时的一些信息，发生的错误，记录用户的下载数据等等信息。          
        /// <summary>
        /// Set from the reply handler when most exchanges finish. Initval resets both Flag and
        /// Error to false before each new operation.
        /// </summary>
        public bool Flag { get; set; }            //操作记录仪的状态，若操作成功，则设置为True；
        public bool Error { get; set; }           //操作记录仪的状态，若操作失败，则设置为True；

        /// <summary>
        /// Reports accumulate here until the count equals DataFactory.readCFGPacketNumber, and then
        /// they are parsed together.
        /// </summary>
        List<byte[]> _paramlist;                   //接收直读参数时的BUFF。
        /// <summary>
        /// Every record reply is kept in arrival order. For devices other than IsGSP8A228W, the
        /// whole list is parsed in one pass after the last packet.
        /// </summary>
        List<byte[]> _datalist;                    //接收全部数据时的BUFF。
        /// <summary>
        /// For IsGSP8A228W devices this table is filled packet by packet. At the end it is assigned
        /// to RcItem.RecordDT, disposed and nulled, and Initval creates a fresh one.
        /// </summary>
        DataTable dt = Public.CreateTable();
        bool _readParamResult = false;

        private bool IsUpLoadShadow = false; //上传记录是否包含前段或后端影子数据

        private int _upPacketCount = 0;     //表示已经接收了多少个数据包。
        /// <summary>
        /// Records carried by one packet. uploadPacketNumber sets it to 48 divided by the record
        /// width: 6 for 8-byte records, 12 for 4-byte records.
        /// </summary>
        private int _packetLen = 6;         //每次可接收的数据包个数。
        private int _dataPacketSum = 0;     //数据包总个数。
        private int _packetLenLast = 0;     //剩下没有接收的包个数。

        //设置参数，设置参数的命令每一种功能是一个命令。
        List<byte[]> _setParamsList;               //传送参数时，每一项的命令包。
        /// <summary>
        /// Initval sets this to 5, to 6 when ProtocolVersion is 22 or higher, and to 7 when
        /// DeviceNameSetAvailable is true.
        /// </summary>
        int _setParCount = 5;                      //参数设置命令总个数。
        /// <summary>
        /// Index into _setParamsList. Each reply in SetParam mode advances it by one before the
        /// next command is sent.
        /// </summary>
        int _setParNow = 0;                        //当前正在设置第几个参数。
        public int setParResult { get; set; }                      //设置参数的结果值，若是0表示数据正确。

        //固件升级
        byte[] _binFile;
        /// <summary>
        /// Firmware packets built from the bin file. They are sent one per reply, indexed by
        /// _firmwarePkgSendCount.
        /// </summary>
        List<byte[]> _firmwarePkgSendBuffList;
        /// <summary>
        /// Checked only before requesting another record packet. Once it is set, the next reply
        /// goes to the final branch and parses whatever has arrived. Initval does not reset it.
        /// </summary>
        public bool cancelDownload = false;
        /// <summary>
        /// When set, the handler still counts the current reply but sends nothing further and never
        /// sets Flag. Initval clears it.
        /// </summary>
        public bool cancelFirmwareUpdate = false;
        int _firmwarePkgTotal = 0;
        int _firmwarePkgSendCount = 0;

        /// <summary>
        /// Both dictionaries use the keys CurrentNumber and TotalNumber. Transmission progress is
        /// counted in records, while firmware progress is counted in packets.
        /// </summary>
        public Dictionary<string, int> TransmissionProgress { get; set; }
        public Dictionary<string, int> FirmwareUpdateProgress { get; set; }

        //读取设备序列号
        public string SerialNumber = "";

        /// <summary>
        /// For IsGSP8A228W devices, the first reply seeds this to the logger start time minus one
        /// interval. It is then passed by ref so ByteToDataTable can advance it across packets.
        /// </summary>
        DateTime PreviousTime = Default.ZeroDateTime1;  //记录数据的前一个包时间需要倒推，检查新的包与前一包是不是完整的，若不是最后一包则补全

        #region APIs
        /// <summary>
        /// Builds an instance with no device, so no reply handler is attached.
        /// </summary>
        public UsbCommand()
        {
            Init();
        }

        /// <summary>
        /// Opens the given device before Init so that Init can subscribe to its DataReceived event.
        /// </summary>
        public UsbCommand(DeviceID device)
        {
            DeviceHID = new hid(device);
            Init();
        }

        #endregion

        /// <summary>	
        /// 参数的初始化。
        /// </summary> 
        private void Init()
        {
            // Every reply from the device arrives through this event, so each multi-step exchange
            // advances inside Device_DataReceived rather than in the public methods.
            if (DeviceHID != null) DeviceHID.DataReceived += new EventHandler<report>(Device_DataReceived);

            // A default item lets Initval read ProtocolVersion and DeviceNameSetAvailable before
            // any caller supplies one.
            RcItem = new USBParameters();

            CmdType = RcCommandType.GetParam;

            Flag = false;
            Error = false;
            _paramlist = new List<byte[]>();
            _datalist = new List<byte[]>();
            _setParamsList = new List<byte[]>();

            PreviousTime = Default.ZeroDateTime1;
            // Both dictionaries start at 0 of 100 until an operation replaces them with real
            // totals.
            TransmissionProgress = new Dictionary<string, int> { { "CurrentNumber", 0 }, { "TotalNumber", 100 } };
            FirmwareUpdateProgress = new Dictionary<string, int> { { "CurrentNumber", 0 }, { "TotalNumber", 100 } };
        }

        private void Device_OnDisConnected()
        {
            Message = "disconnected";
            Error = true;
        }

        private void Device_OnConnected()
        {
            Message = "connected";
        }

        /// <summary>	
        /// 收到记录仪发传来的数据时的操作。
        /// </summary> 	
        private void Device_DataReceived(object sender, EventArgs e)
        {
            // Any exception from parsing or sending is caught and dropped. Flag and Error keep
            // their current values, and no next command is sent.
            try
            {
                // deviceOpened is static on hid, so this check reflects the shared device state
                // rather than this instance.
                if (!hid.deviceOpened) return;
                report rep = (report)e;
                //接收到的数据长度不是64个字符时，则直接返回。
                if (rep.reportBuff.Length != 64)
                {
                    // Reports of any other length are ignored without advancing any counter.
                    return;
                }

                if (CmdType == RcCommandType.GetParam)//直读参数。
                {
                    Message = "reading parameters...";
                    _paramlist.Add(rep.reportBuff);
                    _readParamResult = true;
                    // Parsing happens only when the count is exactly equal. Once more reports than
                    // that have arrived, the count never matches again.
                    if (_paramlist.Count == DataFactory.readCFGPacketNumber)
                    {
                        RcItem = DataFactory.ParseParameter(_paramlist);
                        //5.0硬件版本兼容
                        if(!RcItem.IsCompatible)
                        {
                            // An incompatible item leaves Flag false and Error unset. Message
                            // stays "reading parameters...", and RcItem already holds the parsed
                            // item.
                            Flag = false;
                            return;
                        }
                        RcItem.ModifyParameterRang();
                        RcItem.CheckRegulateValue();
                        RcItem.FixedParameters();

                        // Food-log devices have both shadow flags forced off, regardless of what
                        // was parsed.
                        if (RcItem.IsFoodLog())
                        {
                            RcItem.RearShadowAvailable = false;
                            RcItem.FrontShadowAvailable = false;
                        }
                        Message = "read parameter succeed";
                        Flag = true;
                    }
                }
                else if (CmdType == RcCommandType.GetRecord)//读取记录。
                {
                    Message = "reading record...";
                    _datalist.Add(rep.reportBuff);
                    // Counts replies, including the current one. Packet 1 is the reply to the
                    // first request, which GetRecord sent.
                    _upPacketCount++;

                    // This runs only on the first reply. It starts a new table and seeds
                    // PreviousTime before that same reply is parsed below.
                    if (_upPacketCount == 1 && RcItem.IsGSP8A228W())
                    {
                        dt = Consts.Public.CreateTable();
                        PreviousTime = RcItem.LoggerStartTimeValue.AddSeconds(-RcItem.IntervalValue);
                    }

                    // For example, with _dataPacketSum 4, replies 1 to 3 each request another
                    // packet and reply 4 finalizes. A cancel makes any reply finalize early.
                    if (_upPacketCount < _dataPacketSum && !cancelDownload)
                    {
                        //装载命令，初始命令为0,“数据读取头”，每次增加10，为后续数据读取命令号。
                        byte command = 0;
                        // IsGSP8A228W devices parse each packet on arrival; other devices only
                        // collect packets in _datalist.
                        if (RcItem.IsGSP8A228W())
                        {
                            dt = DataFactory.ByteToDataTable(dt, rep.reportBuff, _upPacketCount, RcItem.RequestRecordeNumber, ref PreviousTime, RcItem);
                        }
                        else if (RcItem.IsFrontShadowExCommand && RcItem.IsDownloaFrontShadowData)
                        {
                            // Mirrors GetRecord's choice, so every follow-up request uses the same
                            // command byte as the first.
                            command = 1;
                        }
                        // Integer percent. For example, 1 reply of 4 gives 1*100/4 = 25.
                        Message = "sending record(" + _upPacketCount.ToString() + "/" + _dataPacketSum.ToString() + ") (" + (_upPacketCount * 100 / _dataPacketSum).ToString() + "%) ";
                        // Counted in records. For example, 2 replies at 6 records per packet gives
                        // 12.
                        if (!TransmissionProgress.ContainsKey("CurrentNumber")) TransmissionProgress.Add("CurrentNumber", _upPacketCount * _packetLen); else TransmissionProgress["CurrentNumber"] = _upPacketCount * _packetLen;

                        // The next request starts at record _upPacketCount*_packetLen. For
                        // example, after 2 replies it asks for records from index 12, 6 of them.
                        byte[] bb = DataFactory.GetListForRecord(_upPacketCount * _packetLen, _packetLen, command);   //发送下一命令，接收下一包数据
                        SendCommand(bb);
                    }
                    else
                    {
                        // The last packet carries only _packetLenLast records. For example, 4
                        // replies with a last packet of 2 gives 3*6+2 = 20, matching the requested
                        // count. After a cancel, this uses the same formula with the shorter
                        // count.
                        if (!TransmissionProgress.ContainsKey("CurrentNumber")) TransmissionProgress.Add("CurrentNumber", (_upPacketCount - 1) * _packetLen + _packetLenLast); else TransmissionProgress["CurrentNumber"] = (_upPacketCount - 1) * _packetLen + _packetLenLast;
                        if (RcItem.IsGSP8A228W())
                        {
                            dt = DataFactory.ByteToDataTable(dt, rep.reportBuff, _upPacketCount, RcItem.RequestRecordeNumber, ref PreviousTime, RcItem);
                        }
                        else
                        {
                            dt = DataFactory.ListToDataTable(_datalist, RcItem.RequestRecordeNumber, RcItem);
                        }

                        RcItem.RecordDT = dt;
                        Message = "data all received!";
                        // Called after RecordDT is assigned and before Flag is set, so a caller
                        // that sees Flag finds the calculated values in place.
                        RcItem.CalculateParameters();
                        Flag = true;
                        dt.Dispose();
                        dt = null;
                        GC.Collect();
                    }
                }
                else if (CmdType == RcCommandType.SetParam)//设置参数。
                {
                    Message = "setting parameters...";
                    // Each reply is taken as the response to the previous set command, and the
                    // next command in the list is sent.
                    _setParNow++;
                    if (_setParNow < _setParCount)
                    {
                        SendCommand(_setParamsList[_setParNow]);
                    }
                    else
                    {
                        // After the last set command, a format command is sent and Flag is set at
                        // once. No branch handles Format, so the reply to the format command is
                        // ignored.
                        CmdType = RcCommandType.Format;
                        SendCommand(DataFactory.FormatCommand());
                        Message = "setting succeed";
                        Flag = true;
                    }
                }
                else if (CmdType == RcCommandType.FirmwareUpdate)
                {
                    Message = "update firmware...";

                    // Records the index of the packet just answered, before the count advances.
                    // The first reply therefore shows 0.
                    FirmwareUpdateProgress["CurrentNumber"] = _firmwarePkgSendCount;

                    _firmwarePkgSendCount++;

                    if (cancelFirmwareUpdate)
                    {
                        return;
                    }

                    // For example, with 10 packets, the reply that raises the count to 9 may
                    // already set Flag if IsFirmwarePkgSendCompleted is true. Packet 9 is still
                    // sent below, and the reply to it ends the exchange.
                    if (_firmwarePkgSendCount == _firmwarePkgTotal - 1)
                    {
                        if (RcItem.IsFirmwarePkgSendCompleted())
                        {
                            FirmwareUpdateProgress["CurrentNumber"] = _firmwarePkgTotal;
                            Flag = true;
                        }
                    }
                    else if (_firmwarePkgSendCount == _firmwarePkgTotal)
                    {
                        FirmwareUpdateProgress["CurrentNumber"] = _firmwarePkgTotal;
                        Flag = true;
                        return;
                    }

                    SendCommand(_firmwarePkgSendBuffList[_firmwarePkgSendCount]);
                }
                else if (CmdType == RcCommandType.GetSerialNumber)
                {
                    // A single reply carries the whole serial number.
                    SerialNumber = DataFactory.ParseSerialNumber(rep.reportBuff);
                    Flag = true;
                }
                else if (CmdType == RcCommandType.GetRearShadowNumber)
                {
                    RcItem.RearShadowNumber = DataFactory.ParseRearShadowNumber(rep.reportBuff, RcItem);
                    // The rear count automatically triggers the front-count request. Flag is set
                    // only after the front count arrives.
                    CmdType = RcCommandType.GetFrontShadowNumber;
                    byte[] getFrontShadowNumberCommand = DataFactory.GetFrontShadowNumberCommand();
                    SendCommand(getFrontShadowNumberCommand);
                }
                else if (CmdType == RcCommandType.GetFrontShadowNumber)
                {
                    RcItem.FrontShadowNumber = DataFactory.ParseFrontShadowNumber(rep.reportBuff, RcItem);
                    Flag = true;
                }
                else if (CmdType == RcCommandType.FirmwareUpdateDfu)
                {
                    // Any 64-byte reply in this mode counts as completion.
                    Flag = true;
                }
            }
            catch (Exception)
            {
            }
        }

        #region USB json

        /// <summary>
        /// CheckDevicePresent results 0 and 1 both count as connected. The other methods treat
        /// results above 1 as disconnected.
        /// </summary>
        public bool GetConnection()
        {
            int s = DeviceHID.CheckDevicePresent();

            if (s == 0)//原已有设备
            {
                Message = "is connected";
                return true;
            }
            else if (s == 1)
            {
                Message = "connect succeed";
                return true;
            }
            Message = "connect faild";
            return false;
        }

        public void GetParameter()
        {
            // Initval runs with the current RcItem, so _setParCount reflects whatever item was
            // read last.
            Initval();
            CmdType = RcCommandType.GetParam;

            _readParamResult = false;

            if (DeviceHID.CheckDevicePresent() > 1)
            {
                Message = "disconnect";
                Error = true;
            }
            else
            {
                List<byte[]> list = DataFactory.GetListForParameter();
                foreach (byte[] bb in list)
                {
                    SendCommand(bb);
                    // Pauses 80 ms after each command, so this call blocks for about 80 ms per
                    // command. The replies are handled by Device_DataReceived.
                    Thread.Sleep(80);
                }
            }
        }
        /// <summary>
        /// 获取记录仪上用户记录数据
        /// </summary>
        /// <param name="item">记录仪参数配置对象</param>
        public void GetRecord(USBParameters item, ERecordType recordType)
        {
            // Initval runs before RcItem is replaced by the item argument, so it reads the
            // previous item.
            Initval();
            CmdType = RcCommandType.GetRecord;
            IsUpLoadShadow = (recordType != ERecordType.Opening);

            RcItem = item;
            if (RcItem != null)
            {
                // Only one of the two shadow flags can be set. Stopped selects rear shadow data,
                // Unopened selects front shadow data, and Opening selects neither.
                RcItem.IsDownloadRearShadowData = (recordType == ERecordType.Stopped);
                RcItem.IsDownloaFrontShadowData = (recordType == ERecordType.Unopened);
            }

            byte command = 0;
            if (RcItem == null)
            {
                Message = "no parameter";
                Error = true;
            }
            else
            {
                if (RcItem.IsFrontShadowExCommand && RcItem.IsDownloaFrontShadowData)
                {
                    command = 1;
                }
                if (DeviceHID.CheckDevicePresent() > 1)
                {
                    Message = "disconnect";
                    Error = true;
                }
                else
                {
                    // Fills in the packet counters and RequestRecordeNumber that the reply handler
                    // relies on.
                    uploadPacketNumber(recordType);
                    // When zero records are requested, nothing is sent and Error is set.
                    if (RcItem.RequestRecordeNumber > 0)
                    {
                        // TotalNumber is in records, the same unit the handler uses for
                        // CurrentNumber.
                        TransmissionProgress = new Dictionary<string, int> { { "CurrentNumber", 0 }, { "TotalNumber", RcItem.RequestRecordeNumber } };

                        // The first request starts at record 0. Every later request is sent from
                        // the reply handler.
                        byte[] b = DataFactory.GetListForRecord(0, _packetLen, command);  //发送第一个命令
                        SendCommand(b);

                    }
                    else
                    {
                        Message = "no record";
                        Error = true;
                    }
                }
            }
        }
        /// <summary>
        /// 获取记录仪序列号
        /// </summary>
        public void GetSerialNumber()
        {
            // Does not call Initval; only Flag and SerialNumber are cleared. If the device is
            // missing, Message is set but Error is not.
            Flag = false;
            SerialNumber = "";
            CmdType = RcCommandType.GetSerialNumber;

            if (DeviceHID.CheckDevicePresent() > 1)
            {
                Message = "disconnect";
            }
            else
            {
                byte[] serialNumberCmd = DataFactory.GetSerialNumberCommand();
                SendCommand(serialNumberCmd);
            }
        }
        /// <summary>
        /// 获取记录仪影子数据的数量
        /// </summary>
        public void GetShadowNumber(USBParameters item, ERecordType recordType)
        {
            // If the device is missing, only Message is set, and Flag and Error keep their
            // previous values.
            if (DeviceHID.CheckDevicePresent() > 1)
            {
                Message = "disconnect";
            }
            else
            {
                Flag = false;
                RcItem = item;
                CmdType = RcCommandType.GetRearShadowNumber;
                byte[] getRearShadowNumberCommand = DataFactory.GetRearShadowNumberCommand();
                SendCommand(getRearShadowNumberCommand);
            }
        }
        /// <summary>
        /// 传送参数。
        /// </summary>   
        public void SetParameter(USBParameters item)
        {
            // Any presence result other than 0 or 1 makes the method return without a message or
            // error.
            int result = DeviceHID.CheckDevicePresent();
            if (result == 0 || result == 1)
            {
                RcItem = item;
                // RcItem is assigned before Initval, so _setParCount is sized from the new item.
                Initval();
                CmdType = RcCommandType.SetParam;
                Tuple<List<byte[]>, int> setResult = DataFactory.GetListForSet(RcItem);


                _setParamsList = setResult.Item1;
                // A nonzero result means no command is sent. Callers read setParResult to learn
                // why.
                setParResult = setResult.Item2;//设置参数的结果值。



                if (DeviceHID.CheckDevicePresent() > 1)
                {
                    Message = "disconnect";
                    Error = true;
                }
                else
                {
                    if (setParResult == 0 && _setParamsList != null)
                    {
                        // Only the first command goes out here; each later one is sent on the
                        // previous reply.
                        SendCommand(_setParamsList[_setParNow]);
                    }
                }
            }

        }


        /// <summary>
        /// 停止设备工作
        /// </summary>
        /// <param name="item">记录仪参数对象</param>
        public void StopDeviceWork(USBParameters item)
        {
            // Stopping is allowed only while the device state is 正在记录. Flag is set right after
            // sending, without waiting for a reply.
            if (item.DeviceStateValue == (int)DeviceStateValue.正在记录)
            {

                if (DeviceHID.CheckDevicePresent() > 1)
                {
                    Message = "disconnect";
                    Error = true;
                }
                else
                {
                    SendCommand(DataFactory.StopCommand());
                    Flag = true;
                }
            }
            else
            {
                Error = true;
                Message = "disable Stop";
            }

        }
        /// <summary>
        /// 固件升级
        /// </summary>
        /// <param name="item">记录仪参数配置对象</param>
        /// <param name="binFile">升级文件的二进制流</param>            
        public void FirmwareUpdate(USBParameters item, byte[] binFile)
        {
            Initval();
            CmdType = RcCommandType.FirmwareUpdate;
            RcItem = item;
            _binFile = binFile;

            if (RcItem == null)
            {
                Message = "no parameter";
                Error = true;
            }
            else if (DeviceHID.CheckDevicePresent() > 1)
            {
                Message = "disconnect";
                Error = true;
            }
            else
            {
                if (_binFile.Length > 0)
                {
                    // _firmwarePkgSendCount is 0 here, because Initval reset it above.
                    _firmwarePkgSendBuffList = DataFactory.GetListForFirmware(binFile);

                    _firmwarePkgTotal = _firmwarePkgSendBuffList.Count;
                    // Firmware progress is counted in packets, from 0 up to the package count.
                    FirmwareUpdateProgress = new Dictionary<string, int> { { "CurrentNumber", _firmwarePkgSendCount }, { "TotalNumber", _firmwarePkgTotal } };

                    SendCommand(_firmwarePkgSendBuffList[_firmwarePkgSendCount]);
                }
                else
                {
                    Message = "no record";
                    Error = true;
                }
            }
        }


        public void FirmwareUpdateWithDfu(USBParameters item, string arg)
        {
            Initval();
            CmdType = RcCommandType.FirmwareUpdateDfu;
            RcItem = item;
            if (RcItem == null)
            {
                Message = "no parameter";
                Error = true;
            }
            else if (DeviceHID.CheckDevicePresent() > 1)
            {
                Message = "disconnect";
                Error = true;
            }
            else
            {
                byte[] bb = DataFactory.GetListForFirmwareWithDfu();
                SendCommand(bb);
            }
        }

        /// <summary>
        /// USB命令发送
        /// </summary>
        /// <param name="b">传送的命令字节，必须为64个字节</param>
        private void SendCommand(byte[] b)
        {
            // Wraps the payload as report 0. Replies shorter or longer than 64 bytes are ignored
            // by the handler.
            report rep = new report(0, b);
            DeviceHID.Write(rep, T.@_("读取数据"));

        }

        /// <summary>
        /// 初始化。
        /// </summary>
        private void Initval()
        {
            _upPacketCount = 0;
            _packetLen = 6;
            _dataPacketSum = 0;
            _packetLenLast = 0;

            // For example, ProtocolVersion 22 gives 6 commands. DeviceNameSetAvailable raises the
            // count to 7 regardless of version.
            if (RcItem.ProtocolVersion >= 22)
                _setParCount = 6;//设置参数命令个数。
            else
                _setParCount = 5;//设置参数命令个数。

            if (RcItem.DeviceNameSetAvailable)
            {
                _setParCount = 7;
            }

            if (RcItem.DeviceNameSetAvailable)
            {
                _setParCount = 7;
            }

            _setParNow = 0;
            Flag = false;
            Error = false;
            // The buffers are cleared in place, so references held elsewhere to these lists see
            // them emptied.
            _paramlist.Clear();
            _datalist.Clear();
            if (_setParamsList != null)
                _setParamsList.Clear();

            _binFile = null;
            _firmwarePkgTotal = 0;
            _firmwarePkgSendCount = 0;
            if (_firmwarePkgSendBuffList != null)
            {
                _firmwarePkgSendBuffList.Clear();
            }
            cancelFirmwareUpdate = false;

            PreviousTime = Default.ZeroDateTime1;
            // A fresh table is created for each operation, because the record branch disposes the
            // previous one and sets it to null.
            dt = Consts.Public.CreateTable();
        }

        /// <summary>
        /// 计算需要下载的记录数据包个数
        /// </summary>
        private void uploadPacketNumber(ERecordType recordType)
        {
            // DataBytes is a static on Consts.Public, so it is shared by every instance and by the
            // parsing code that reads it.
            if (RcItem.IsData4Bytes())
            {
                Consts.Public.DataBytes = 4;
            }
            else
            {
                Consts.Public.DataBytes = 8;
            }

            _packetLen = 48 / Consts.Public.DataBytes;

            int uploadCount = 0;

            // Opening downloads the actual records, Stopped adds the rear shadow records, and
            // Unopened downloads only the front shadow records. Any other type leaves the count at
            // 0.
            if (recordType == ERecordType.Opening)
            {
                uploadCount = RcItem.RecordsNumberActual;
            }
            else if (recordType == ERecordType.Stopped)
            {
                uploadCount = RcItem.RecordsNumberActual + RcItem.RearShadowNumber;
            }
            else if (recordType == ERecordType.Unopened)
            {
                uploadCount = RcItem.FrontShadowNumber;
            }

            // The count is capped at the device capacity before packets are computed.
            if (uploadCount > RcItem.DevicerCapacityMax) { uploadCount = RcItem.DevicerCapacityMax; }
            // For example, 20 records at 6 per packet give 4 packets, with a last packet of 2
            // records. 24 records give 4 packets with a full last packet of 6.
            if (uploadCount % _packetLen == 0)
            {
                _dataPacketSum = uploadCount / _packetLen;
                _packetLenLast = _packetLen;
            }
            else
            {
                _dataPacketSum = uploadCount / _packetLen + 1;
                _packetLenLast = uploadCount % _packetLen;
            }
            RcItem.RequestRecordeNumber = uploadCount;
        }

        #endregion

        #region static method

        public int MonitorInsertOrOut()
        {
            int se = DeviceHID.MonitorDevice(); return se;
        }
        public int GetDeviceCount()
        {
            return DeviceHID.GetDeviceCount();
        }
        public void CloseDevice()
        {
            // Disposes the HID device. The DataReceived subscription made in Init is not removed
            // here.
            DeviceHID.Dispose();
        }

        #endregion

    }
}
