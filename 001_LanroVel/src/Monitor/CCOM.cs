/*
 * Runs a background polling loop that scans serial ports for a logger and tracks whether one is
 * attached. It also carries out the parameter setting, data download and stop requests made from
 * other code. The public methods only store parameters and raise flags; the worker thread started
 * by Run clears each flag it finds and acts on it. Each pass runs in the order connect, set
 * parameters, download, stop, then sleeps. Results return through events: disconnection, loaded
 * parameters with a device string, download progress and completion, and notifications whose bool
 * is true on error.
 */
using LanroVel.Devices.COM;
using LanroVel.Models;
using System;
using System.Threading;

namespace LanroVel.Monitor
{
    /// <summary>
    /// Holds a lock object that starts as null and a named false value for the disconnected state.
    /// </summary>
    internal class Const
    {
        public static object SyncObject = null;
        public const bool DEVICE_DISCONNECTED = false;
    }

    public sealed class CCOM
    {
        /// <summary>
        /// Created on the first call to GetInstance and returned on every later call.
        /// </summary>
        private static CCOM instance = null;

        /// <summary>
        /// Milliseconds to pause between polling passes and between the steps of setParameters.
        /// </summary>
        public const int MONITOR_SLEEP_TIME = 1000;

        /// <summary>
        /// All serial work goes through this one command object, which is created in the
        /// constructor and reused for whichever port answers.
        /// </summary>
        private COMCommand cmd = null;
        /// <summary>
        /// True between a successful connection and the next detected or forced disconnect. connect
        /// uses it to raise EParametersLoaded only on the change to connected, and
        /// EDeviceDisconnected only on the change back.
        /// </summary>
        private bool deviceConnected = false;

        public event Action<string> EDeviceDisconnected;
        public event Action<COMParameters, string> EParametersLoaded;
        public event Action<int, int, string> EDownloadProgress;
        public event Action<bool, string> ENotify;
        public event Action<COMParameters> EDownloadComplete;

        /// <summary>
        /// Device string from the last connection; disconnect events pass it, so they name the
        /// device that was there.
        /// </summary>
        private string currDsn = "";

        /// <summary>
        /// Set by DownloadCancel and by stopAllTask, cleared by Download and by download once it
        /// has passed the cancel to cmd.
        /// </summary>
        private bool cancelDownload = false;

        private bool canSetParameters = false;
        private COMParameters parameters = null;
        private int setParModel = 0;

        private bool canSetStop = false;

        private bool canDownload = false;

        /// <summary>
        /// The bool in ENotify is an error flag: false is success and true is error.
        /// </summary>
        private const bool SUCCESS = false;
        private const bool ERROR = true;
        
        private CCOM()
        {
            cmd = new COMCommand(new COMParameters());
        }

        public static CCOM GetInstance()
        {
            if (instance == null)
            {
                instance = new CCOM();
            }
            return instance;
        }

        public void Run()
        {
            // A background thread, so the endless loop does not keep the process alive once the
            // foreground threads end.
            Thread thread = new Thread(new ThreadStart(this.doWork));
            thread.IsBackground = true;
            thread.Start();
        }

        private void doWork()
        {
            while (true)
            {
                try
                {
                    //检测是否有设备连接上
                    connect();

                    //设置参数
                    setParameters();

                    //下载数据
                    download();

                    //停止记录
                    setStop();

                    Thread.Sleep(MONITOR_SLEEP_TIME);
                }
                catch (Exception)
                {
                    // A failure anywhere in a pass drops all pending requests instead of ending
                    // the thread, and the next pass starts again with connect.
                    stopAllTask();
                }
            }
        }

