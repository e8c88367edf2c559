/*
 * Runs a single background monitor that looks for a USB data logger among the supported device
 * commands, watches for it being plugged in or removed, and carries out requested operations on
 * it. Public methods such as SetParameters, Download, SetStop and UpdateFirmware only store their
 * arguments and raise a flag. On each pass the doWork thread calls setParameters, download,
 * setStop and firmwareUpdate, and each one clears its own flag before it starts, so a request runs
 * once. Results go back to callers through the progress, completion, disconnect and ENotify
 * events, and the state is shared across threads through plain fields. A second background thread
 * keeps killing processes found by name while monitoring runs.
 */
using LanroVel.Conf;
using LanroVel.Devices.Usb;
using LanroVel.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using LanroVel.Consts;

namespace LanroVel.Monitor
{
    /// <summary>
    /// USB监测
    /// </summary>
    public sealed class CUSB
    {
        /// <summary>
        /// The single instance, created on first use by GetInstance.
        /// </summary>
        private static CUSB instance = null;
        private static readonly object _object = new object();
        /// <summary>
        /// Pause in milliseconds (10) between passes of doWork, and between scans when no device
        /// answers.
        /// </summary>
        public const int MONITOR_SLEEP_TIME = 0xA;
        private const int TIMEOUT_READ = 0xA;
        /// <summary>
        /// Pause in milliseconds (3000) that setStop waits after the device reports a successful
        /// stop and before it calls Reconnect.
        /// </summary>
        public const int SET_PARAMETER_SLEEP_TIME = 3000;
        private const int ReconnectTime = 10;
        /// <summary>
        /// Read by firmwareUpdate: when true, a firmware failure is reported with the
        /// parameter-setting failure message instead of the firmware one.
        /// </summary>
        public static bool HoldOn = false;
        /// <summary>
        /// 设备参数设置模式 =0： 记录仪参数设置 =1： 快速格式化
        /// </summary>
        public static int SetParModel = 0;
        /// <summary>
        /// USB设备列表
        /// </summary>
        private List<UsbCommand> cmds;
        /// <summary>
        /// Command object of the device now in use. Null means no device, and doWork rescans every
        /// command while it is null; dissConnect sets it back to null.
        /// </summary>
        public UsbCommand currCmd;
        /// <summary>
        /// Device label built by getDsn ("USB:" plus serial). It is passed to EParametersLoaded and
        /// EDeviceDisconnected.
        /// </summary>
        private string currDsn;
        /// <summary>
        /// Once true, connect no longer calls GetParameter or replaces currCmd. Only dissConnect
        /// clears it.
        /// </summary>
        private bool deviceConnected;
        /// <summary>
        /// Set by DownloadCancel or stopAllTask. The download loop passes it on to the command
        /// object and then resets it.
        /// </summary>
        private bool cancelDownload;
        /// <summary>
        /// Set by SetParameters and used once by setParameters on the worker thread. canDownload,
        /// canSetStop and canFirmwareUpdate follow the same request-flag pattern.
        /// </summary>
        private bool canSetParameters;
        /// <summary>
        /// Parameters from the most recent public request of any kind. A later request overwrites
        /// them before the worker picks up an earlier one.
        /// </summary>
        private USBParameters parameters;
        private bool canDownload;
        private bool canSetStop;
        private const bool SUCCESS = false;
        private const bool ERROR = true;
        /// <summary>
        /// 1 sends progress and completion to the OTA events, 0 sends them to the plain firmware
        /// events.
        /// </summary>
        private int typeFirmwareUpdate;
        private bool canFirmwareUpdate;
        private bool cancelFirmwareUpdate;
        /// <summary>
        /// Firmware image handed to FirmwareUpdate by the worker.
        /// </summary>
        private byte[] binFile;
        public static USBParameters LastSetParameters;

        /// <summary>
        /// When true, the continuation in setParameters skips its success or failure notice once
        /// and then resets this to false.
        /// </summary>
        public static bool IsIgnoreNotify = false;

