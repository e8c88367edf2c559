using System;

namespace LanroVel.Forms2.Setting.USB
{
    /// <summary>
    /// 设置参数
    /// </summary>
    public partial class Base : BaseForm
    {
        #region  温度

        private void tempAlarmH1CheckedChanged(object sender, EventArgs e)
        {
            if (!chkTempAlarmH1.Checked && rbtnMultiAlarm.Checked)
            {
                chkTempAlarmH1.Checked = true;
            }

            if (chkTempAlarmH1.Checked)
            {
                EnableTempAlarmH1();
            }
            else
            {
                DisableTempAlarmH1();
            }
        }

        private void tempAlarmL1CheckedChanged(object sender, EventArgs e)
        {
            if (this.p?.IsWHO == false)
            {
                if (!chkTempAlarmL1.Checked && rbtnMultiAlarm.Checked)
                {
                    chkTempAlarmL1.Checked = true;
                }  
            }

            if (chkTempAlarmL1.Checked)
            {
                EnableTempAlarmL1();
            }
            else
            {
                DisableTempAlarmL1();
            }
        }

        private void tempAlarmL2CheckedChanged(object sender, EventArgs e)
        {
            if (chkTempAlarmL2.Checked)
            {
                if (!chkTempAlarmL1.Checked)
                {
                    chkTempAlarmL2.Checked = false;
                    DisableTempAlarmL2();
                    return;
                }
				
                EnableTempAlarmL2();
            }
            else
            {
                DisableTempAlarmL2();
            }
        }

        private void DisableTempAlarmH3()
        {
            txtTempAlarmValueH3.Enabled = false;
            txtTempAlarmValueH3.Text = string.Empty;
            cbxTempAlarmTypeH3.Enabled = false;
            cbxTempAlarmTypeH3.SelectedIndex = 0;
            adbTempAlarmDelayH3.Enabled = false;
            adbTempAlarmDelayH3.Value = 0;
        }

        private void EnableTempAlarmH3()
        {
            txtTempAlarmValueH3.Enabled = true;
            cbxTempAlarmTypeH3.Enabled = true;
            adbTempAlarmDelayH3.Enabled = true;
        }

        private void DisableTempAlarmH2()
        {
            txtTempAlarmValueH2.Enabled = false;
            txtTempAlarmValueH2.Text = string.Empty;
            cbxTempAlarmTypeH2.Enabled = false;
            cbxTempAlarmTypeH2.SelectedIndex = 0;
            adbTempAlarmDelayH2.Enabled = false;
            adbTempAlarmDelayH2.Value = 0;
        }

        private void EnableTempAlarmH2()
        {
            txtTempAlarmValueH2.Enabled = true;
            cbxTempAlarmTypeH2.Enabled = true;
            adbTempAlarmDelayH2.Enabled = true;
        }

        private void DisableTempAlarmH1()
        {
            txtTempAlarmValueH1.Enabled = false;
            txtTempAlarmValueH1.Text = string.Empty;
            cbxTempAlarmTypeH1.Enabled = false;
            cbxTempAlarmTypeH1.SelectedIndex = 0;
            adbTempAlarmDelayH1.Enabled = false;
            adbTempAlarmDelayH1.Value = 0;
        }

        private void EnableTempAlarmH1()
        {
            txtTempAlarmValueH1.Enabled = true;
            cbxTempAlarmTypeH1.Enabled = true;
            adbTempAlarmDelayH1.Enabled = true;
        }

        private void DisableTempAlarmL1()
        {
            txtTempAlarmValueL1.Enabled = false;
            txtTempAlarmValueL1.Text = string.Empty;
            cbxTempAlarmTypeL1.Enabled = false;
            cbxTempAlarmTypeL1.SelectedIndex = 0;
            adbTempAlarmDelayL1.Enabled = false;
            adbTempAlarmDelayL1.Value = 0;

            chkTempAlarmL2.Checked = false;
            chkTempAlarmL2.Enabled = false;
        }