        private void connect()
        {

            bool isConnected = false;
            // The ports are listed again on each pass, so devices plugged in or removed since the
            // last pass are seen.
            cmd.PortNameList = cmd.SearchHardwareList();

            if (cmd.PortNameList.Count > 0)
            {
                if (cmd.ComName != "")
                {
                    // The port used last has vanished while a device was connected; this is
                    // treated as a disconnect, and no ports are probed on this pass.
                    if (!cmd.PortNameList.Contains(cmd.ComName) && deviceConnected)
                    {
                        //设备断开
                        stopAllTask();
                        deviceConnected = false;
                        EDeviceDisconnected(currDsn);
                        return;
                    }
                }
            }


            //检测设备
            foreach (string strComName in cmd.PortNameList)
            {
                // The first port that passes both the handshake and the connection command is
                // used, and the rest are not probed.
                if (cmd.ShakeHands(strComName))
                {
                    if (cmd.ConnectionCommand())
                    {
                        isConnected = true;
                        break;
                    }
                }
            }

            if (isConnected)
            {
                // Already connected, so nothing new is reported; without this return
                // EParametersLoaded would fire every second.
                if (deviceConnected)
                {
                    return;
                }
                //连接设备
                if (!cmd.Connection())
                {
                    //设备连接失败
                    return;
                }
                deviceConnected = true;
                //将目前的设备信息发送过去
                currDsn = getDsn(cmd);
                EParametersLoaded(cmd.ComItem, currDsn);
            }
            else
            {
                // No port answered, including the case where the port list is empty, so a device
                // that was connected is now reported gone.
                if (deviceConnected)
                {
                    //设备断开
                    stopAllTask();
                    deviceConnected = false;
                    EDeviceDisconnected(currDsn);
                }
            }
        }
        /// <summary>
        /// Example: port COM3 with serial number 1234 gives "COM:COM3:1234"; if building the string
        /// throws, only "COM" is returned.
        /// </summary>
        private string getDsn(COMCommand cmd)
        {
            try
            {
                return "COM:" + cmd.ComName + ":" + cmd.ComItem.SerialNum;
            }
            catch
            {
                return "COM";
            }
        }
        /// <summary>
        /// Runs once per SetParameters call: it sets the clock, then the travel description, then
        /// the parameters. It pauses a second between steps and stops at the first failure with an
        /// error notification.
        /// </summary>
        private void setParameters()
        {
            if (!canSetParameters)
            {
                return;
            }
            canSetParameters = false;

            bool result = false;


            result = cmd.SetDeviceTime();
            if (!result)
            {
                ENotify(ERROR, T.@_("设置时钟失败"));
                return;
            }
            Thread.Sleep(MONITOR_SLEEP_TIME);

            result = cmd.SetTravelDSC(parameters.TravelDesc);
            if (!result)
            {
                ENotify(ERROR, T.@_("设置用户信息失败"));
                return;
            }
            Thread.Sleep(MONITOR_SLEEP_TIME);

            result = cmd.SetParameterCommand(parameters);
            if (result)
            {
                // Mode 0 is reported as a parameter setting and any other mode as a quick format;
                // the same commands are sent in both cases.
                if(setParModel == 0)
                {
                    ENotify(SUCCESS,T.@_("参数设置成功"));
                }
                else
                {
                    ENotify(SUCCESS, T.@_("快速格式化成功"));
                }
                //主动断开设备，主要用于设置参数时，出现其他事件。不影响其他功能，例如：dataview调用本软件读取别的设备时出现
                stopAllTask();
                // Marking the device as disconnected makes the next connect pass detect it again
                // and raise EParametersLoaded with its new state.
                deviceConnected = false;
                EDeviceDisconnected(currDsn);
            }
            else
            {
                if (setParModel == 0)
                {
                    ENotify(ERROR, T.@_("参数设置失败"));
                }
                else
                {
                    ENotify(ERROR, T.@_("快速格式化失败"));
                }
            }
        }