        /// <summary>
        /// Stopwatch shared by the bounded waits in setParameters, download, UpdateFirmwareWithDfu
        /// and ValidateSerialNumber. Each wait restarts it before polling.
        /// </summary>
        private System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>
        /// 设备连接状态变更事件
        /// </summary>
        public event Action<string> EDeviceDisconnected;
        /// <summary>
        /// Raised by connect or Reconnect when a device is accepted, with its parameters and its
        /// "USB:"-serial label.
        /// </summary>
        public event Action<USBParameters, string> EParametersLoaded;
        /// <summary>
        /// Arguments are the current count, the total count and the command message. Raised on
        /// every poll of the download loop.
        /// </summary>
        public event Action<int, int, string> EDownloadProgress;
        public event Action<USBParameters> EDownloadComplete;
        public event Action<int, int, string> EFirmwareUpdateProgress;
        public event Action<USBParameters> EFirmwareUpdateComplete;
        /// <summary>
        /// Used instead of the plain firmware events when typeFirmwareUpdate is 1.
        /// </summary>
        public event Action<int, int, string> EOTAFirmwareUpdateProgress;
        public event Action<USBParameters> EOTAFirmwareUpdateComplete;
        /// <summary>
        /// Raised by UpdateFirmwareWithDfu when the command reports Flag within 5 seconds.
        /// </summary>
        public event Action<USBParameters, string> EDFUUpdateFirmware;
        /// <summary>
        /// Raised when writing the firmware file to disk throws.
        /// </summary>
        public event Action EFirmwareUpdateWithUploadErr;
        /// <summary>
        /// The bool is true for an error and false for a success. The string is an already
        /// translated message.
        /// </summary>
        public event Action<bool, string> ENotify;
        /// <summary>
        /// 存储驱动方式配置时的记录仪电量
        /// 驱动方式配置时会发生开始记录、中途关机、更换电池这三种情况
        /// </summary>
        public static Dictionary<string, int> ConfigPrmBatteryValue = new Dictionary<string, int>();
        /// <summary>
        /// 私有构造函数
        /// </summary>
        private CUSB()
        {

            // Builds the command list before any thread runs, so doWork always has commands to
            // scan.
            initCmds();
        }
        /// <summary>
        /// 初始化USB设备命令
        /// </summary>
        private void initCmds()
        {
            // Starts with no device selected, so the first pass of doWork scans every supported
            // device.
            this.currCmd = null;
            this.deviceConnected = false;
            //必须初始化为null 用来做设备差拔 开启一个else if 也可以
            this.cmds = new List<UsbCommand>();

            // One UsbCommand is created per entry of Consts.USB.SupportDevice. doWork tries them
            // in this order and keeps the first that connects.
            foreach (DeviceID d in Consts.USB.SupportDevice)
            {
                UsbCommand cmd = new UsbCommand(d);
                this.cmds.Add(cmd);
            }


        }
        /// <summary>
        /// 获取USB监测实例
        /// </summary>
        /// <returns>USB采集对象</returns>
        public static CUSB GetInstance()
        {
            // Lazy creation: the first call builds the object and its command list, and later
            // calls return the same object.
            if (instance == null)
            {
                instance = new CUSB();
            }
            return instance;
        }

        bool _isRunning = false;
        /// <summary>
        /// 开始监测
        /// </summary>
        public void Run()
        {
            // The flag is set before either thread starts, because both loops return as soon as
            // they find it false.
            _isRunning = true;
            Thread t = new Thread(new ThreadStart(this.doWork));
            t.IsBackground = true;
            t.Start();

            // The process-killing loop runs on its own background thread, so its waits never delay
            // device polling.
            Thread tr = new Thread(new ThreadStart(this.killRC));
            tr.IsBackground = true;
            tr.Start();
        }
        public void Stop()
        {
            // Clearing the flag ends both loops at their next check. stopAllTask drops any request
            // not yet begun and cancels running transfers.
            _isRunning = false;
            stopAllTask();
        }

