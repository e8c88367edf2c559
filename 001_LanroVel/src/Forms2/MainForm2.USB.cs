using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanroVel.Models;
using LanroVel.Monitor;

namespace LanroVel.Forms2
{
    /// <summary>
    /// 主界面：USB 记录仪（CUSB）的事件
    /// </summary>
    public partial class MainForm2
    {
        /// <summary>已下载过的记录任务（序列号、启动时间、记录数），同一任务重新连接时不再下载</summary>
        private string lastDownloadedUsb;

        partial void initUSB()
        {
            CUSB usb = CUSB.GetInstance();
            usb.EParametersLoaded += usbParametersLoaded;
            usb.EDeviceDisconnected += dsn => onUI(() => settingUsb.Enabled = true);
            usb.EDownloadComplete += usbDownloadComplete;
            usb.EFirmwareUpdateComplete += p => onUI(() => settingUsb.Enabled = true);
            usb.ENotify += (error, msg) => onUI(() =>
            {
                if (error)
                {
                    Utils.Message.ShowError(msg);
                    settingUsb.Enabled = true;
                }
                else
                {
                    Utils.Message.ShowInfo(msg);
                }
            });

            settingUsb.EShowSetParameters += (p, model) => usb.SetParameters(p, model);
            settingUsb.EValidateDeviceCount += () => usb.GetDeviceCount();
            settingUsb.EValidateSerialNumber += sn => usb.ValidateSerialNumber(sn);
            settingUsb.EUpdateFirmware += (p, bin) => usb.UpdateFirmware(p, bin, 0);
            settingUsb.ESetStop += p => usb.SetStop(p);
        }

        private void onUI(Action action)
        {
            if (IsDisposed) return;
            if (InvokeRequired) BeginInvoke(action); else action();
        }

        /// <summary>
        /// 读到记录仪参数：静默升级后继续设置参数，否则显示在配置界面并下载记录
        /// </summary>
        private void usbParametersLoaded(USBParameters p, string dsn)
        {
            onUI(() =>
            {
                if (p.CanSeilentSetParameter)
                {
                    USBParameters last = CUSB.LastSetParameters;
                    CUSB.LastSetParameters = null;
                    CUSB.HoldOn = false;
                    CUSB.GetInstance().SetParameters(last, CUSB.SetParModel);
                    return;
                }
                settingUsb.LoadParameters(p);
                settingUsb.Enabled = true;

                ERecordType type = p.DeviceStatusRecording ? ERecordType.Opening : (p.DeviceStatusStopped ? ERecordType.Stopped : ERecordType.Unopened);
                string task = p.SerialNum + "|" + p.LoggerStartTimeValue.Ticks + "|" + p.RecordsNumberActual;
                if (type != ERecordType.Unopened && p.RecordsNumberActual > 0 && task != lastDownloadedUsb)
                {
                    lastDownloadedUsb = task;
                    CUSB.GetInstance().Download(p, type);
                }
            });
        }

        /// <summary>
        /// 下载完成：保存到数据库并显示记录
        /// </summary>
        private void usbDownloadComplete(USBParameters p)
        {
            onUI(() =>
            {
                if (p.RecordsNumberRead == 0)
                {
                    return;
                }
                logger.Info(Actions.DOWNLOAD_DATA, T._("下载数据") + " " + p.SerialNum);
                Db.GetDb().SaveData(p);
                ShowDataView(new List<Parameters> { p }, p.ParameterId);
                uploadAfterSave(p.ParameterId);
            });
        }
    }
}