        private void EnableTempAlarmL1()
        {
            txtTempAlarmValueL1.Enabled = true;
            cbxTempAlarmTypeL1.Enabled = true;
            adbTempAlarmDelayL1.Enabled = true;

            chkTempAlarmL2.Enabled = true;
        }

        private void DisableTempAlarmL2()
        {
            txtTempAlarmValueL2.Enabled = false;
            txtTempAlarmValueL2.Text = string.Empty;
            cbxTempAlarmTypeL2.Enabled = false;
            cbxTempAlarmTypeL2.SelectedIndex = 0;
            adbTempAlarmDelayL2.Enabled = false;
            adbTempAlarmDelayL2.Value = 0;
        }

        private void EnableTempAlarmL2()
        {
            txtTempAlarmValueL2.Enabled = true;
            cbxTempAlarmTypeL2.Enabled = true;
            adbTempAlarmDelayL2.Enabled = true;
        }

        #endregion

        #region 湿度
        private void humiAlarmH1CheckedChanged(object sender, EventArgs e)
        {
            if (chkHumiAlarmH1.Checked)
            {
                EnableHumiAlarmH1();
            }
            else
            {
                DisableHumiAlarmH1();
            }

            if (this.p?.IsWHO == false)
            {
                chkHumiAlarmL1.Checked = chkHumiAlarmH1.Checked;
            }
        }

        private void humiAlarmL1CheckedChanged(object sender, EventArgs e)
        {
            if (chkHumiAlarmL1.Checked)
            {
                EnableHumiAlarmL1();
            }
            else
            {
                DisableHumiAlarmL1();
            }

            if (this.p?.IsWHO == false)
            {
                chkHumiAlarmH1.Checked = chkHumiAlarmL1.Checked;
            }
        }

        private void DisableHumiAlarmL1()
        {
            txtHumiAlarmValueL1.Enabled = false;
            txtHumiAlarmValueL1.Text = string.Empty;
            cbxHumiAlarmTypeL1.Enabled = false;
            cbxHumiAlarmTypeL1.SelectedIndex = 0;
            adbHumiAlarmDelayL1.Enabled = false;
            adbHumiAlarmDelayL1.Value = 0;
        }

        private void EnableHumiAlarmL1()
        {
            txtHumiAlarmValueL1.Enabled = true;
            cbxHumiAlarmTypeL1.Enabled = true;
            adbHumiAlarmDelayL1.Enabled = true;
        }

        private void DisableHumiAlarmH1()
        {
            txtHumiAlarmValueH1.Enabled = false;
            txtHumiAlarmValueH1.Text = string.Empty;
            cbxHumiAlarmTypeH1.Enabled = false;
            cbxHumiAlarmTypeH1.SelectedIndex = 0;
            adbHumiAlarmDelayH1.Enabled = false;
            adbHumiAlarmDelayH1.Value = 0;
        }

        private void EnableHumiAlarmH1()
        {
            txtHumiAlarmValueH1.Enabled = true;
            cbxHumiAlarmTypeH1.Enabled = true;
            adbHumiAlarmDelayH1.Enabled = true;
        }
        #endregion

        /// <summary>
        /// 载入可读写的属性
        /// </summary>
        private void LoadAvailableProperties(LanroVel.Models.USBParameters p)
        {
            try
            {
                this.OriginalParameters = p.Clone() as LanroVel.Models.USBParameters;
                
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Clear();

                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("记录间隔"), "IntervalDesc");

                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("启动延时"), "DelayTimeDSC");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("启动模式"), "StartModelDesc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("停止模式"), "StopModeSetDesc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("时区"), "TimeZoneDesc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("温度单位"), "Sensor1TempUnitDesc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("临时 PDF"), "TemporaryPdfDesc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("行程编码"), "TravelNum");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("行程描述"), "TravelDesc");