        /// <summary>
        /// 关闭所有名称为 "RC.exe" 的进程 2025-8-18 记录仪固件BUG需要关闭RC进程
        /// </summary>
        private void killRC()
        {
            // Polls every 10 ms until Stop clears _isRunning. Each pass kills every process
            // returned under that name and waits for it to exit.
            while (true)
            {
                if (!_isRunning) { return; }

                try
                {
                    // 获取所有名为"RC"的进程（注意：进程名不包含.exe扩展名）
                    var processes = System.Diagnostics.Process.GetProcessesByName("RC");

                    foreach (var process in processes)
                    {
                        try
                        {
                            // 强制结束进程
                            process.Kill();
                            // 等待进程退出
                            // 如果程序捕获了异常不退出引起进程卡住时无法结束
                            process.WaitForExit();
                            Console.WriteLine($"已关闭进程: {process.ProcessName} (ID: {process.Id})");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine($"关闭进程失败: {process.ProcessName}, 错误: {ex.Message}");
                        }
                    }
                }
                catch (Exception)
                {
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 获取USB设备信息
        /// </summary>
        private void doWork()
        {
            bool bIsInsertOrTakeOut;

            while (true)
            {
                try
                {
                    if (!_isRunning) { return; }
                    //判断有没有设备在USB连接上
                    if (this.currCmd == null)
                    {
                        stopAllTask();//有断线要求停止下载等操作
                        foreach (UsbCommand cmd in this.cmds)
                        {
                            connect(cmd);
                            //遍历 如果能连接就可以连接 对于串口是需要打开
                            if (this.currCmd != null)
                            {
                                break;
                            }

                        }
                        //没有遍历通过 就可以继续重新遍历 
                        if (this.currCmd == null)
                        {
                            Thread.Sleep(MONITOR_SLEEP_TIME);
                            continue;
                        }
                    }
                    // When the plug state or the device count changed, the pass ends without
                    // running any request, so the next pass works with the updated selection.
                    bIsInsertOrTakeOut = testIsConnectionChanged();
                    if (bIsInsertOrTakeOut)
                    {
                        continue;
                    }

                    // Each of these returns at once unless its request flag is set. If several are
                    // pending, they run one after another in this order within a single pass.
                    setParameters();
                    download(this.currCmd);
                    setStop();
                    firmwareUpdate(this.currCmd);

                    Thread.Sleep(MONITOR_SLEEP_TIME);
                }
                catch (Exception)
                {
                    stopAllTask();
                }
            }

        }
        /// <summary>
        /// 设备断开
        /// </summary>
        private void dissConnect()
        {

            try
            {

                // Pending and running operations are cancelled before the device is released.
                stopAllTask();
                //弹出提示窗口 断开提示 当前使用采集线连接...
                this.deviceConnected = false;

                // Raised before currCmd is cleared, so handlers receive the label of the device
                // that was just lost.
                this.EDeviceDisconnected(this.currDsn);
                if (this.currCmd != null)
                {

                    // Error is set before CloseDevice so any loop still polling this command
                    // (download, firmwareUpdate) sees a failure and stops.
                    this.currCmd.Error = true;
                    this.currCmd.CloseDevice();
                    this.currCmd = null;

                }
            }
            catch (Exception)
            {
                // Even when closing fails, the selection is cleared so doWork rescans.
                this.currCmd = null;

            }
        }
        /// <summary>
        /// Device count seen at the previous check. A difference from the current count means a
        /// device was added or removed.
        /// </summary>
        int preDeviceCount = 0;
        /// <summary>
        /// 判断设备是否物理断开
        /// </summary>
        private bool testIsConnectionChanged()
        {
            // Returns true when doWork should skip this pass. Example: preDeviceCount 0 after a
            // first connect and count 1 gives no disconnect, preDeviceCount becomes 1 and it
            // returns true once. On the next pass 1 equals 1, so it returns false and requests
            // run. Count 2 later calls dissConnect, stores 2 and returns true. Count 0, or a
            // result of -1 with a nonzero previous count, also disconnects.
            try
            {
                int result = this.currCmd.MonitorInsertOrOut();
                int count = this.currCmd.GetDeviceCount();
                if (count == 0)
                {
                    dissConnect();
                    preDeviceCount = count;
                    return true;
                }
                //如果 !(preDeviceCount == count) 数量变化 且  当前的设置不为空 不重新阅读线
                //设备在USB断开提示USB设备
                //当前设备不为空
                //设备与USB断开连接
                if (this.currCmd != null && (result == -1 || !(preDeviceCount == count)))
                {
                    if (preDeviceCount != 0)
                    {
                        dissConnect();
                    }
                    preDeviceCount = count;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                dissConnect();
                return true;
            }



        }

        /// <summary>
        /// 获取设备连接状态 调用时机 一台设备第一次接入之后会执行多次
        /// </summary>
        /// <param name="cmd">USB命令对象</param>
        private void connect(UsbCommand cmd)
        {
            // Called repeatedly from the doWork scan while no device is selected. Exceptions are
            // swallowed, so a failing command is simply retried on the next scan.
            try
            {
                bool result = cmd.GetConnection();
                //这里是连接了一次USB就不需要执行 GetParameter 了
                if (result)
                {
                    // Parameters are read only while no device is accepted. The read fills
                    // cmd.RcItem, Flag and Error, which the checks below use.
                    if (!deviceConnected)
                    {
                        //这里会获取驱动配置时的记录仪电量
                        cmd.GetParameter();
                    }

                    //串口：Flag-false Error-false
                    if (!cmd.Flag || cmd.Error || deviceConnected)
                    {
                        return;
                    }

                    // A device is accepted only when its battery matches the value stored at
                    // configuration time. Otherwise parameters are read again and the next scan
                    // retries it.
                    if (CheckDeviceBattery(cmd.RcItem))
                    {
                        //界面刷新的数据节点
                        //USB直接采集：第一次成功获取USB设备电量与存储电量 唯一切换点
                        //GetParameter() 包装 o 放到了 cmd 上
                        currCmd = cmd;
                        // A non-empty currConnectedSN is what the background wait in setParameters
                        // watches for to learn that the device came back after a write.
                        currConnectedSN = cmd.RcItem.SerialNum;
                        //利用现有log动态生成设备标号
                        deviceConnected = true;
                        currDsn = getDsn(cmd.RcItem);
                        //当触发事件后 界面会执行检查校验码的操作 获取数据  
                        //数据采集的属性 显示到界面上
                        this.EParametersLoaded(cmd.RcItem, currDsn);

                    }
                    else
                    {
                        cmd.GetParameter();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 设置参数后重启读值 此时读取会获得新的配置时的电量
        /// </summary>
        private void Reconnect()
        {
            // Used by setStop after a successful stop. It works like connect on the current
            // command, but always rereads parameters and skips the battery check.
            try
            {
                if (currCmd == null)
                {
                    return;
                }
                bool result = currCmd.GetConnection();
                if (result)
                {

                    currCmd.GetParameter();
                    if (!currCmd.Flag || currCmd.Error)
                    {
                        return;
                    }
                    deviceConnected = true;
                    currDsn = this.getDsn(currCmd.RcItem);
                    currConnectedSN = currCmd.RcItem.SerialNum;
                    this.EParametersLoaded(currCmd.RcItem, currDsn);

                }
            }
            catch (Exception) { }

        }
        /// <summary>
        /// ID由 USB + 序列号组成
        /// </summary>
        /// <param name="p">USB参数</param>
        /// <returns></returns>
        private string getDsn(USBParameters p)
        {
            // If p is null, reading SerialNum throws and the label falls back to "USB".
            try
            {
                return "USB:" + p.SerialNum;
            }
            catch
            {
                return "USB";
            }

        }
        /// <summary>
        /// 检查设备电量是否发生了变化
        /// </summary>
        /// <param name="p">USB参数</param>
        /// <returns>配置时电量有变化返回false</returns>
        private bool CheckDeviceBattery(USBParameters p)
        {
            //记录仪本身会卡阻的问题
            //暂时保持不变
            try
            {

                if (ConfigPrmBatteryValue.ContainsKey(p.SerialNum))
                {
                    int value = ConfigPrmBatteryValue[p.SerialNum];
                    if (value != p.BatteryValue)
                    {
                        //清空判断的字典集
                        //初始化C# 字典
                        ConfigPrmBatteryValue = new Dictionary<string, int>();
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }

        }
        /// <summary>
        /// 设置USB设备参数
        /// </summary>
        private void setParameters()
        {
            // Sends parameters to the device, waits for the result, then forces a reconnect.
            // Success is judged only once the same serial shows up again.
            try
            {
                if (!this.canSetParameters)
                {
                    return;
                }
                // Clearing currConnectedSN makes the background wait below end only when connect
                // records a new connection. lastConfigSN remembers which device was written.
                currConnectedSN = "";
                lastConfigSN = parameters.SerialNum;
                this.canSetParameters = false;
                this.currCmd.SetParameter(this.parameters);
                // Only the device just configured is kept, with the battery value sent, for
                // CheckDeviceBattery to compare on reconnect.
                ConfigPrmBatteryValue = new Dictionary<string, int>()
                {
                    { parameters.SerialNum, parameters.BatteryValue }
                };
                sw.Restart();
                //等待设备返回配置结果 最多10秒 保证程序不会卡住
                while (sw.Elapsed < TimeSpan.FromSeconds(10))
                {
                    if (currCmd.Error || currCmd.Flag)
                    {
                        break;
                    }
                    testIsConnectionChanged();
                    Thread.Sleep(10);
                }

                // setParResult 2 has its own message. Otherwise setParModel 0 gives the
                // parameter-setting failure and any other value gives the quick-format failure.
                if (currCmd.Error || !currCmd.Flag)
                {
                    if (currCmd.setParResult == 2)
                    {
                        //配置后设备电量不变 启动时间小于1min 出现启动时间错误
                        ENotify(true, T._("启动时间错误，请进入配置页面修改定时启动时间"));
                    }
                    else if (setParModel == 0)
                    {
                        ENotify(true, T._("参数设置失败"));
                    }
                    else
                    {
                        ENotify(true, T._("快速格式化失败"));
                    }
                    return;
                }
                else if (currCmd.Flag)
                {
                    // After a 500 ms pause the device is dropped, so doWork rescans and connect
                    // reads the new configuration.
                    Thread.Sleep(500);
                    dissConnect();
                    // Runs off the worker thread and waits up to 10 seconds for connect to set
                    // currConnectedSN.
                    var t = Task.Run(
                        () =>
                        {
                            configSW.Restart();
                            while (configSW.Elapsed <= TimeSpan.FromSeconds(10))
                            {
                                if (currConnectedSN != "")
                                {
                                    return;
                                }
                                Thread.Sleep(10);
                            }
                        }
                        );

                    t.ContinueWith(
                        task =>
                        {
                            var aliveTime = configSW.Elapsed.TotalSeconds;
                            // Success needs the reconnected serial to equal the one written.
                            // Example: after writing A, if B connects first or nothing connects in
                            // time, the failure notice is sent.
                            var isSucceed = currConnectedSN != "" && lastConfigSN == currConnectedSN;
                            if (!IsIgnoreNotify)
                            {
                                if (isSucceed)
                                {
                                    if (setParModel == 0)
                                    {
                                        ENotify(false, T._("参数设置成功"));
                                    }
                                    else
                                    {
                                        ENotify(false, T._("快速格式化成功"));
                                    }
                                }
                                else
                                {
                                    if (setParModel == 0)
                                    {
                                        ENotify(true, T._("参数设置失败"));
                                    }
                                    else
                                    {
                                        ENotify(true, T._("快速格式化失败"));
                                    }
                                }
                            }
                            else
                            {
                                IsIgnoreNotify = false;
                            }
                        }
                        );
                }

            }
            catch (Exception)
            {
                stopAllTask();
            }
        }
        /// <summary>
        /// Serial of the device last written by setParameters, compared with currConnectedSN in the
        /// continuation.
        /// </summary>
        string lastConfigSN = "";
        /// <summary>
        /// Serial recorded by connect or Reconnect. It is emptied by setParameters so that the next
        /// reconnection can be detected.
        /// </summary>
        string currConnectedSN = "";
        /// <summary>
        /// Times the reconnect wait in setParameters. It is read again in the continuation.
        /// </summary>
        System.Diagnostics.Stopwatch configSW = System.Diagnostics.Stopwatch.StartNew();

        #region PrivateMethods
        /// <summary>
        /// 下载USB设备上的数据
        /// </summary>
        private void download(UsbCommand cmd)
        {
            try
            {
                // Reset on every pass, even with no download pending, so a cancel issued while
                // idle does not stop a later download.
                this.cancelDownload = false;
                if (!this.canDownload)
                {
                    return;
                }
                this.canDownload = false;
                // Progress counters are zeroed so the first progress event does not show figures
                // from a previous transfer.
                currCmd.TransmissionProgress["CurrentNumber"] = 0;
                currCmd.TransmissionProgress["TotalNumber"] = 0;
                currCmd.cancelDownload = false;
                //没有开始记录或停止记录获取Shadow区域的总数背景极为重要 因为在驱动方式下record<1001找不到记录的总数 只能从shadow区域找
                if (this.RecordType == ERecordType.Unopened || this.RecordType == ERecordType.Stopped)
                {
                    // Requests the shadow count and waits up to 10 seconds for Flag before the
                    // record read starts.
                    this.currCmd.GetShadowNumber(this.currCmd.RcItem, this.RecordType);
                    // 直接执行读取会出错 这里等待Shadow区域总数返回 最多10秒
                    sw.Restart();
                    while (sw.Elapsed < TimeSpan.FromSeconds(10))
                    {
                        if (currCmd.Flag)
                        {
                            break;
                        }
                        Thread.Sleep(0xA);
                    }
                }
                // Starts the transfer. The loop below polls progress every 5 ms until success,
                // cancel or error.
                this.currCmd.GetRecord(this.currCmd.RcItem, this.RecordType);
                int currentNumber = 0;
                int totalNumber = 0;
                while (true)
                {
                    //USB意外断开
                    if (cmd.MonitorInsertOrOut() == -1)
                    {
                        currCmd.Error = true;
                        currCmd.CloseDevice();
                    }


                    currentNumber = currCmd.TransmissionProgress["CurrentNumber"];
                    totalNumber = currCmd.TransmissionProgress["TotalNumber"];
                    if (this.EDownloadProgress != null)
                    {
                        this.EDownloadProgress(currentNumber, totalNumber, currCmd.Message);
                    }
                    // Success is checked before cancel and error, so a finished transfer counts as
                    // finished even if a cancel arrived at the same moment.
                    if (currCmd.Flag)
                    {
                        //设备下载成功
                        this.cancelDownload = false;
                        break;
                    }
                    if (this.cancelDownload)
                    {
                        currCmd.cancelDownload = true;
                        this.cancelDownload = false;
                        break;
                    }
                    if (currCmd.Error)
                    {
                        // A "no record" message ends the loop without a failure notice.
                        if (currCmd.Message != "no record") this.ENotify(true, T._("读取数据失败"));
                        break;
                    }
                    Thread.Sleep(0x5);
                }
                // The completion event fires after every outcome (success, cancel or error),
                // following a 200 ms pause.
                Thread.Sleep(200);
                this.EDownloadComplete(currCmd.RcItem);
            }
            catch (Exception)
            {
                stopAllTask();
            }
        }
        /// <summary>
        /// 监测usb设备执行命令
        /// </summary>
        /// <param name="cmd">USB设备</param>
        private void MonitorUsbDevice(Object cmd)
        {
            UsbCommand usbCommand = cmd as UsbCommand;

            if (!usbCommand.GetConnection())
            {
                usbCommand.Error = true;//拔掉 会显示“读取数据失败”
            }


        }

        /// <summary>
        /// 设置设备停止
        /// </summary>
        private void setStop()
        {
            // Sends the stop command, then polls until Flag or Error. On success it waits
            // SET_PARAMETER_SLEEP_TIME and rereads the device through Reconnect.
            try
            {
                if (!this.canSetStop)
                {
                    return;
                }
                this.currCmd.StopDeviceWork(this.parameters);
                canSetStop = false;
                while (true)
                {
                    if (this.currCmd.Flag)
                    {
                        Thread.Sleep(SET_PARAMETER_SLEEP_TIME);
                        this.ENotify(false, T._("设备停止成功"));
                        Reconnect();
                        break;
                    }
                    if (this.currCmd.Error)
                    {
                        this.ENotify(true, T._("设备停止失败"));
                        break;
                    }
                }
            }
            catch (Exception)
            {
                this.stopAllTask();
            }
        }

        /// <summary>
        /// 升级设备
        /// </summary>
        private void firmwareUpdate(UsbCommand cmd)
        {
            // Starts the update with binFile and polls every 200 ms, sending progress to the OTA
            // or plain events by typeFirmwareUpdate. An unplug, success, cancel or error ends the
            // loop.
            try
            {
                this.cancelFirmwareUpdate = false;
                if (!this.canFirmwareUpdate)
                {
                    return;
                }
                this.canFirmwareUpdate = false;
                this.currCmd.FirmwareUpdate(this.currCmd.RcItem, this.binFile);
                int currentNumber = 0;
                int totalNumber = 0;
                while (true)
                {
                    currentNumber = this.currCmd.FirmwareUpdateProgress["CurrentNumber"];
                    totalNumber = this.currCmd.FirmwareUpdateProgress["TotalNumber"];
                    if (this.typeFirmwareUpdate == 1)
                    {

                        this.EOTAFirmwareUpdateProgress?.Invoke(currentNumber, totalNumber, currCmd.Message);
                    }
                    else
                    {
                        this.EFirmwareUpdateProgress?.Invoke(currentNumber, totalNumber, currCmd.Message);
                    }
                    // Unplug is checked right after each progress report and ends the loop at
                    // once. No failure notice is sent for it.
                    if (cmd.MonitorInsertOrOut() == -1)
                    {
                        currCmd.Error = true;
                        currCmd.CloseDevice();
                        break;
                    }
                    if (this.currCmd.Flag)
                    {
                        this.cancelFirmwareUpdate = false;
                        break;
                    }
                    if (this.cancelFirmwareUpdate)
                    {
                        this.currCmd.cancelFirmwareUpdate = true;
                        this.cancelFirmwareUpdate = false;
                        break;
                    }
                    if (this.currCmd.Error)
                    {
                        // An "update firmware fail" message ends the loop without a notice.
                        // Otherwise HoldOn chooses which failure message is shown.
                        if (currCmd.Message != "update firmware fail")
                        {
                            if (HoldOn)
                            {
                                //覆盖参数设置的选项
                                this.ENotify(true, T._("参数设置失败"));
                            }
                            else
                            {
                                this.ENotify(true, T._("固件升级失败"));
                            }
                        }
                        break;
                    }
                    Thread.Sleep(200);
                }
                // The completion event fires after any outcome, following a 500 ms pause.
                Thread.Sleep(500);

                if (this.typeFirmwareUpdate == 1)
                {
                    this.EOTAFirmwareUpdateComplete?.Invoke(this.currCmd.RcItem);
                }
                else
                {
                    this.EFirmwareUpdateComplete?.Invoke(this.currCmd.RcItem);
                }
            }
            catch (Exception)
            {
                this.stopAllTask();
            }
        }
        #endregion
        #region PublicMethods
        /// <summary>
        /// 刷新设备参数
        /// </summary>
        public void RefreshParameter()
        {
            // Forces a disconnect so doWork rescans and connect raises EParametersLoaded again
            // with freshly read parameters.
            this.dissConnect();
        }
        /// <summary>
        /// Decides whether download fetches the shadow count before reading records.
        /// </summary>
        private ERecordType RecordType;
        /// <summary>
        /// 下载USB设备上的数据
        /// </summary>
        /// <param name="p">USB参数</param>
        public void Download(USBParameters p, ERecordType recordType)
        {
            // Only records the request. The worker starts the transfer on its next pass.
            this.parameters = p;
            this.canDownload = true;
            this.cancelDownload = false;
            this.RecordType = recordType;
        }
        /// <summary>
        /// 取消下载
        /// </summary>
        public void DownloadCancel()
        {
            // Read by the download loop, which passes it on to the command object.
            this.cancelDownload = true;
        }
        /// <summary>
        /// 设置USB设备参数
        /// </summary>
        /// <param name="p">USB参数</param>
        public void SetParameters(USBParameters p, int model)
        {
            // model 0 means parameter setting and any other value means quick format. It only
            // selects the notice text, and it is stored in the instance field setParModel, not the
            // static SetParModel.
            this.parameters = p;
            this.canSetParameters = true;
            this.setParModel = model;
        }
        /// <summary>
        /// Read by setParameters and its continuation to choose the message text.
        /// </summary>
        private int setParModel = 0;
        /// <summary>
        /// 设置终止采集
        /// </summary>
        /// <param name="p">USB参数</param>
        public void SetStop(USBParameters p)
        {
            this.parameters = p;
            this.canSetStop = true;
        }

        /// <summary>
        /// 设备升级
        /// </summary>
        /// <param name="p">USB参数</param>
        /// <param name="buff">升级文件</param>
        public void UpdateFirmware(USBParameters p, byte[] buff, int type)
        {
            // type 1 selects OTA events. Any other value is stored as 0.
            this.parameters = p;
            this.binFile = buff;
            this.canFirmwareUpdate = true;
            if (type == 1)
            {
                this.typeFirmwareUpdate = 1;
            }
            else
            {
                this.typeFirmwareUpdate = 0;
            }
        }

        /// <summary>
        /// 设备升级DFU方式
        /// </summary>
        /// <param name="p">USB参数</param>
        /// <param name="arg">升级参数</param>
        public async void UpdateFirmwareWithDfu(USBParameters p, string arg)
        {
            // Runs apart from the worker loop. currCmd is copied once, and if no device is
            // selected the call is skipped.
            await Task.Run(() =>
            {
                var cmd = currCmd;
                cmd?.FirmwareUpdateWithDfu(p, arg);
            });
            // Waits up to 5 seconds for Flag. A lost device or a timeout raises
            // EFirmwareUpdateComplete and a failure notice instead of EDFUUpdateFirmware.
            await Task.Run(
                async () =>
                {
                    sw.Restart();
                    while (sw.Elapsed.TotalSeconds <= 5)
                    {
                        if (currCmd == null || currCmd.Flag)
                        {
                            break;
                        }
                        Thread.Sleep(10);
                    }
                    if (currCmd != null && currCmd.Flag)
                    {
                        EDFUUpdateFirmware?.Invoke(p, arg);
                    }
                    else
                    {
                        EFirmwareUpdateComplete?.Invoke(p);
                        ENotify(true, T._("固件升级失败"));
                    }
                }
                );
        }

        /// <summary>
        /// 保存升级文件
        /// </summary>
        /// <param name="buff">升级文件</param>
        /// <param name="destFileName">保存路径</param>
        public async void UpdateFirmware(byte[] buff, string destFileName)
        {
            // Writes the image to disk off the calling thread. File.Create replaces any existing
            // file, and this method does not start an update.
            await Task.Run(
                () =>
                {
                    try
                    {
                        using (FileStream file = File.Create(destFileName))
                        {
                            file.Write(buff, 0, buff.Length);//把下载好的数据写入本地文件
                        }
                    }
                    catch (Exception)
                    {
                        EFirmwareUpdateWithUploadErr?.Invoke();
                    }
                }
                );

        }
        /// <summary>
        /// 取消设备升级
        /// </summary>
        public void CancelUpdateFirmware()
        {
            // Read by the firmwareUpdate loop, which passes it on to the command object.
            this.cancelFirmwareUpdate = true;
        }
        /// <summary>
        /// 停止所有对设备的操作
        /// </summary>
        public void stopAllTask()
        {
            // Clears every request flag and sets both cancel flags. download and firmwareUpdate
            // reset their cancel flag at the start of each pass.
            this.canDownload = false;
            this.canFirmwareUpdate = false;
            this.canSetParameters = false;
            this.canSetStop = false;
            this.cancelDownload = true;
            this.cancelFirmwareUpdate = true;
        }

        /// <summary>
        /// 获得USB设备数量
        /// </summary>
        /// <returns>USB设备数量</returns>
        public int GetDeviceCount()
        {
            // Without a selected device it reports 0 and does not query hardware.
            if (currCmd == null)
            {
                return 0;
            }
            else
                return this.currCmd.GetDeviceCount();
        }

        /// <summary>
        /// 验证设备序列号与记录仪屏幕序列号是否一致
        /// </summary>
        /// <returns>一致返回true</returns>
        public bool ValidateSerialNumber(string serialNum)
        {

            // currCmd must be set, as it is used without a null check. The serial is requested,
            // and Flag is awaited for up to 5 seconds.
            currCmd.GetSerialNumber();

            sw.Restart();
            while (sw.Elapsed < TimeSpan.FromSeconds(5))
            {
                if (currCmd.Flag)
                {
                    break;
                }
                Thread.Sleep(0xA);
            }
            //超时 或者flag=1/flag=false频繁切换
            if (!currCmd.Flag)
            {
                return false;
            }
            else if (serialNum != currCmd.SerialNumber)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