        /// <summary>
        /// Runs once per Download call and reports the outcome through EDownloadComplete on every
        /// path except an exception, which sends an error notification instead.
        /// </summary>
        private void download()
        {
            try
            {
                if (!canDownload)
                {
                    return;
                }
                canDownload = false;

                // A cancel that arrived before this pass aborts before the device is contacted,
                // still raising completion with the current ComItem.
                if (cancelDownload)
                {
                    cancelDownload = false;
                    cmd.CancelDownload = true;
                    EDownloadComplete(cmd.ComItem);
                    return;
                }
                //连接连接
                cmd.Connection();

                //获取所有记录
                cmd.getRecords();

                Thread.Sleep(100);

                // With no records, completion is raised at once and the polling loop is skipped.
                if (cmd.DataRecordsTotal == 0)
                {
                    EDownloadComplete(cmd.ComItem);
                    return;
                }

                int currentNum = 0;
                int totalNum = 0;
                // Polls every 200 ms and reports progress. A cancel is handed to cmd, but the loop
                // keeps waiting until cmd sets DownLoadFinishFlag.
                while (true)
                {
                    currentNum = cmd.CurrentNumber;
                    totalNum = cmd.DataRecordsTotal;
                    // Raised only when a handler is attached.
                    if (EDownloadProgress != null)
                    {
                        EDownloadProgress(currentNum, totalNum, cmd.Message);
                    }
                    if (cmd.DownLoadFinishFlag)
                    {
                        break;
                    } 
                    else if (cancelDownload)
                    {
                        cancelDownload = false;
                        cmd.CancelDownload = true;
                    }

                    Thread.Sleep(200);
                }

                // A failure is reported here, but EDownloadComplete is still raised after the
                // half-second pause.
                if (!cmd.DownLoadSuccessFlag)
                {
                    ENotify(ERROR, T.@_("读取数据失败"));
                }
                Thread.Sleep(500);
                

                EDownloadComplete(cmd.ComItem);
            }
            catch (Exception)
            {
                canDownload = false;
                ENotify(ERROR, T.@_("读取数据失败"));
                return;
            }
        }
        /// <summary>
        /// Runs once per SetStop call. After a successful stop it reconnects and raises
        /// EParametersLoaded again, so listeners get the stopped device's parameters.
        /// </summary>
        private void setStop()
        {
            if (!canSetStop)
            {
                return;
            }
            canSetStop = false;


            bool result = cmd.stopLogger();
            if (result)
            {
                //停止成功，重新连接
                ENotify(SUCCESS,T.@_("设备停止成功"));
                cmd.Connection();
                EParametersLoaded(cmd.ComItem, currDsn);
            }
            else
            {
                ENotify(ERROR, T.@_("设备停止失败"));
            }
        }

        /// <summary>
        /// 主动请求，让上下架刷新
        /// </summary>
        public void RefreshParameter()
        {
            // Reports a disconnect without touching the port; the next connect pass finds the
            // device again and raises EParametersLoaded.
            stopAllTask();
            deviceConnected = false;
            EDeviceDisconnected(currDsn);
        }

        public void Download(COMParameters p)
        {
            parameters = p;
            canDownload = true;
            // This clearing is needed because stopAllTask leaves cancelDownload true; without it,
            // a download requested after any disconnect would be cancelled at once.
            cancelDownload = false;
        }

        public void DownloadCancel()
        {
            cancelDownload = true;
        }

        /// <summary>
        /// A mode of 0 reports as a parameter setting; other values report as a quick format.
        /// </summary>
        public void SetParameters(COMParameters p,int mode)
        {
            parameters = p;
            canSetParameters = true;
            setParModel = mode;
        }

        public void SetStop(COMParameters p)
        {
            parameters = p;
            canSetStop = true;
        }

        /// <summary>
        /// Clears every pending request and sets cancelDownload, so a download loop in progress
        /// hands a cancel to cmd.
        /// </summary>
        private void stopAllTask()
        {
            canDownload = false;
            canSetParameters = false;
            canSetStop = false;
            cancelDownload = true;
        }

        /// <summary>
        /// Returns 0 when there is no command object; otherwise the count comes from cmd.
        /// </summary>
        public int GetDeviceCount()
        {
            if(cmd == null)
            {
                return 0;
            }
            return cmd.GetDeviceCount();
        }
    }
}