                if (p.PdfLanguageAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("PDF 语言"), "PdfLanguageDesc");
                }
                if (p.SensorSetAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("传感器类型"), "SensorTypeTempDesc");
                }
                if (p.KeyToneAllowAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("按键提示音"), "KeyToneAllowDesc");
                }
                if (p.LightAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("背光灯"), "LightDesc");
                }
                
                if (p.PauseAllowAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("允许暂停"), "PauseAllowDesc");
                }
                if (p.DispalyTimeAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("屏幕显示时间"), "DisplayTimeDesc");
                }
                if (p.AllowCycleAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("循环存储"), "AllowCycleDesc");
                }
                if (p.AlarmToneAllowAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("声音报警间隔"), "AlarmToneInervalDesc");
                }
                if (p.IntervalShortenedAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("超限后间隔缩短"), "IntervalShortenedDesc");
                }
                if (p.PasswordAllowAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("密码"), "Password");
                }
                if (p.RepeatedlyStartAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(T.@_("多重启动"), "RepeatedlyStartDesc");
                }
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("校正") + " (" + LanroVel.Consts.Public.Sensor1Name + ")", "RegulateTValue");
                if (p.RegulateHAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                        T.@_("校正") + " (" + LanroVel.Consts.Public.Sensor2Name + ")", "RegulateHValue");
                }
                if (p.IlluminationAviable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("光传感器"), "IlluminationDesc");
                }
                if (p.DeviceNameSetAvailable)
                {
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("设备名称"), "DeviceName");
                }

                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于3:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警阈值"), "UpperLimitTemp3Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于3:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警类型"), "AlarmTypeUpperTemp3Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于3:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警延时"), "AlarmDelayUpperTemp3Desc");

                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于2:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警阈值"), "UpperLimitTemp2Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于2:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警类型"), "AlarmTypeUpperTemp2Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于2:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警延时"), "AlarmDelayUpperTemp2Desc");

                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于1:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警阈值"), "UpperLimitTemp1Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于1:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警类型"), "AlarmTypeUpperTemp1Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于1:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警延时"), "AlarmDelayUpperTemp1Desc");

                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("低于1:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警阈值"), "LowerLimitTemp1Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("低于1:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警类型"), "AlarmTypeLowerTemp1Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("低于1:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警延时"), "AlarmDelayLowerTemp1Desc");

                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("低于2:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警阈值"), "LowerLimitTemp2Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("低于2:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警类型"), "AlarmTypeLowerTemp2Desc");
                LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("低于2:") + "(" + LanroVel.Consts.Public.Sensor1Name + ") : " + T.@_("报警延时"), "AlarmDelayLowerTemp2Desc");

                if (p.Sensor2AlarmAviable)
                {

                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                    T.@_("高于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ") : " + T.@_("报警阈值"), "UpperLimitHumiDesc");
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                        T.@_("高于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ") : " + T.@_("报警类型"), "AlarmTypeUpperHumi1Desc");
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                        T.@_("高于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ") : " + T.@_("报警延时"), "AlarmDelayUpperHumi1Desc");

                    
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                        T.@_("低于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ") : " + T.@_("报警阈值"), "LowerLimitHumiDesc");
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                        T.@_("低于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ") : " + T.@_("报警类型"), "AlarmTypeLowerHumi1Desc");
                    LanroVel.Devices.Usb.DataFactory.AvailableParametersProperties.Add(
                        T.@_("低于1:") + "(" + LanroVel.Consts.Public.Sensor2Name + ") : " + T.@_("报警延时"), "AlarmDelayLower1HumiDesc");

                }
            }
            catch (Exception ex)
            {
                logger.Debug(Models.Actions.SYSTEM_EVENT, "LoadAvailableProperties: " + ex.ToString());
            }
        }



        #region “保存”按钮
        private void btnSaveParams_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.validateParameters()) this.saveParameters();
            }
            catch (Exception ex)
            {
                LanroVel.Utils.Message.ShowError(ex.ToString(), -1);
            }
        }
        #endregion

       
    }
}
