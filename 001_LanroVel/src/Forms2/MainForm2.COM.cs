using System;
using System.Collections.Generic;
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Monitor;

namespace LanroVel.Forms2
{
    /// <summary>
    /// 主界面：串口（COM）记录仪。CCOM 在后台线程触发事件，这里转到界面线程处理
    /// </summary>
    public partial class MainForm2
    {
        /// <summary>
        /// 当前连接的 COM 设备（断开后为 null）；每次连接只自动读取一次数据
        /// </summary>
        private string comDsn;

        partial void initCOM()
        {
            CCOM com = CCOM.GetInstance();
            com.EParametersLoaded += (p, dsn) => Invoke(new Action(() => comParametersLoaded(p, dsn)));
            com.EDeviceDisconnected += dsn => Invoke(new Action(comDeviceDisconnected));
            com.EDownloadProgress += (current, total, msg) => Invoke(new Action(() => Text = Segment.AppVerName + " - " + T._("正在读取数据") + " " + current + "/" + total));
            com.EDownloadComplete += p => Invoke(new Action(() => comDownloadComplete(p)));
            com.ENotify += (isError, msg) => Invoke(new Action(() =>
            {
                summaryCom.Enabled = true;
                if (isError)
                {
                    Utils.Message.ShowError(msg);
                }
                else
                {
                    Utils.Message.ShowInfo(msg);
                }
            }));
            bindSummaryCom();
        }

        private void bindSummaryCom()
        {
            //没有设备时概要界面不可操作
            summaryCom.Enabled = false;
            summaryCom.ESetStop += p => CCOM.GetInstance().SetStop(p);
            summaryCom.EShowSetParameter += p => CCOM.GetInstance().SetParameters(p, 0);
            summaryCom.QuickFormat += (p, mode) => CCOM.GetInstance().SetParameters(p, mode);
        }

        private void comParametersLoaded(COMParameters p, string dsn)
        {
            summaryCom.Enabled = true;
            summaryCom.LoadParameters(p);
            if (dsn == comDsn)
            {
                return;
            }
            //新连接的设备：显示概要，有记录时读取数据
            comDsn = dsn;
            ShowMenu(EMenuType.Summary);
            if (p.RecordsNumberActual > 0)
            {
                CCOM.GetInstance().Download(p);
            }
        }

        private void comDeviceDisconnected()
        {
            //设备断开：换一个空白的概要界面
            comDsn = null;
            Forms.Summary.COM.Base old = summaryCom;
            summaryCom = new Forms.Summary.COM.Base();
            bindSummaryCom();
            if (currScreen == old)
            {
                showScreen(EMenuType.Summary, summaryCom);
            }
            else
            {
                old.Dispose();
            }
        }

        private void comDownloadComplete(COMParameters p)
        {
            Text = Segment.AppVerName;
            summaryCom.LoadParameters(p);
            if (p.RecordDT.Rows.Count == 0)
            {
                return;
            }
            logger.Info(Actions.DOWNLOAD_DATA, T._("读取数据") + " " + p.ModelDesc + " " + p.SerialNum);
            Db.GetDb().SaveData(p);
            ShowDataView(new List<Parameters> { p }, p.ParameterId);
            uploadAfterSave(p.ParameterId);
        }
    }
}
